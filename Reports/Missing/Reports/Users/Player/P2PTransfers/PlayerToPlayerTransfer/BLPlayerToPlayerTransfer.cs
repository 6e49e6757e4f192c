/*
 * Turns a transfer record from the server into a report row. The constructor resolves each player
 * to a login, converts the amount and date, and looks up the status and type text in server
 * dictionaries. All properties are read-only, and GetOrderProperties sets their column order.
 */
using System;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.P2PTransfers.PlayerToPlayerTransfer
{
    internal class BLPlayerToPlayerTransfer : BLReportBase
    {
        protected BLPlayerToPlayerTransfer(TPlayerToPlayerTransfer transport, IServer server)
            : base(transport, server)
        {
            // Sender and receiver are kept only as login strings, not as player objects.
            Sender = UserHelper.GetLogin(TLConverter.GetPlayer(transport.sender, server));
            Receiver = UserHelper.GetLogin(TLConverter.GetPlayer(transport.receiver, server));
            Amount = transport.amount.GetMoney();
            Date = transport.date.GetDateTime();
            Status = new BLDictionaryValue("DYID_TRANSFER_STATUS", transport.status, server);
            // A null transport type gives a null Type, so that cell stays empty; the status has no
            // such check and is always wrapped.
            Type = transport.type == null ? null : new BLDictionaryValue("DYID_TRANSFER_TYPE", transport.type, server);
        }

        [CommonCategory]
        [DisplayText("Sender")]
        public string Sender { get; }

        [CommonCategory]
        [DisplayText("Receiver")]
        public string Receiver { get; }

        [CommonCategory]
        [DisplayText("Amount")]
        [EditMaskString(EditMaskKeys.Money)]
        public Money Amount { get; }

        [CommonCategory]
        [DisplayText("Date")]
        public DateTime Date { get; }

        [CommonCategory]
        [DisplayText("Status")]
        public BLDictionaryValue Status { get; }

        [CommonCategory]
        [DisplayText("Type")]
        public BLDictionaryValue Type { get; }

        public override string GetCaption()
        {
            return "Player to player transfer";
        }

        /// <summary>
        /// Puts Date first, then both parties and the amount, with Type and Status last, which
        /// differs from the declaration order.
        /// </summary>
        public override string[] GetOrderProperties()
        {
            return new[] { nameof(Date), nameof(Sender), nameof(Receiver), nameof(Amount), nameof(Type), nameof(Status) };
        }
    }
}

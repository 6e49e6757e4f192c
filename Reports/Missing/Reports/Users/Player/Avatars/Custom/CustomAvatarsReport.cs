/*
 * Turns one TCustomAvatar transport into a read-only report row. The constructor resolves the
 * player's login, copies the custom flag and wraps the status id in a dictionary value; the three
 * properties show in the common category in the order GetOrderProperties gives.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Custom
{
    /// <summary>
    /// A player's avatar with its approval status; Custom when the player uploaded it.
    /// </summary>
    internal class CustomAvatarsReport : BLReportBase
    {
        protected CustomAvatarsReport(TCustomAvatar transport, IServer server)
            : base(transport, server)
        {
            // The player reference goes through TLConverter and UserHelper, so the row holds the
            // login text, not the transport reference.
            PlayerLogin = UserHelper.GetLogin(TLConverter.GetPlayer(transport.player, server));
            Custom = transport.custom;
            // The status id is looked up in this server's DYID_AVATAR_STATUS dictionary, which
            // supplies its display text.
            Status = new BLDictionaryValue("DYID_AVATAR_STATUS", transport.status, server);
        }

        [CommonCategory]
        [DisplayText("Player")]
        public string PlayerLogin { get; }

        [CommonCategory]
        [DisplayText("Custom")]
        public bool Custom { get; }

        [CommonCategory]
        [DisplayText("Status")]
        public BLDictionaryValue Status { get; }

        public override string GetCaption()
        {
            return "Custom avatar";
        }

        public override string[] GetOrderProperties()
        {
            return new[] { nameof(PlayerLogin), nameof(Custom), nameof(Status) };
        }
    }
}

/*
 * Report row for one pack in the predefined avatars settings, built from a
 * TPredefinedAvatarsSettingsPack transport. The transport constructor converts the raw status to
 * AvatarsPackStatus and looks up its display name. It converts each avatar image to ImageData and
 * exposes these as attributed properties in the order GetOrderProperties lists. Deleted packs get
 * a fixed name and no avatars.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage.Transport;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;
using Com.Torsatra.ServiceManager.TransportLayer;
using System.Collections.Generic;
using System.Linq;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Predefined
{
    [ClassVersion("1.0")]
    class PredefinedAvatarsSettingsReport : BLReportBase
    {
        public PredefinedAvatarsSettingsReport()
        {
        }

        public PredefinedAvatarsSettingsReport(IServer server) : base(server)
        {
        }

        public PredefinedAvatarsSettingsReport(TPredefinedAvatarsSettingsPack transport, IServer server) : base(transport, server)
        {
            // Status ids come from Constants, so the enum mapping matches the ids the server
            // sends.
            var statusConverter = new AvatarsPackStatusEnumConverter(Constants.AvatarsPackStatusIds);
            
            Status = statusConverter.CreateEnum(transport.status);
            // A deleted pack shows the literal "Deleted" in place of its transported name.
            AvatarsPackName = Status == AvatarsPackStatus.Deleted ? "Deleted" : transport.name;
            // The display text is looked up from the raw transport status in the
            // DYID_AVATARS_PACK_STATUS dictionary, not from the converted enum.
            StatusName = TLConverter.GetDictionaryValueByKey("DYID_AVATARS_PACK_STATUS", transport.status, server);
            Total = transport.total;
            // For a deleted pack the transported avatars are ignored and no image conversion runs,
            // so Avatars is empty.
            Avatars = Status == AvatarsPackStatus.Deleted 
                ? new List<ImageData>()
                : transport.avatars.Select(avatar => FileStorageItemTransportConverter.ToImageData(avatar.image, server))
                                   .ToList();
        }

        [CommonCategory]
        [DisplayText("Avatars pack ID")]
        public BLBaseGUID AvatarsPackId => base.Guid;

        [CommonCategory]
        [DisplayText("Avatars pack name")]
        public string AvatarsPackName { get; }

        [CommonCategory]
        [DisplayText("Status")]
        public string StatusName { get; }

        [CommonCategory]
        [DisplayText("Total")]
        public int Total { get; }

        /// <summary>
        /// HideInCard keeps the image list out of the card view while it still appears in the
        /// report.
        /// </summary>
        [CommonCategory]
        [DisplayText("Avatars")]
        [HideInCard]
        public IReadOnlyList<ImageData> Avatars { get; }

        /// <summary>
        /// Status carries no display attributes; the properties descriptor and the transport
        /// constructor use it to decide how values show.
        /// </summary>
        public AvatarsPackStatus Status { get; }

        public override string GetCaption()
        {
            return "Predefined avatars settings";
        }

        /// <summary>
        /// Sets the column order; each entry must match a property name, which nameof enforces.
        /// </summary>
        public override string[] GetOrderProperties()
        {
            return new[]
            {
                nameof(AvatarsPackId),
                nameof(AvatarsPackName),
                nameof(StatusName),
                nameof(Total),
                nameof(Avatars)
            };
        }
    }
}

/*
 * Two report members for player-to-player referring settings: a row over the TReferringSettings
 * transport and an action. Both take all their behavior from their base classes.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Cashier.P2PReferringSettings
{
    public class BLReferringSettings : PlaceholderRow
    {
        protected BLReferringSettings(TReferringSettings transport, IServer server)
            : base(transport, server)
        {
        }
    }

    /// <summary>
    /// All it gives its base is the caption.
    /// </summary>
    public class PlayerToPlayerReferringSettingsAction : PlaceholderRowAction
    {
        public PlayerToPlayerReferringSettingsAction()
            : base("Player to player referring settings")
        {
        }
    }
}

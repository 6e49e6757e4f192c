/*
 * Report row for one player entry of a sit'n'go, built from a TTournamentPlayer. Its only own
 * field is the sit'n'go name, which serves as both caption and sort key.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.Players
{
    /// <summary>
    /// A player of a sit'n'go; Name is the sit'n'go's.
    /// </summary>
    internal class BLSitNGoPlayers : BLReportBase
    {
        /// <summary>
        /// Leaves Name null.
        /// </summary>
        protected BLSitNGoPlayers()
        {
        }

        protected BLSitNGoPlayers(TTournamentPlayer obj, IServer server) : base(obj, server)
        {
            Name = obj.name;
        }

        [CommonCategory]
        [DisplayText("Sit'n'go name")]
        public string Name { get; }

        public override string GetCaption()
        {
            return Name;
        }

        public override string[] GetOrderProperties()
        {
            // Ordering names the Name property by string, so renaming the property must update it.
            return new[] { "Name" };
        }
    }
}

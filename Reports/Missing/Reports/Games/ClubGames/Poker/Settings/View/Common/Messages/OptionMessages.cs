using Com.Torsatra.ServiceManager.Reports.Common.Games;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.Common.Messages
{
    /// <summary>
    /// The table group's game meta type was chosen.
    /// </summary>
    internal class GameMetaTypeChangedMessage
    {
        public GameMetaTypeChangedMessage(GameMetaType gameMetaType)
        {
            GameMetaType = gameMetaType;
        }

        public GameMetaType GameMetaType { get; }
    }

    /// <summary>
    /// An option may now be chosen (or no longer).
    /// </summary>
    internal abstract class OptionEnabledMessage
    {
        protected OptionEnabledMessage(bool enabled)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; }
    }

    internal class AllInCashoutOptionEnabledMessage : OptionEnabledMessage
    {
        public AllInCashoutOptionEnabledMessage(bool enabled)
            : base(enabled)
        {
        }
    }
}

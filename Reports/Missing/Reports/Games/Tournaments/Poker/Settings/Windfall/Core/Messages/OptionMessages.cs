/*
 * Defines the messages that windfall options exchange. One says whether the game type allows an
 * option, and the others say that a mutually excluding option was checked or cleared.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.Messages
{
    /// <summary>
    /// Whether the game type allows the option.
    /// </summary>
    internal class OptionEnabledMessage
    {
        public OptionEnabledMessage(bool enabled)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; }
    }

    /// <summary>
    /// An option that excludes the others was checked or cleared.
    /// </summary>
    internal abstract class OptionCheckedMessage
    {
        /// <summary>
        /// Receivers key on the concrete message type, so each excluding option needs its own
        /// subclass. Two options sharing one subclass would count as one.
        /// </summary>
        protected OptionCheckedMessage(bool optionChecked)
        {
            OptionChecked = optionChecked;
        }

        public bool OptionChecked { get; }
    }

    /// <summary>
    /// Marks the all-in-or-fold option.
    /// </summary>
    internal class AllInOrFoldOptionCheckedMessage : OptionCheckedMessage
    {
        public AllInOrFoldOptionCheckedMessage(bool optionChecked) : base(optionChecked)
        {
        }
    }

    internal class FlipoutOptionCheckedMessage : OptionCheckedMessage
    {
        public FlipoutOptionCheckedMessage(bool optionChecked) : base(optionChecked)
        {
        }
    }

    internal class ForcedShowdownOptionCheckedMessage : OptionCheckedMessage
    {
        public ForcedShowdownOptionCheckedMessage(bool optionChecked) : base(optionChecked)
        {
        }
    }
}

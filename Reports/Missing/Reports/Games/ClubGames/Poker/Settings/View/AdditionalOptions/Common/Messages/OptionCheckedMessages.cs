/*
 * Defines the messages that option view models exchange. One message carries an enabled flag for
 * the all-in-or-fold option. A family of messages carries whether a rival option was checked, with
 * one subclass per sending option, so a receiver can register by message type for just the ones it
 * needs.
 */
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.Common.Messages;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Common.Messages
{
    internal class AllInOrFoldOptionEnabledMessage : OptionEnabledMessage
    {
        public AllInOrFoldOptionEnabledMessage(bool enabled)
            : base(enabled)
        {
        }
    }

    /// <summary>
    /// An option that rules out others was checked or unchecked.
    /// </summary>
    internal abstract class OptionCheckedMessage
    {
        /// <summary>
        /// The flag is fixed at construction, so a message never changes after it is sent.
        /// </summary>
        protected OptionCheckedMessage(bool optionChecked)
        {
            OptionChecked = optionChecked;
        }

        public bool OptionChecked { get; }
    }

    internal class AllInOrFoldOptionEnableChangedMessage : OptionCheckedMessage
    {
        public AllInOrFoldOptionEnableChangedMessage(bool optionChecked)
            : base(optionChecked)
        {
        }
    }

    internal class FlipoutOptionEnableChangedMessage : OptionCheckedMessage
    {
        public FlipoutOptionEnableChangedMessage(bool optionChecked)
            : base(optionChecked)
        {
        }
    }

    internal class ForcedShowdownEnableChangedMessage : OptionCheckedMessage
    {
        public ForcedShowdownEnableChangedMessage(bool optionChecked)
            : base(optionChecked)
        {
        }
    }
}

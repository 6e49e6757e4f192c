/*
 * Selects an option view model's caption and identity.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.ViewModels
{
    internal enum WindfallOptionType
    {
        Dealmaking,
        Flipout,
        ForcedShowdown
    }
}

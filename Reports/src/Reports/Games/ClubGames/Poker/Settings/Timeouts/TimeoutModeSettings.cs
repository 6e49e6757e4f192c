/*
 * Holds three optional decimal timing values (delay after a betting round, delay between hands,
 * time the winning combination is shown), set once in the constructor and read-only afterwards.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts
{
    class TimeoutModeSettings
    {
        public TimeoutModeSettings(decimal? delayAfterBettingRound, decimal? delayBetweenHands, decimal? showWinnerCombination)
        {
            this.DelayAfterBettingRound = delayAfterBettingRound;
            this.DelayBetweenHands = delayBetweenHands;
            this.ShowWinnerCombination = showWinnerCombination;
        }

        public decimal? DelayAfterBettingRound { get; }

        public decimal? DelayBetweenHands { get; }

        public decimal? ShowWinnerCombination { get; }
    }
}

/*
 * Transport record of one casino game's configuration with its statistics: names, face, wallet,
 * image, session count, set and real payout percents, and money totals for bets, wins, jackpot
 * wins, bank and gain or loss.
 */
namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TCasinoGameConfigAndStats : TBaseObject
    {
        public string gameName;

        public string tableName;

        public string face;

        public TGuid wallet;

        public TFileStorageItem image;

        public int sessionsCount;

        public bool usePayoutPercent;

        public double payoutPercent;

        public double realPayoutPercent;

        public TMoney bet;

        public TMoney win;

        public TMoney jackpotWin;

        public TMoney gameBank;

        public TMoney gainLossAmount;
    }
}

using System;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    // The rows of the Server Explorer's report lists; no file of this code shows more of them. An
    // accounting row sums up one day (date), a history row has its date; the server keeps them inside
    // the period of the filter.
    public class TAccSummary : TBaseObject
    {
        public DateTime? date;
    }

    public class TAccCasinoBalance : TBaseObject
    {
        public DateTime? date;

        public string expenseOrRevenue;
    }

    public class TAccPlayerBalance : TBaseObject
    {
        public DateTime? date;
    }

    public class TAccAffiliatesWebmasterPayments : TBaseObject
    {
        public DateTime? date;
    }

    public class TAccAffiliateExpense : TBaseObject
    {
        public DateTime? date;
    }

    public class TAgentsBalance : TBaseObject
    {
        public DateTime? date;
    }

    public class TPromoUsage : TBaseObject
    {
    }

    public class TReferringSettings : TBaseObject
    {
    }

    public class TRequestedReport : TBaseObject
    {
    }

    public class TPlayerStatistics : TBaseObject
    {
    }

    public class TRemoteSystem : TBaseObject
    {
    }

    /// <summary>
    /// A row of the remote games list: the game's settings.
    /// </summary>
    public class TRemoteGame : TRemoteGameSettings
    {
    }

    public class TRemoteGameSession : TBaseObject
    {
        public DateTime? date;
    }

    public class TRemoteActivitySummary : TBaseObject
    {
    }

    public class TRemoteActivityHistory : TBaseObject
    {
        public DateTime? date;
    }

    public class TRummyTableGroup : TBaseObject
    {
    }

    public class TRummyTable : TBaseObject
    {
        public DateTime? date;
    }

    public class TRummyHand : TBaseObject
    {
        public DateTime? date;
    }
}

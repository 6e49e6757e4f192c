using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.UploadFilter;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands
{
    /// <summary>
    /// Filter of the suspicious hands: its transport is a TSuspiciousPokerHandFilter that each
    /// subclass fills in InitFilter.
    /// </summary>
    [Serializable]
    internal abstract class BaseSuspiciousPokerHandReportFilter : BLReportBaseFilter
    {
        protected BaseSuspiciousPokerHandReportFilter()
        {
        }

        protected BaseSuspiciousPokerHandReportFilter(IServer server)
            : base(server)
        {
        }

        protected BaseSuspiciousPokerHandReportFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override object GetTransport()
        {
            return InitFilter(new TSuspiciousPokerHandFilter());
        }

        protected new virtual TBaseFilter InitFilter(TBaseFilter baseFilter)
        {
            base.InitFilter(baseFilter);
            return baseFilter;
        }

        /// <summary>
        /// An uploaded list is sent by its id, else the mask; nothing set leaves both empty.
        /// </summary>
        protected static void SetUploadFilterData<T>(UploadFilterData<T> data, TUploadFilter target)
        {
            target.filterId = data?.FilterId?.PrepareGuid();
            target.mask = data == null || data.FilterLoaded ? null : data.Value?.ToString();
        }
    }
}

/*
 * Report filters whose period is a date-time range. The abstract base shows the inherited
 * ReportPeriodRange under the name Date and overrides CreateRange to return a new BLDateTimeRange.
 * The serializable paging subclass adds only an ordering key on that date.
 */
using System;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using BLBaseRepPeriodFilter =
    Com.Torsatra.ServiceManager.BizLogic.BLBaseRepPeriodFilter<Com.Torsatra.ServiceManager.BizLogic.BLDateTimeRange>;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters
{
	#region Filter - base date

	internal abstract class BLDateFilter : BLBaseRepPeriodFilter
	{
		#region Constructor/Destructor
		protected BLDateFilter(BizLogic.IServer server) :
			base(server)
		{
		}
		protected BLDateFilter(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext ctx)
			: base(si, ctx)
		{
		}
		protected BLDateFilter()
		{
		}
		#endregion Constructor/Destructor

		#region Properties
		/// <summary>
		/// Date has no storage of its own: getting or setting it reads or writes ReportPeriodRange,
		/// so both names always show the same range.
		/// </summary>
		[FilterCategory]
		[DescriptionText("Date")]
		[DisplayText("Date")]
		public BLDateTimeRange Date { get => ReportPeriodRange; set => ReportPeriodRange = value; }
		#endregion Properties

		#region Methods - Implementation
		protected override BLDateTimeRange CreateRange() => new BLDateTimeRange();
		#endregion Methods - Implementation
	}
	#endregion Filter - base date

	#region Filter - by date, with Paging

	[Paging]
	[ClassVersion("1.3")]
	[Serializable]
	internal class BLDateWithPagingFilter : BLDateFilter
	{
		#region Constructor/Destructor
		protected BLDateWithPagingFilter(BizLogic.IServer server) :
			base(server)
		{
		}
		protected BLDateWithPagingFilter()
		{
		}
		/// <summary>
		/// Forwards the serialization data to the base constructor unchanged.
		/// </summary>
		protected BLDateWithPagingFilter(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext ctx)
			: base(si, ctx)
		{
		}
		#endregion Constructor/Destructor

		#region Comparison
		/// <summary>
		/// Ordering uses only Date; nameof keeps the string in step if the property is renamed.
		/// </summary>
		public override string[] GetOrderProperties() => new string[]
		{
			nameof(Date)
		};
		#endregion Comparison
	}
	#endregion Filter - by date, with Paging
}

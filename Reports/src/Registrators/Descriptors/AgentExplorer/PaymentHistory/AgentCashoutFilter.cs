/*
 * Narrows a cashout filter for agent payment history by adding an initiator filter that offers
 * only admin, player, agent and affiliate initiators. It also fixes the order in which the
 * filter's properties are listed. All constructors just pass through to the base filter.
 */
using System;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Attributes;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters.Initiator;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Cashier.Cashouts;
using CSharpFunctionalExtensions;
using Resources = Com.Torsatra.ServiceManager.Reports.Common.Resources;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.AgentExplorer.PaymentHistory
{
	#region <<Attributes>> 

	[Serializable]
	[PagingAttribute]
	[ClassVersion("1.0")]

	#endregion <<Attributes>> 

	#region <<Class>> AgentCashoutFilter : BLCashoutFilter

	internal class AgentCashoutFilter : BLCashoutFilter
	{
		//--------------------------------------------------------------------------------------

		#region <<Constructors>>

		protected AgentCashoutFilter(IServer server) : base(server)
		{
		}

		/// <summary>
		/// Deserialization constructor required by the Serializable attribute; this class declares
		/// no fields, so the base restores all state.
		/// </summary>
		protected AgentCashoutFilter(SerializationInfo si, StreamingContext ctx)
			: base(si, ctx)
		{
		}

		/// <summary>
		/// Parameterless constructor runs the base parameterless constructor implicitly.
		/// </summary>
		protected AgentCashoutFilter()
		{
		}

		#endregion <<Constructors>>

		//--------------------------------------------------------------------------------------

		#region <<Properties>>

		[FilterCategory]
		[DisplayText(Resources.CommonProperties.Initiator)]
		[EditMaskStringAttribute(EditMaskKeys.AllCharacters)]
		[InitiatorTypes(

			InitiatorType.Admin,
			InitiatorType.Player,
			InitiatorType.Agent,
			InitiatorType.Affiliate)]
		public InitiatorFilters InitiatorFilters
		{
			get { return initiatorFilters; }
			set
			{
				// Stores the value as given with no check, so null is accepted.
				initiatorFilters = value;
			}
		}

		#endregion <<Properties>>

		//--------------------------------------------------------------------------------------

		#region <<Methods>>

		//----------------------------------------------------------------------------------
		public override string[] GetOrderProperties()
		{
			// A new array is built on each call, so callers can change it freely; nameof keeps the
			// entries in step with property renames.
			return new string[]
			{
				nameof(ReportPeriodWithTime),
				nameof(Wallets),
				nameof(CashoutId),
				nameof(InitiatorFilters),
				nameof(Status)
			};
		}

		#endregion <<Methods>>
	}

	#endregion <<Class>> AgentCashoutFilter
}

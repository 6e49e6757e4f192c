/*
 * Builds the filter for a paged report on avatar packs. It holds a lowercase name text and a
 * status selection filled from a dictionary. GetTransport copies both into a transport-layer pack
 * list filter and passes it to InitFilter before returning it.
 */
using System;
using System.Windows;
using System.Runtime.Serialization;

using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.ReportsBase.Selectors;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack
{
	[Serializable]
	[Paging]
	[ClassVersion("1.0")]
	class AvatarsPacksReportFilter : BLReportBaseFilter
	{
		[FilterCategory]
		[DisplayText("Name"), EditMaskString(EditMaskKeys.AOLowerCase | EditMaskKeys.Symbols)]
		public string PackName { get; set; }

		/// <summary>
		/// GetTransport reads this field directly, so it sees the same selection that the Status
		/// property sets.
		/// </summary>
		[DictionarySelector("SYNTH_AVATARS_PACK_STATUS", false)]
		private ListSelector status;

		[FilterCategory]
		[DisplayText("Status")]
		public ListSelector Status
		{
			get { return status; }
			set { status = value; }
		}

		public AvatarsPacksReportFilter() : base()
		{
		}

		public AvatarsPacksReportFilter(IServer server) : base(server)
		{
		}

		/// <summary>
		/// The serialization constructor hands all restoring to the base class and adds none of its
		/// own.
		/// </summary>
		public AvatarsPacksReportFilter(SerializationInfo si, StreamingContext ctx) :base(si,ctx)
		{
		}

		#region BlReportBaseFilter Implementation
		public override Object GetTransport()
		{
			var transport = new TransportLayer.TAvatarsPackListFilter() 
			{
				name = TLConverter.PrepareString(PackName),
				statuses = TLConverter.PrepareGUIDArray(status)
			};

			InitFilter(transport);

			return transport;
		}

		public override string[] GetOrderProperties()
		{
			// Offers the two filter properties, named exactly as declared, as ordering keys.
			return new string[] { "PackName", "Status" };
		}
		#endregion
	}
}

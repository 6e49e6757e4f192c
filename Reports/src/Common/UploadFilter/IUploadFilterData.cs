/*
 * Contract for one upload-based query filter: its filter type, server, id, loaded flag, value,
 * inner type and an optional preference id; an instance can be cloned, cleared and disposed.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;

namespace Com.Torsatra.ServiceManager.Reports.Common.UploadFilter
{
	public interface IUploadFilterData : ICloneable, IDisposable
	{
		QueryFilterTypeKey FilterType { get; }

		ServerConnect Server { get; }

		BLBaseGUID FilterId { get; set; }

		bool FilterLoaded { get; }

		/// <summary>
		/// Doesn't cloned - it's OK
		/// </summary>
		object Value { get; set; }

		Type InnerType { get; }

		Guid? PreferenceId { get; set; }

		void Clear();
	}
}

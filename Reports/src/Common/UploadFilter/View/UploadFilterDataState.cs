/*
 * States an upload filter moves through, from initial through validation and loading to uploaded
 * or deleting.
 */
namespace Com.Torsatra.ServiceManager.Reports.Common.UploadFilter.View
{
	public enum UploadFilterDataState
	{
		Initial,

		DisableUpload,

		ValidateAndLoadProcess,

		ValidateError,

		Uploaded,

		DeleteProcess
	}
}

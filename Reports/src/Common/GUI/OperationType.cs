/*
 * The four modes a GUI form can open in: create, edit, clone, view.
 */
namespace Com.Torsatra.ServiceManager.Reports.Common.GUI
{
	public enum OperationType
	{
		Create,
		Edit,
		Clone,
		View
	}
}

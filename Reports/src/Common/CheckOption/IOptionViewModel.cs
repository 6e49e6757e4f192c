/*
 * Contract for the view model behind one checkable option: commands to check it, uncheck it or
 * open its documentation link, plus the caption, tooltip and state flags.
 */
using System.Windows.Input;

namespace Com.Torsatra.ServiceManager.Reports.Common.CheckOption
{
	public interface IOptionViewModel
	{
		ICommand OpenDocLinkCommand { get; }

		ICommand CheckOptionCommand { get; }

		ICommand UnCheckOptionCommand { get; }

		string OptionCaption { get; set; }

		bool OptionEnabled { get; set; }

		bool OptionRequired { get; set; }

		bool OptionChecked { get; set; }

		string DisabledOptionTooltip { get; set; }

		bool OptionVisible { get; set; }

		bool IsReadOnly { get; set; }
	}
}

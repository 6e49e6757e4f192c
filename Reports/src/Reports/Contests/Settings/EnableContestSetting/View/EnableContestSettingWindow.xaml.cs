/*
 * WPF code-behind for a window that passes its view model to BaseWindow's constructor, then builds
 * its XAML-defined controls.
 */
using System.Windows;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Contests.Settings.EnableContestSetting.View {
	/// <summary>
	/// Interaction logic for EnableContestSettingWindow.xaml
	/// </summary>
	internal partial class EnableContestSettingWindow : BaseWindow {
		public EnableContestSettingWindow(EnableContestSettingViewModel viewModel) : base(viewModel) {
			// Loads the controls declared in the matching XAML, after the base constructor has
			// already received the view model.
			InitializeComponent();
		}
	}
}

/*
 * Code-behind of the pack window. It hands the view model to the base window for binding and keeps
 * it to pass the files chosen in the open dialog to AddAvatars.
 */
using System.Windows;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;
using Microsoft.Win32;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack.View
{
    internal partial class AvatarsPackWindow
    {
        private readonly AvatarsPackViewModel viewModel;

        public AvatarsPackWindow(AvatarsPackViewModel viewModel) : base(viewModel)
        {
            this.viewModel = viewModel;
            InitializeComponent();
        }

        private void OnAddAvatars(object sender, RoutedEventArgs e)
        {
            // Several files can be picked at once, limited to PNG, JPEG and GIF images.
            var dialog = new OpenFileDialog { Multiselect = true, Filter = "Images|*.png;*.jpg;*.jpeg;*.gif" };

            // ShowDialog returns a nullable bool; only an explicit true adds the files, so cancel
            // and null add nothing.
            if (dialog.ShowDialog(this) == true)
            {
                viewModel.AddAvatars(dialog.FileNames);
            }
        }
    }
}

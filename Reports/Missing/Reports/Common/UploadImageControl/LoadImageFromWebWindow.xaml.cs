/*
 * Code-behind for a window that passes its LoadImageFromWebViewModel to the base class and then
 * loads the XAML content.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.UploadImageControl
{
    public partial class LoadImageFromWebWindow
    {
        public LoadImageFromWebWindow(LoadImageFromWebViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}

using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.ImageLoader.View;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.UploadImageControl
{
    /// <summary>
    /// The window that loads an image from a link (relative ones against the server address);
    /// saving reports whether an image was loaded.
    /// </summary>
    public class LoadImageFromWebViewModel : BaseSaveViewModel
    {
        public LoadImageFromWebViewModel(string serverUrl)
        {
            Loader = new LoadImageViewModel(new Messenger());
            Loader.Init(serverUrl);
        }

        public BaseLoadImageViewModel Loader { get; }

        public byte[] Image => Loader.Image;

        protected override Task SaveValidated()
        {
            OnSave(Image != null);
            return Task.CompletedTask;
        }
    }
}

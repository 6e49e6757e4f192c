/*
 * Concrete image-loading view model that stores the bytes of a successful download in Image and
 * clears the error flag.
 */
using DevExpress.Mvvm;

using CSharpFunctionalExtensions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.ImageLoader.View {
  internal class LoadImageViewModel : BaseLoadImageViewModel {

    public LoadImageViewModel(IMessenger messenger)
      : base(messenger) {
    }

    protected override void LoadImage(Result<byte[]> result) {
      IsError = false;
      Image = result.Value;
    }
  }
}

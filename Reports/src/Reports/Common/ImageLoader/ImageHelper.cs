/*
 * Shows an image in a DevExpress PictureEdit and keeps the stored FileStorageItem in step with it.
 * The image can come from saved bytes, a file picked from disk, or a URL that the user types in
 * and a shared WebClient downloads. Each source is decoded as a raster image first, and if that
 * fails the same bytes are shown as SVG. Setting or clearing an image enables or disables the
 * delete button. User actions cancel any pending download, and a cancelled download changes
 * nothing, so a late download cannot overwrite newer state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;

using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;
using Com.Torsatra.ServiceManager.UIComponents.UserGUI.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.ImageLoader {
  /// <summary>
  /// Обечпечивает загрузку и отображение изображения в PictureEdit.
  /// Без пробела для PictureEdit не работает конфигурация "NullText"
  /// т.к. если изображения нет оно выдаётся NOIMAGE
  /// </summary>
  class ImageHelper {
    private readonly PictureEdit pictureEdit;
    private readonly ToolTipController toolTipController;
    private readonly SimpleButton deleteButton;

    private readonly string serverUrl;
    private readonly string imageFileFilter;
    private readonly string emptyText;

    /// <summary>
    /// One WebClient serves every URL download, so IsBusy reports whether one is pending and
    /// CancelAsync on it is how other actions abort it.
    /// </summary>
    private readonly WebClient imageWebClient;

    public ImageHelper(
      PictureEdit pictureEdit, 
      ToolTipController toolTipController, 
      SimpleButton deleteButton,
      string serverUrl, 
      string imageFileFilter,
      string emptyText) {

      this.pictureEdit = pictureEdit;
      this.toolTipController = toolTipController;
      this.deleteButton = deleteButton;

      this.serverUrl = serverUrl;
      this.imageFileFilter = imageFileFilter;
      this.emptyText = emptyText;

      DevExpressControlHelper.ConfigureDefaultToolTip(this.toolTipController);

      imageWebClient = new WebClient();
    }

    public bool ImageIsLoading {
      get { return imageWebClient.IsBusy; }
    }

    /// <summary>
    /// Holds the bytes that GetItem hands back; it is rebuilt whenever a real raster or SVG image
    /// is set and cleared on delete or on a failed download.
    /// </summary>
    private FileStorageItem Item { get; set; }

    /// <summary>
    /// Left at Size.Empty, the pixel-size check is skipped.
    /// </summary>
    public Size ImageSize { get; set; }

    public void InitImage(FileStorageItem item) {
      Item = item;

      if(item.Bytes != null) {
        try {
          var image = ImageUtils.ToImage(item.Bytes);
          SetImage(image);

        } catch(ArgumentException) {
          // An ArgumentException from the raster decode is taken to mean non-raster data, so the
          // same bytes are shown as SVG.
          SetSvgImage(item.Bytes);
        }

      } else {
        SetImageInitial();
      }
    }

    public void AddImageFromUrl(IWin32Window view) {
      var form = new ImageUrlForm();

      if(form.ShowDialog(view) == DialogResult.OK) {
        LoadImage(form.Url);
      }
    }

    public FileStorageItem GetItem() {
      // When neither a raster nor an SVG image is displayed, this returns an item with null bytes
      // instead of Item, so a cleared or failed control reports no image.
      return pictureEdit.Image == null && pictureEdit.SvgImage == null
               ? new FileStorageItem((byte[])null)
               : Item;
    }

    public void DeleteImage() {
      Item = null;
      // The pending download is cancelled so it cannot later replace the cleared control.
      CancelImageLoading();
      SetImageInitial();
    }

    public void AddImageFromDisk() {
      try {
        var fileName = ImageUtils.OpenDialogImageFile(imageFileFilter);
        // A null or empty file name leaves the control unchanged.
        if(string.IsNullOrEmpty(fileName)) return;

        // The size check runs before decoding; its exception reaches the outer catch and becomes
        // the error state.
        CheckFileSize(fileName);

        try {
          var image = Image.FromFile(fileName);
          StopLoadingAndSetImage(image);

        } catch (OutOfMemoryException) {
          // GDI+ reports an unrecognised format as OutOfMemoryException, so the file is read again
          // as raw bytes and shown as SVG.
          var bytes = File.ReadAllBytes(fileName);
          StopLoadingAndSetSvgImage(bytes);
        }

      } catch(Exception ex) {
        // Any failure here, including an oversized file, a wrong pixel size or undecodable SVG,
        // cancels downloading and shows the message as a hint, with delete disabled.
        CancelImageLoading();
        SetImageError(ex.Message);
      }
    }

    private void CheckImageSize() {
      if(ImageSize == Size.Empty) {
        return;
      }

      // For example, with ImageSize 64x64 a 64x65 image throws, and the caller's catch then puts
      // the control into the error state.
      if(pictureEdit.Image.Size != ImageSize) {
        throw new TorsatraException($"Image size must be {ImageSize.Width}x{ImageSize.Height} pixels");
      }
    }

    private static void CheckFileSize(string fileName) {
      var fileInfo = new FileInfo(fileName);

      // 1024*1024 is 1,048,576 bytes: a file of exactly that length passes, and one byte more
      // throws.
      if(fileInfo.Length > 1024*1024) {
        throw new TorsatraException("Maximum file size is 1Mb");
      }
    }

    /// <summary>
    /// The SVG is cleared first so only one kind of image is shown. Item is rebuilt, re-encoded in
    /// the image's own RawFormat, only for a real image and not for null or the InitialImage
    /// placeholder shown during downloads.
    /// </summary>
    private void SetImageProperties(Image image, string text=" ", string error = null) {
      pictureEdit.SvgImage = null;
      pictureEdit.Image = image;

      if(pictureEdit.Image != null && pictureEdit.Image != pictureEdit.Properties.InitialImage) {
        CheckImageSize();
        Item = new FileStorageItem(ImageUtils.ToByteArray(image, image.RawFormat));
      }
      
      // NullText is what the control shows while Image is null.
      pictureEdit.Properties.NullText = text;
      // A null error also clears any tooltip left by an earlier failure.
      pictureEdit.ToolTip = error;
      if(!string.IsNullOrEmpty(error)) {
        toolTipController.ShowHint(error, pictureEdit, ToolTipLocation.Default);
      }
    }

    private void SetSvgImageProperties(byte[] bytes) {
      pictureEdit.SvgImage = ImageUtils.ToSvgImage(bytes);
      // Item keeps the original SVG bytes unchanged.
      Item = new FileStorageItem(bytes);
    }

    /// <summary>
    /// The StopLoading variants serve user actions and cancel a pending download first; the plain
    /// Set variants serve InitImage and download completion.
    /// </summary>
    private void StopLoadingAndSetImage(Image image) {
      CancelImageLoading();
      SetImageProperties(image);
      DeleteImageEnabled(true);
    }

    private void StopLoadingAndSetSvgImage(byte[] bytes) {
      CancelImageLoading();
      SetSvgImageProperties(bytes);
      DeleteImageEnabled(true);
    }

    private void SetImage(Image image) {
      SetImageProperties(image);
      DeleteImageEnabled(true);
    }

    private void SetSvgImage(byte[] bytes) {
      SetSvgImageProperties(bytes);
      DeleteImageEnabled(true);
    }

    private void SetImageInitial() {
      SetImageProperties(null, emptyText);
      DeleteImageEnabled(false);
    }

    private void SetImageError(string error) {
      SetImageProperties(null, "Unable to load image Click for details", error);
      DeleteImageEnabled(false);
    }

    private void DeleteImageEnabled(bool enable) {
      deleteButton.Enabled = enable;
    }

    private void CancelImageLoading() {
      imageWebClient.CancelAsync();
    }

    /// <summary>
    /// The placeholder image is shown and any earlier download is cancelled before the new one
    /// starts. Exceptions not handled inside LoadImageAsync are reported through MessageHelper,
    /// because this async void method has no caller to receive them.
    /// </summary>
    private async void LoadImage(string url) {
      try {
        StopLoadingAndSetImage(pictureEdit.Properties.InitialImage);
        await LoadImageAsync(url);

      } catch(Exception ex) {
        MessageHelper.ProcessError(ex);
      }
    }

    private async System.Threading.Tasks.Task LoadImageAsync(string url) {
      try {
        var uri = GetUri(url);

        var fileName = Path.GetTempFileName();
        // The download is saved to a new temporary file, and the size limit is checked only after
        // it has finished.
        await imageWebClient.DownloadFileTaskAsync(uri, fileName);
        CheckFileSize(fileName);

        try {
          var image = Image.FromFile(fileName);
          SetImageProperties(image);

        } catch (OutOfMemoryException) {
          var bytes = File.ReadAllBytes(fileName);
          SetSvgImageProperties(bytes);
        }

      } catch(Exception ex) {
        // A download cancelled in favour of another action leaves the current state untouched.
        if(ex is OperationCanceledException
           || (ex as WebException)?.Status == WebExceptionStatus.RequestCanceled) {
          return;
        }

        // A real download failure drops the stored item and shows the error state.
        Item = null;
        SetImageError(ex.Message);
      }
    }

    private Uri GetUri(string url) {
      var relativeUri = new Uri(url, UriKind.RelativeOrAbsolute);

      return relativeUri.IsAbsoluteUri
        ? relativeUri
        : new Uri(new Uri(serverUrl, UriKind.Absolute), relativeUri);
    }
  }
}

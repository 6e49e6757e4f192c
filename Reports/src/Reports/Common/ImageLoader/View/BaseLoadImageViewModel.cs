/*
 * Base WPF view model for loading an image from a user-entered URL. LoadImageCommand validates
 * SourceUrl, resolves it against the server URL given to Init, and downloads it through
 * ImageLoader. A successful Result goes to the subclass's LoadImage, and a failure sets IsError
 * and ErrorString. Validation stays silent until SetCanValidate enables it, but every load
 * validates regardless. Each change of SourceUrl is broadcast as a SourceUrlChangedMessage.
 */
using System;
using System.Collections.Generic;

using CSharpFunctionalExtensions;
using DevExpress.Mvvm;

using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using Com.Torsatra.ServiceManager.Utils;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.ImageLoader.View {
  /// <summary>
  /// Модель представления базового класса для загрузки изображений.
  /// </summary>
  public abstract class BaseLoadImageViewModel : BaseValidateViewModel {
    private readonly IMessenger messenger;
    private readonly UrlValidator urlValidator;

    /// <summary>
    /// Set only by Init; relative source URLs resolve against it.
    /// </summary>
    private Uri serverUrl;

    private string sourceUrl;
    private byte[] image;
    private bool isError;
    private string errorString;
    /// <summary>
    /// False by default, so no URL errors appear until SetCanValidate(true); a load turns it on
    /// only for its own check.
    /// </summary>
    private bool canValidate;

    protected BaseLoadImageViewModel(IMessenger messenger) {
      this.messenger = messenger;

      urlValidator = new UrlValidator();

      LoadImageCommand = new AsyncCommand(LoadImage);
    }

    public IAsyncCommand LoadImageCommand { get; set; }

    private async System.Threading.Tasks.Task LoadImage() {
      // The previous image and error flag are cleared before each attempt; ErrorString keeps its
      // old text until the next failure.
      Reset();
      if (!ValidateIgnoreCanValidateFlag()) {
        return;
      }
      
      if (SourceUrl == null)
      {
        throw new ArgumentNullException(nameof(SourceUrl));
      }

      // A failed Result sets the error state and returns, so the subclass sees only successful
      // results.
      var result = await ImageLoader.LoadImage(serverUrl.SetServerUriToRelativeUri(SourceUrl));
      if (!result.IsSuccess)
      {
        IsError = true;
        ErrorString = result.Error;
        return;
      }
      
      LoadImage(result);
    }

    /// <summary>
    /// Получает или задает внешний URL до изображения, которое нужно открыть.
    /// </summary>
    public string SourceUrl {
      get { return sourceUrl; }
      set {
        // The message carries the new value and is sent only when SetPropertyValue reports a
        // change.
        if (SetPropertyValue(ref sourceUrl, value)) {
          messenger.Send(new SourceUrlChangedMessage(SourceUrl), this);
        }
      }
    }

    public void SetSourceUrl(string sourceUrl)
    {
      SourceUrl = sourceUrl;
      // The command runs even when the URL is unchanged, so setting the same URL again reloads it
      // without sending a message.
      LoadImageCommand.Execute(null);
    }
    
    /// <summary>
    /// Массив байт загруженного изображения.
    /// </summary>
    public byte[] Image {
      get { return image; }
      protected set { SetPropertyValue(ref image, value); }
    }

    /// <summary>
    /// Признак ошибки при преобразовании.
    /// </summary>
    public bool IsError {
      get { return isError; }
      set { SetPropertyValue(ref isError, value); }
    }

    /// <summary>
    /// Строка-представление ошибки.
    /// </summary>
    public string ErrorString {
      get { return errorString; }
      set { SetPropertyValue(ref errorString, value); }
    }

    public void Init(string serverUrl) {
      this.serverUrl = new Uri(serverUrl);
    }

    private void Reset()
    {
      IsError = false;
      Image = null;
    }

    /// <summary>
    /// canValidate is forced on for one Validate call and restored in finally, even if Validate
    /// throws.
    /// </summary>
    private bool ValidateIgnoreCanValidateFlag()
    {
      var originalFlag = canValidate;
      canValidate = true;
      
      try
      {
        return Validate();
      } 
      finally 
      {
        canValidate = originalFlag;
      }
    }

    public void SetCanValidate(bool canValidate)
    {
      this.canValidate = canValidate;
    }

    protected override IEnumerable<ValidationError> ValidateProperty(string propertyName) {
      if (!canValidate)
      {
        yield break;
      }

      // Only SourceUrl has rules: blank or whitespace gives "URL cant be empty", and anything else
      // must pass UrlValidator.
      if (propertyName == nameof(SourceUrl)) {
        if (!string.IsNullOrWhiteSpace(SourceUrl)) {
          if (!urlValidator.Validate(SourceUrl)) {
            yield return new ValidationError("URL is invalid");
          }
        } else {
          yield return new ValidationError("URL cant be empty");
        }
      }
    }
    
    protected abstract void LoadImage(Result<byte[]> result);
  }
}

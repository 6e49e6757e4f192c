/*
 * Holds one image as raw bytes for an image picker, with commands that fill it from a file dialog,
 * a web-download window or the clipboard, and that clear, copy or export it. Each command that
 * replaces the image goes through ReplaceImage, which sets Image and marks ImageChanged. The Image
 * setter then re-queries command availability, recomputes the tooltip size and signals that errors
 * may have changed. Validation of Image checks emptiness, byte length and pixel dimensions against
 * whichever limits the owner has set, where an empty Size means no limit.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.UploadImageControl
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Input;
    using DevExpress.Mvvm;
    using Com.Torsatra.ServiceManager.UIComponents.UserGUI.Common;
    using Com.Torsatra.ServiceManager.UIComponents.WPF;
    using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;

    public class UploadImageViewModel : BaseValidateViewModel
    {
        /// <summary>
        /// Used both to build the open-dialog filter and to answer ContainsExtension.
        /// </summary>
        private static readonly string[] availableExtensions = { "*.png", "*.jpg", "*.jpeg" };

        private Size allowedSize;
        private Size maxSize;
        private Size minSize;
        private readonly string serverUrlString;
        private byte[] image;
        private long? maxImageLength;
        private Size previewSize;
        private bool clearButtonVisible;
        private bool resetButtonVisible;
        private bool isEnable;
        private Size imageTooltipMaxSize;
        private string emptyImageHint;

        /// <summary>
        /// Defaults: the image may be empty, the clear button is shown, reset is hidden and no user
        /// change is recorded yet. ResetCommand is not created here, so it stays null unless a
        /// derived class sets it.
        /// </summary>
        public UploadImageViewModel(string serverUrlString)
        {
            this.serverUrlString = serverUrlString;
            PreviewSize = previewSize;
            ClearButtonVisible = true;
            ResetButtonVisible = false;
            CanBeEmpty = true;
            IsEnable = true;
            ImageChanged = false;

            LoadFromFileCommand = new DelegateCommand(LoadFromFile);
            LoadFromUrlCommand = new DelegateCommand(LoadFromUrl);
            // Clearing goes through ReplaceImage, so it also counts as a user change. It is
            // available only while the clear button is visible and an image exists.
            ClearCommand = new DelegateCommand(() => ReplaceImage(null), CanDeleteImage);
            PasteCommand = new DelegateCommand(PasteImage, ImageClipboard.ContainsImage);
            CopyCommand = new DelegateCommand(CopyImage, HasImage);
            ExportToFileCommand = new DelegateCommand(ExportToFile, HasImage);
            EmptyImageHint = "No image";
        }

        public ICommand LoadFromFileCommand { get; }
        public ICommand LoadFromUrlCommand { get; }
        public DelegateCommand ClearCommand { get; }
        public DelegateCommand CopyCommand { get; }
        public DelegateCommand PasteCommand { get; }
        public DelegateCommand ResetCommand { get; protected set; }
        public DelegateCommand ExportToFileCommand { get; }

        public string EmptyImageHint
        {
            get => emptyImageHint;
            protected set => SetPropertyValue(ref emptyImageHint, value);
        }

        public byte[] Image
        {
            get => image;
            set
            {
                // OnImageChanged runs only when SetPropertyValue reports a new value, so assigning
                // the same array again refreshes nothing.
                if (SetPropertyValue(ref image, value))
                {
                    OnImageChanged();
                }
            }
        }

        private void OnImageChanged()
        {
            CopyCommand.RaiseCanExecuteChanged();
            PasteCommand.RaiseCanExecuteChanged();
            ClearCommand.RaiseCanExecuteChanged();
            ExportToFileCommand.RaiseCanExecuteChanged();
            UpdateImageTooltipMaxSize();
            OnPropertyChanged(nameof(HasErrors));
        }

        public Size ImageTooltipMaxSize
        {
            get => imageTooltipMaxSize;
            set => SetPropertyValue(ref imageTooltipMaxSize, value);
        }

        public Size PreviewSize
        {
            get => previewSize;
            set => SetPropertyValue(ref previewSize, value);
        }

        public Size AllowedSize
        {
            get => allowedSize;
            set => SetPropertyValue(ref allowedSize, value);
        }

        public Size MaxSize
        {
            get => maxSize;
            set => SetPropertyValue(ref maxSize, value);
        }

        public Size MinSize
        {
            get => minSize;
            set => SetPropertyValue(ref minSize, value);
        }

        public long? MaxImageLength
        {
            get => maxImageLength;
            set => SetPropertyValue(ref maxImageLength, value);
        }

        public bool ClearButtonVisible
        {
            get => clearButtonVisible;
            set => SetPropertyValue(ref clearButtonVisible, value);
        }

        public bool ResetButtonVisible
        {
            get => resetButtonVisible;
            set => SetPropertyValue(ref resetButtonVisible, value);
        }

        public bool CanBeEmpty { get; set; }
        /// <summary>
        /// Set only by ReplaceImage, so assigning Image directly leaves it unchanged. It stays true
        /// even if a later replacement restores the old bytes.
        /// </summary>
        public bool ImageChanged { get; private set; }

        public bool IsEnable
        {
            get => isEnable;
            set => SetPropertyValue(ref isEnable, value);
        }

        private void ExportToFile()
        {
            // Saves in the decoded image's RawFormat, so a PNG is offered back as PNG. It is
            // reachable only while an image exists, because the command's CanExecute is HasImage.
            var image = this.Image.ToImage();
            var format = image.RawFormat;
            ImageUtils.SaveDialogImage(image, format);
        }

        /// <summary>
        /// A fixed AllowedSize wins. Otherwise the image's own size is used, capped at 500x500 when
        /// either side reaches 500. Example: 800x300 gives 500x500, not a proportional size;
        /// 200x100 gives 200x100; no image gives Size.Empty.
        /// </summary>
        private void UpdateImageTooltipMaxSize()
        {
            if (!AllowedSize.IsEmpty)
            {
                ImageTooltipMaxSize = AllowedSize;
            }
            else
            {
                if (Image == null)
                {
                    ImageTooltipMaxSize = Size.Empty;
                }
                else
                {
                    var fullSize = new Size(500, 500);
                    var image = Image.ToImage();

                    if (image.Size.Width >= fullSize.Width || image.Size.Height >= fullSize.Height)
                    {
                        ImageTooltipMaxSize = fullSize;
                    }
                    else
                    {
                        ImageTooltipMaxSize = image.Size;
                    }
                }
            }
        }

        public static bool ContainsExtension(string extension)
        {
            // Substring match against each pattern, so "png", ".png" and "*.jpg" all return true,
            // while the case-sensitive match makes "PNG" return false.
            return availableExtensions.Any(format => format.Contains(extension));
        }

        private void LoadFromFile()
        {
            var formatDescriptions = string.Join("; ", availableExtensions);
            var dialog = new OpenFileDialog
            {
                Filter = $"Images ({formatDescriptions})|{formatDescriptions}"
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                SetImageFromFile(dialog.FileName);
            }
        }

        public void SetImageFromFile(string fileName)
        {
            // The whole file is read with no format or size check; IO exceptions reach the caller,
            // and limits are checked only by validation afterwards.
            var bytes = File.ReadAllBytes(fileName);
            ReplaceImage(bytes);
        }

        private void LoadFromUrl()
        {
            var viewModel = new LoadImageFromWebViewModel(serverUrlString);
            // Saved reports whether a download succeeded, and only then is the window's image
            // copied in. ShowDialog blocks until the window closes.
            viewModel.Saved += isLoaded =>
            {
                if (isLoaded)
                {
                    ReplaceImage(viewModel.Image);
                }
            };

            var window = new LoadImageFromWebWindow(viewModel);
            window.ShowDialog();
        }

        private bool HasImage()
        {
            return Image != null;
        }

        private void CopyImage()
        {
            if (Image == null)
            {
                return;
            }

            ImageClipboard.SetData(Image);
        }

        private void PasteImage()
        {
            var image = ImageClipboard.GetData();

            // When the clipboard yields no bytes, the current image and ImageChanged stay as they
            // were.
            if (image != null)
            {
                ReplaceImage(image);
            }
        }

        /// <summary>
        /// The single entry point for user-driven changes. An override that skips this body leaves
        /// Image and ImageChanged untouched.
        /// </summary>
        protected virtual void ReplaceImage(byte[] newImage)
        {
            Image = newImage;
            ImageChanged = true;
        }

        private bool CanDeleteImage()
        {
            return ClearButtonVisible && Image != null;
        }

        /// <summary>
        /// Only Image is validated. A null image yields at most the empty error and skips the other
        /// checks; otherwise every failing check is yielded, so one image can produce several
        /// errors.
        /// </summary>
        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            if (propertyName != nameof(Image))
            {
                yield break;
            }

            if (Image == null)
            {
                if (!CanBeEmpty)
                {
                    yield return new ValidationError("Value can't be empty");
                }

                yield break;
            }

            if (MaxImageLength != null && Image.Length > MaxImageLength)
            {
                // The limit is in bytes and is shown in whole megabytes by integer division, so
                // 5242880 shows as 5MB.
                yield return new ValidationError($"Maximum file size is {MaxImageLength / 1024 / 1024}MB");
            }

            var picture = Image.ToImage();

            // AllowedSize demands an exact match: with 200x100 allowed, a 200x101 image fails.
            if (!allowedSize.IsEmpty && allowedSize != picture.Size)
            {
                yield return new ValidationError($"Image size must be {allowedSize.Width}x{allowedSize.Height} px");
            }

            if (!maxSize.IsEmpty)
            {
                // Exceeding on either side fails, so with a maximum of 1024x768 a 1200x700 image
                // is rejected even though its height fits.
                if (picture.Size.Width > maxSize.Width || picture.Size.Height > maxSize.Height)
                {
                    yield return new ValidationError($"Maximum image size is {maxSize.Width}x{maxSize.Height} px");
                }
            }

            if (!MinSize.IsEmpty)
            {
                // Falling short on either side fails, so a minimum of 100x100 rejects 150x90.
                if (picture.Size.Width < MinSize.Width || picture.Size.Height < MinSize.Height)
                {
                    yield return new ValidationError($"Minimum image size is {MinSize.Width}x{MinSize.Height} px");
                }
            }
        }
    }
}

/*
 * Edits one AnimationConfig for a WPF view. Init copies the config's enabled flag, its time in
 * seconds and its file identity into bindable properties, and Save writes the flag and time back.
 * The file commands change the same AnimationConfig at once, so an upload or reset takes effect
 * even if Save is never called. Validation flags a zero time.
 */
using System.Collections.Generic;

using DevExpress.Mvvm;

using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Properties;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;

using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts.View
{
    public class BustedPlayerAnimationKoTournamentsViewModel : BaseValidateViewModel
    {
        private decimal time;
        private bool enabled;
        private string fileId;
        private string fileName;

        /// <summary>
        /// Shared with the caller through Init and changed in place; it is null until Init runs, so
        /// every command and Save depend on Init being called first.
        /// </summary>
        private AnimationConfig animationConfig;

        public BustedPlayerAnimationKoTournamentsViewModel()
        {
            this.UploadFileCommand = new DelegateCommand<string>(this.UploadFile);
            this.DownloadFileCommand = new DelegateCommand(this.DownloadFile);
            this.ResetFileCommand = new DelegateCommand(this.ResetFile);
            // Enabled starts true; Init replaces it with the config's value.
            this.Enabled = true;
        }

        public ICommand UploadFileCommand { get; }

        public ICommand DownloadFileCommand { get; }

        public ICommand ResetFileCommand { get; }

        public bool Enabled
        {
            get => this.enabled;
            set
            {
                this.SetPropertyValue(ref this.enabled, value, nameof(this.Enabled));
            }
        }

        public string FileId
        {
            get => this.fileId;
            private set
            {
                this.SetPropertyValue(ref this.fileId, value, nameof(this.FileId));
            }
        }

        public string FileName
        {
            get => this.fileName;
            private set
            {
                this.SetPropertyValue(ref this.fileName, value, nameof(this.FileName));
            }
        }

        public decimal Time
        {
            get => this.time;
            set
            {
                this.SetPropertyValue(ref this.time, value, nameof(this.Time));
            }
        }

        private void UploadFile(string filePath)
        {
            // A blank path returns without any change.
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return;
            }

            var fileInfo = new FileInfo(filePath);
            // Length is divided down to whole mebibytes with integer division before the
            // comparison, e.g. 12,582,912 bytes gives 12 and is rejected.
            if (fileInfo.Length / 1024 / 1024 > 10)
            {
                MessageHelper.ShowErrorMessage("Animation zip file size must be less or equal 10 megabytes");
                return;
            }

            var fileName = Path.GetFileName(filePath);
            // The whole file is read into memory and stored in a new FileStorageItem under its
            // bare file name.
            var bytes = File.ReadAllBytes(filePath);
            var file = new FileStorageItem(fileName, bytes);

            // The file goes into the config right away, then the displayed Id and name are
            // refreshed from the new item.
            this.animationConfig.SetFile(file);
            this.SetFile(file);
        }

        private void DownloadFile()
        {
            var saveFileDialog = new System.Windows.Forms.SaveFileDialog
            {
                FileName = this.FileName,
                AddExtension = true,
                DefaultExt = "zip",
                Filter = "Zip (*.zip)|*.zip",
            };

            // Any result other than OK, including cancel, leaves without writing.
            if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            var filePath = saveFileDialog.FileName;
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return;
            }

            // Writes the bytes of whichever file the config holds now, uploaded or default,
            // replacing any existing file at that path.
            File.WriteAllBytes(filePath, this.animationConfig.File.Bytes);
        }

        private void ResetFile()
        {
            // After Reset, the displayed Id and name are refreshed from the config's File, so the
            // view follows whatever Reset leaves there.
            this.animationConfig.Reset();
            this.SetFile(this.animationConfig.File);
        }

        private void SetFile(FileStorageItem item)
        {
            // A null Id shows as a null FileId instead of throwing.
            this.FileId = item.Id?.ToString();
            this.FileName = item.Name;
        }

        public void Init(AnimationConfig animationConfig)
        {
            this.animationConfig = animationConfig;
            this.Enabled = animationConfig.Enabled;
            this.SetFile(animationConfig.File);
            // Time is shown in seconds: a 2500 ms TimeSpan becomes 2.5.
            this.Time = (decimal)animationConfig.Time.TotalSeconds;
        }

        public void Save()
        {
            this.animationConfig.Enabled = this.Enabled;
            // Converted back through double, so 2.5 becomes 2500 ms; the file is not touched here
            // because uploads and resets already changed the config.
            this.animationConfig.Time = TimeSpan.FromSeconds((double)this.Time);
        }

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            // Only a value of exactly zero raises this error.
            if (propertyName == nameof(this.Time) && this.Time == decimal.Zero)
            {
                yield return new ValidationError(Resources.VALUE_MUST_BE_POSITIVE, false);
            }
        }
    }
}

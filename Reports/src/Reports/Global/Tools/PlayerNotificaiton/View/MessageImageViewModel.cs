/*
 * Image upload view model for the two pictures a notification can carry, a small icon and a big
 * image. The two factory methods build the tooltip text, the hint shown when the image is
 * disabled, and the caption, then call the private constructor. Preview and minimum sizes come
 * from the caller. Enable switches the upload on or off and picks which empty-image hint is shown.
 */
using System.Drawing;
using System.Text;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.UploadImageControl;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    public class MessageImageViewModel : UploadImageViewModel
    {
        private readonly string emptyImageDisabledHint;
        
        /// <summary>
        /// The size limits written in the tooltip are text only. The minimum that applies is the
        /// minSize argument.
        /// </summary>
        public static MessageImageViewModel CreateIcon(string serverUrlString, Size previewSize, Size minSize)
        {
            var tooltipInfo = new StringBuilder();
            tooltipInfo.AppendLine("Icon is displayed next to the message text");
            tooltipInfo.AppendLine("Please note that icon is supported only for In-app messages and Chrome web app");
            
            tooltipInfo.AppendLine();
            tooltipInfo.AppendLine("Limits");
            tooltipInfo.AppendLine("- Min image size - 128x128 pixels");
            tooltipInfo.AppendLine("- Max file size - 1MB");
            
            tooltipInfo.AppendLine("Recommended");
            tooltipInfo.AppendLine("- Aspect ratio - 1:1");
            // Append is used instead of AppendLine so the tooltip does not end with an empty line.
            tooltipInfo.Append("- Image size - 192x192 pixels");

            var emptyImageDisabledHint = "Icon is supported only for In-app message and Push message on web app";
            
            return new MessageImageViewModel(serverUrlString, previewSize, minSize, tooltipInfo.ToString(), emptyImageDisabledHint, "Icon");
        }
        
        /// <summary>
        /// Built the same way as CreateIcon, with wording, limits and a caption that suit the big
        /// image.
        /// </summary>
        public static MessageImageViewModel CreateBigImage(string serverUrlString, Size previewSize, Size minSize)
        {
            var tooltipInfo = new StringBuilder();
            tooltipInfo.AppendLine("Big image is displayed in \"expanded view\" of notification");
            tooltipInfo.AppendLine("Please note that big image is supported only for Android app, iOS app and Chrome web app");
            
            tooltipInfo.AppendLine();
            tooltipInfo.AppendLine("Limits");
            tooltipInfo.AppendLine("- Min image size - 720x240 pixels");
            tooltipInfo.AppendLine("- Max file size - 1MB");
            
            tooltipInfo.AppendLine("Recommended");
            tooltipInfo.AppendLine("- Aspect ratio - 3:1");
            tooltipInfo.Append("- Image size - 720x240 pixels");

            var emptyImageDisabledHint = "Big image is supported only for Push messages";
                
            return new MessageImageViewModel(serverUrlString, previewSize, minSize, tooltipInfo.ToString(), emptyImageDisabledHint, "Big image");
        }

        private MessageImageViewModel(string serverUrlString, Size previewSize, Size minSize, string tooltipInfo, string emptyImageDisabledHint, string caption)
            : base(serverUrlString)
        {
            // 1048576 is 1024 × 1024 bytes, which matches the 1MB limit stated in both tooltips.
            MaxImageLength = 1048576;
            PreviewSize = previewSize;
            MinSize = minSize;
            TooltipInfo = tooltipInfo;
            this.emptyImageDisabledHint = emptyImageDisabledHint;
            Caption = caption;
        }

        public string Caption { get; }

        public string TooltipInfo { get; }

        /// <summary>
        /// Read-only wins over enabling: when IsReadOnly is true, IsEnable stays false even for
        /// Enable(true).
        /// </summary>
        public void Enable(bool isEnable)
        {
            IsEnable = !IsReadOnly && isEnable;
            // The hint depends only on isEnable and not on read-only. A read-only but supported
            // image still shows "No image".
            EmptyImageHint = isEnable ? "No image" : emptyImageDisabledHint;
        }
    }
}

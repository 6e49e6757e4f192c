/*
 * Report property descriptor for a list of avatar images. It points the property grid at a
 * resource file and a template key used to render the value.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.Reports.Base.Property;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.View
{
    class AvatarContentListReportPropertyDescriptor : ReportPropertyDescriptor<IReadOnlyList<ImageData>>
    {
        /// <summary>
        /// nameof makes the key the text "AvatarsListTemplate", so it has to match the template key
        /// in the resource file.
        /// </summary>
        public static string AvatarsListTemplate => $"{nameof(AvatarsListTemplate)}";

        public AvatarContentListReportPropertyDescriptor()
        {
            HasResourceName("AvatarsResources.xaml");
            HasValueTemplateKey(AvatarsListTemplate);
        }
    }
}

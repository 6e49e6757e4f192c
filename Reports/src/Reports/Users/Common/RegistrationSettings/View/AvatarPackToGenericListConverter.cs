/*
 * Fixes the generic list converter to AvatarPackViewModel as a concrete class, adding no
 * behaviour.
 */
using Com.Torsatra.ServiceManager.UIComponents.WPF.Converters;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RegistrationSettings.View
{
    public class AvatarPackToGenericListConverter : ListOfObjectToGenericListConverter<AvatarPackViewModel>
    {

    }
}

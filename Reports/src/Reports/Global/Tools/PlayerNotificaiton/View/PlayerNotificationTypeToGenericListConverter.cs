/*
 * Binds a list of objects to a typed list of PlayerNotificationType; all the conversion logic sits
 * in the generic base.
 */
using Com.Torsatra.ServiceManager.UIComponents.WPF.Converters;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    internal class PlayerNotificationTypeToGenericListConverter : ListOfObjectToGenericListConverter<PlayerNotificationType>
    {
    }
}

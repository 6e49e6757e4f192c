/*
 * Groups the repositories and helper services used by the notification window, all created from
 * one server whenever an action opens the window. The messenger passed in reaches only the
 * InternalLinkViewModelFactory here. The resend permission is checked once at construction and
 * kept in ResendEnabled.
 */
using DevExpress.Mvvm;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.User;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Rules;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
   internal class PlayerNotificationService
   {
      public PlayerNotificationService(IServer server, IMessenger messenger)
      {
         // The session context supplies the Player user type for the player search and the
         // PlayerNotification access area for access rule navigation.
         var sessionContext = new SessionContext(server);
         PlayerNotificationRepository = new PlayerNotificationRepository(server);
         AccessRuleRepository = new AccessRuleRepository(server);
         InternalLinksDataService = new InternalLinksDataService(server);
         FindPlayersService = new FindMultiUsersService(new[] { sessionContext.Constants.UserTypes.Player }, server);
         AccessRuleNavigationService = new PlayerAccessRuleNavigationService(server, new[] { sessionContext.Constants.UserAccessAreas.PlayerNotification });
         InternalLinkViewModelFactory = new InternalLinkViewModelFactory(server, messenger);
         // Uses the same permission name that ResendNotificationAction requires. Because the check
         // runs only once, a permission change after construction is not seen by this instance.
         ResendEnabled = PermissionsUtils.Check("Resend notification", server);
      }

      public InternalLinksDataService InternalLinksDataService { get; }

      public AccessRuleRepository AccessRuleRepository { get; }

      public PlayerNotificationRepository PlayerNotificationRepository { get; }

      public bool ResendEnabled { get; }

      public IFindMultiUsersService FindPlayersService { get; }

      public AccessRuleNavigationService AccessRuleNavigationService { get; }

      public InternalLinkViewModelFactory InternalLinkViewModelFactory { get; }
   }
}

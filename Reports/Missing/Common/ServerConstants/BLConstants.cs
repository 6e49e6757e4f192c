/*
 * Fills the client's named server ids from the session constants the server sends. The BLConstants
 * constructor groups the constants by group name. Through reflection, it creates one instance per
 * public property, whose name is the group key, and sets each id property whose name equals a
 * constant's name. The small classes below are these groups, with one BLBaseGUID per constant.
 * BLGeoIpProviderTypes instead just wraps a name dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Common.ServerConstants
{
    /// <summary>
    /// The server ids the client names, by group: each property is a group of the session
    /// constants and each of its ids the constant of that group and name; an id the server does
    /// not send stays null.
    /// </summary>
    public class BLConstants
    {
        public BLConstants(IEnumerable<TSessionConstant> constants)
        {
            // A lookup gives an empty sequence for a group with no constants, so such a group
            // still gets an instance with every id at its default.
            var groups = constants.ToLookup(constant => constant.group);

            // GetType() covers every public instance property, so any property added here must be
            // a group class with a parameterless constructor, or Activator.CreateInstance throws.
            foreach (var group in GetType().GetProperties())
            {
                var ids = Activator.CreateInstance(group.PropertyType);

                foreach (var constant in groups[group.Name])
                {
                    // Group and name match by exact, case-sensitive string. A name with no
                    // property is skipped, and a name sent twice keeps the last id. For example,
                    // group WalletPocket with name Wallet sets WalletPocket.Wallet.
                    // PropertyInfo.SetValue reaches the private setters.
                    group.PropertyType.GetProperty(constant.name)?.SetValue(ids, TLConverterBase.GetBaseGUID(constant.id));
                }

                // The filled group replaces the property only after all its constants are set.
                group.SetValue(this, ids);
            }
        }

        public BLAvatarStatuses AvatarStatuses { get; private set; }

        /// <summary>
        /// Filled from group DatePeriodIds, where each constant name is one of the period
        /// properties below.
        /// </summary>
        public DatePeriodIds DatePeriodIds { get; private set; }

        public BLBonusSettingTypes BonusSettingTypes { get; private set; }

        public AvatarTypeIds AvatarTypeIds { get; private set; }

        public AvatarsPackStatusIds AvatarsPackStatusIds { get; private set; }

        public BLGameClientAppearanceTypes GameClientAppearanceTypes { get; private set; }

        public GameClientAppearanceGameTypeId GameClientAppearanceGameTypeId { get; private set; }

        public GameClientAppearanceGamesListTypeId GameClientAppearanceGamesListTypeId { get; private set; }

        /// <summary>
        /// BLBaseGame reads these ids by property name, matching them to GameMetaType values.
        /// </summary>
        public BLGameMetaTypes GameMetaTypes { get; private set; }

        public BLGamesConfigOptions GamesConfigOptions { get; private set; }

        /// <summary>
        /// Filled from group LevelExpirationTypes, the property name, not from the class name
        /// BLLevelExpirationType.
        /// </summary>
        public BLLevelExpirationType LevelExpirationTypes { get; private set; }

        public BLLevelsVisibility LevelsVisibility { get; private set; }

        /// <summary>
        /// Its class has no properties, so every constant of this group is skipped.
        /// </summary>
        public BLMessageInternalLinkTypes MessageInternalLinkTypes { get; private set; }

        public BLMessageStatuses MessageStatuses { get; private set; }

        public PlayerHandAttributeTypeIds PlayerHandAttributeTypeIds { get; private set; }

        /// <summary>
        /// The group key is the property name, so PayoutStructureTypeIds is filled from group
        /// PayoutStructureTypes, not from its class name.
        /// </summary>
        public PayoutStructureTypeIds PayoutStructureTypes { get; private set; }

        public PlayerNotificationImageTypeIds PlayerNotificationImageTypeIds { get; private set; }

        public BLPlayerNotificationScheduleType PlayerNotificationScheduleType { get; private set; }

        public BLPlayerNotificationType PlayerNotificationType { get; private set; }

        public PromotionPayoutDetailsTypeIds PromotionPayoutDetailsTypeIds { get; private set; }

        public BLRegistrationFieldStatus RegistrationFieldStatus { get; private set; }

        public RemoteGameTypeIds RemoteGameTypeIds { get; private set; }

        public BLTransferStatuses TransferStatuses { get; private set; }

        public BLWalletPocket WalletPocket { get; private set; }

        public BLUserAccessAreas UserAccessAreas { get; private set; }

        public BLUserTypes UserTypes { get; private set; }
    }

    /// <summary>
    /// The ids of the date periods, named as the values of DatePeriod.
    /// </summary>
    public class DatePeriodIds
    {
        public BLBaseGUID Minute { get; private set; }

        public BLBaseGUID Hour { get; private set; }

        public BLBaseGUID Day { get; private set; }

        public BLBaseGUID Week { get; private set; }

        public BLBaseGUID Month { get; private set; }

        public BLBaseGUID MonthOf31Days { get; private set; }

        public BLBaseGUID Quarter { get; private set; }

        public BLBaseGUID Year { get; private set; }

        public BLBaseGUID Era { get; private set; }
    }

    /// <summary>
    /// The wallet and pocket the server counts tournament money in.
    /// </summary>
    public class BLWalletPocket
    {
        /// <summary>
        /// Set from constants of group WalletPocket named Wallet and Pocket.
        /// </summary>
        public BLBaseGUID Wallet { get; private set; }

        public BLBaseGUID Pocket { get; private set; }
    }

    public class PayoutStructureTypeIds
    {
        /// <summary>
        /// Set from group PayoutStructureTypes by the name CashByPlace.
        /// </summary>
        public BLBaseGUID CashByPlace { get; private set; }
    }

    public class BLAvatarStatuses
    {
        /// <summary>
        /// Set from group AvatarStatuses; a status the server does not send keeps its default.
        /// </summary>
        public BLBaseGUID Awaiting { get; private set; }

        public BLBaseGUID Rejected { get; private set; }

        public BLBaseGUID Approved { get; private set; }
    }

    public class AvatarTypeIds
    {
        /// <summary>
        /// Set from group AvatarTypeIds by the names Custom, Standard and System.
        /// </summary>
        public BLBaseGUID Custom { get; private set; }

        public BLBaseGUID Standard { get; private set; }

        public BLBaseGUID System { get; private set; }
    }

    public class AvatarsPackStatusIds
    {
        /// <summary>
        /// Set from group AvatarsPackStatusIds.
        /// </summary>
        public BLBaseGUID Archived { get; private set; }

        public BLBaseGUID Published { get; private set; }

        public BLBaseGUID Unpublished { get; private set; }

        public BLBaseGUID Deleted { get; private set; }
    }

    public class BLBonusSettingTypes
    {
        /// <summary>
        /// Set from group BonusSettingTypes, one id per constant name.
        /// </summary>
        public BLBaseGUID FlatAmount { get; private set; }

        public BLBaseGUID TicketToSettings { get; private set; }

        public BLBaseGUID TicketToTournament { get; private set; }

        public BLBaseGUID OfflinePrize { get; private set; }

        public BLBaseGUID IncludeToGroup { get; private set; }

        public BLBaseGUID ExcludeFromGroup { get; private set; }

        public BLBaseGUID RandomPrize { get; private set; }
    }

    public class BLGameClientAppearanceTypes
    {
        /// <summary>
        /// Set from group GameClientAppearanceTypes.
        /// </summary>
        public BLBaseGUID DesktopClient { get; private set; }

        public BLBaseGUID MobileClient { get; private set; }
    }

    public class GameClientAppearanceGameTypeId
    {
        /// <summary>
        /// Set from group GameClientAppearanceGameTypeId, where the class and the group share one
        /// name.
        /// </summary>
        public BLBaseGUID Casino { get; private set; }

        public BLBaseGUID Remote { get; private set; }

        public BLBaseGUID External { get; private set; }
    }

    public class GameClientAppearanceGamesListTypeId
    {
        /// <summary>
        /// Set from group GameClientAppearanceGamesListTypeId.
        /// </summary>
        public BLBaseGUID LobbyTab { get; private set; }

        public BLBaseGUID TableBanners { get; private set; }
    }

    /// <summary>
    /// The ids of the game meta types, named as the values of GameMetaType.
    /// </summary>
    public class BLGameMetaTypes
    {
        /// <summary>
        /// Set from group GameMetaTypes. BLBaseGame looks these properties up by the names of
        /// GameMetaType values, so renaming one breaks that match.
        /// </summary>
        public BLBaseGUID Poker { get; private set; }

        public BLBaseGUID ChinesePoker { get; private set; }

        public BLBaseGUID Casino { get; private set; }

        public BLBaseGUID Rummy { get; private set; }

        public BLBaseGUID Remote { get; private set; }
    }

    public class BLGamesConfigOptions
    {
        /// <summary>
        /// Set from group GamesConfigOptions.
        /// </summary>
        public BLBaseGUID MachineLobby { get; private set; }

        public BLBaseGUID RoomLobby { get; private set; }
    }

    public class BLLevelExpirationType
    {
        /// <summary>
        /// Set from group LevelExpirationTypes.
        /// </summary>
        public BLBaseGUID Never { get; private set; }

        public BLBaseGUID AfterObtainPeriod { get; private set; }

        public BLBaseGUID InSpecificDate { get; private set; }
    }

    public class BLLevelsVisibility
    {
        /// <summary>
        /// Set from group LevelsVisibility by the name PlayersChoice.
        /// </summary>
        public BLBaseGUID PlayersChoice { get; private set; }
    }

    /// <summary>
    /// The kinds of link a message may hold; no file of this code names one.
    /// </summary>
    public class BLMessageInternalLinkTypes
    {
    }

    public class BLMessageStatuses
    {
        /// <summary>
        /// Set from group MessageStatuses.
        /// </summary>
        public BLBaseGUID Active { get; private set; }

        public BLBaseGUID Canceled { get; private set; }

        public BLBaseGUID Finished { get; private set; }

        public BLBaseGUID Scheduled { get; private set; }
    }

    public class PlayerHandAttributeTypeIds
    {
        /// <summary>
        /// Set from group PlayerHandAttributeTypeIds; each constant name must equal a property name
        /// here exactly, case included.
        /// </summary>
        public BLBaseGUID Pbl { get; private set; }

        public BLBaseGUID Fr { get; private set; }

        public BLBaseGUID Fe { get; private set; }

        public BLBaseGUID Fsh { get; private set; }

        public BLBaseGUID NewPlayer { get; private set; }

        public BLBaseGUID Ace { get; private set; }
    }

    public class PlayerNotificationImageTypeIds
    {
        /// <summary>
        /// Set from group PlayerNotificationImageTypeIds.
        /// </summary>
        public BLBaseGUID Icon { get; private set; }

        public BLBaseGUID Picture { get; private set; }
    }

    public class BLPlayerNotificationScheduleType
    {
        /// <summary>
        /// Set from group PlayerNotificationScheduleType.
        /// </summary>
        public BLBaseGUID Immediately { get; private set; }

        public BLBaseGUID OnSpecificDate { get; private set; }

        public BLBaseGUID Daily { get; private set; }
    }

    public class BLPlayerNotificationType
    {
        /// <summary>
        /// Set from group PlayerNotificationType.
        /// </summary>
        public BLBaseGUID MainLobby { get; private set; }

        public BLBaseGUID Tables { get; private set; }

        public BLBaseGUID PushAndroid { get; private set; }

        public BLBaseGUID PushIos { get; private set; }

        public BLBaseGUID PushWeb { get; private set; }

        public BLBaseGUID SmsMessage { get; private set; }
    }

    public class PromotionPayoutDetailsTypeIds
    {
        /// <summary>
        /// Set from group PromotionPayoutDetailsTypeIds.
        /// </summary>
        public BLBaseGUID LevelBenefit { get; private set; }
    }

    public class RemoteGameTypeIds
    {
        /// <summary>
        /// Set from group RemoteGameTypeIds.
        /// </summary>
        public BLBaseGUID Bingo { get; private set; }

        public BLBaseGUID Casino { get; private set; }

        public BLBaseGUID Club { get; private set; }

        public BLBaseGUID External { get; private set; }
    }

    /// <summary>
    /// The statuses of a field on the registration and profile forms.
    /// </summary>
    public class BLRegistrationFieldStatus
    {
        /// <summary>
        /// Set from group RegistrationFieldStatus.
        /// </summary>
        public BLBaseGUID Hidden { get; private set; }

        public BLBaseGUID Optional { get; private set; }

        public BLBaseGUID Required { get; private set; }

        public BLBaseGUID NotEditable { get; private set; }
    }

    public class BLTransferStatuses
    {
        /// <summary>
        /// Set from group TransferStatuses.
        /// </summary>
        public BLBaseGUID Pending { get; private set; }
    }

    public class BLUserAccessAreas
    {
        /// <summary>
        /// Set from group UserAccessAreas.
        /// </summary>
        public BLBaseGUID PlayerNotification { get; private set; }

        public BLBaseGUID PokerTable { get; private set; }
    }

    public class BLUserTypes
    {
        /// <summary>
        /// Set from group UserTypes by the name Player.
        /// </summary>
        public BLBaseGUID Player { get; private set; }
    }

    /// <summary>
    /// The kinds of GeoIP provider the server knows, with their names (session dictionary
    /// DYID_GEOIP_PROVIDER_TYPES).
    /// </summary>
    public class BLGeoIpProviderTypes
    {
        /// <summary>
        /// Not a group of BLConstants, so the reflection loop never builds it; it keeps the given
        /// dictionary itself as Names.
        /// </summary>
        public BLGeoIpProviderTypes(IReadOnlyDictionary<BLBaseGUID, string> names)
        {
            Names = names;
        }

        public IReadOnlyDictionary<BLBaseGUID, string> Names { get; }
    }
}

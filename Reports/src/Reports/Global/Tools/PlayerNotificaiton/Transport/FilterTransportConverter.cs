/*
 * Converts player-notification filters between transport and business form as extension methods. A
 * filter is either an explicit player list or a rule given by GUID and name.
 */
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.Transport
{
  internal static class FilterTransportConverter
    {
    public static PlayerNotificationFilter Create(this TPlayerNotificationFilter transport, IServer server)
    {
      // A non-null player array takes priority even when it is empty, and the rule fields are then
      // ignored.
      if (transport.players != null)
      {
        var players = transport.players.Select(user => new BLUser(user, server)).ToList();
        return new PlayerNotificationFilter(players);
      }

      var ruleGuid = TLConverterBase.GetBaseGUID(transport.ruleGuid);
      var ruleName = transport.ruleName;
      return new PlayerNotificationFilter(ruleGuid, ruleName);
    }

    public static TPlayerNotificationFilter ConvertToTransport(this PlayerNotificationFilter filter)
    {
      // A null or empty player list is sent as null, so Create on the way back takes the rule
      // branch.
      var convertedPlayers = filter.Players != null && filter.Players.Any()
        ? filter.Players.Select(player => player.CreateTransport()).ToArray()
        : null;
      // The rule GUID is sent in both cases, while ruleName is never set in the outgoing record.
      var convertedRuleGuid = TLConverter.PrepareGuid(filter.RuleGuid);
      return new TPlayerNotificationFilter
      {
        players = convertedPlayers,
        ruleGuid = convertedRuleGuid
      };
    }
  }
}

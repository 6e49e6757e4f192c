/*
 * Describes whom a notification targets: either a list of players or a rule given by GUID and
 * name, depending on which constructor is used. The properties the chosen constructor does not set
 * stay unset, and the parameterless constructor sets none of them.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
  class PlayerNotificationFilter
  {
    public PlayerNotificationFilter()
    {
    }

    public PlayerNotificationFilter(IReadOnlyList<BLUser> players)
    {
      Players = players;
    }

    public PlayerNotificationFilter(BLBaseGUID ruleGuid, string ruleName)
    {
      RuleGuid = ruleGuid;
      RuleName = ruleName;
    }

    public IReadOnlyList<BLUser> Players { get; }

    public BLBaseGUID RuleGuid { get; }

    public string RuleName { get; }
  }
}

using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Dictionaries;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels
{
    /// <summary>
    /// What a player must earn in a period to reach a level and to keep it.
    /// </summary>
    public class BLCompPointsLevelRequirements
    {
        private readonly IServer server;

        public BLCompPointsLevelRequirements(TCompPointsLevelRequirements transport, IServer server)
        {
            this.server = server;
            ObtainCompPoints = transport.obtainCompPoints.GetMoney();
            MaintainCompPoints = transport.maintainCompPoints.GetMoney();
            Period = LevelPeriods.Get(transport.period, server);
        }

        public Money ObtainCompPoints { get; set; }

        public Money MaintainCompPoints { get; set; }

        public DatePeriod Period { get; set; }

        /// <summary>
        /// A copy that keeps the current values when these change.
        /// </summary>
        public BLCompPointsLevelRequirements Copy()
        {
            return (BLCompPointsLevelRequirements)MemberwiseClone();
        }

        public TCompPointsLevelRequirements CreateTransport()
        {
            return new TCompPointsLevelRequirements
            {
                obtainCompPoints = LevelPeriods.PrepareMoney(ObtainCompPoints),
                maintainCompPoints = LevelPeriods.PrepareMoney(MaintainCompPoints),
                period = LevelPeriods.Prepare(Period, server)
            };
        }
    }

    /// <summary>
    /// When a level expires: its expiration type and, for a set span, the number of periods.
    /// </summary>
    public class BLCompPointsLevelExpirations
    {
        private readonly IServer server;

        public BLCompPointsLevelExpirations(TCompPointsLevelExpirations transport, IServer server)
        {
            this.server = server;
            Type = transport.type.GetBaseGUID();
            Period = LevelPeriods.Get(transport.period, server);
            PeriodsNumber = transport.periodsNumber;
        }

        public BLBaseGUID Type { get; set; }

        public DatePeriod Period { get; set; }

        public int PeriodsNumber { get; set; }

        public TCompPointsLevelExpirations CreateTransport()
        {
            return new TCompPointsLevelExpirations { type = Type.PrepareGuid(), period = LevelPeriods.Prepare(Period, server), periodsNumber = PeriodsNumber };
        }
    }

    /// <summary>
    /// What a level gives: a multiplier of earned comp points (none when null) and bonuses on
    /// reaching it.
    /// </summary>
    public class BLCompPointsLevelBenefits
    {
        public BLCompPointsLevelBenefits() : this(new TCompPointsLevelBenefits(), null)
        {
        }

        public BLCompPointsLevelBenefits(TCompPointsLevelBenefits transport, IServer server)
        {
            CompPointsMultiplier = transport.compPointsMultiplier;
            BonusesSettings = BonusSettingsTransportConverter.GetSettings(transport.bonusesSettings, server);
        }

        public double? CompPointsMultiplier { get; set; }

        /// <summary>
        /// A list the bonus settings control edits in place.
        /// </summary>
        public IReadOnlyList<BLBaseBonusSetting> BonusesSettings { get; }

        public TCompPointsLevelBenefits CreateTransport()
        {
            return new TCompPointsLevelBenefits
            {
                compPointsMultiplier = CompPointsMultiplier,
                bonusesSettings = BonusesSettings.Select(setting => setting.CreateTransport()).ToArray()
            };
        }
    }

    /// <summary>
    /// Periods of the levels by their server ids; no id is DatePeriod.Empty.
    /// </summary>
    internal static class LevelPeriods
    {
        public static DatePeriod Get(TGuid id, IServer server)
        {
            return id == null ? DatePeriod.Empty : Converter(server).CreateEnum(id);
        }

        public static TGuid Prepare(DatePeriod period, IServer server)
        {
            return period == DatePeriod.Empty ? null : Converter(server).CreateId(period).PrepareGuid();
        }

        public static TMoney PrepareMoney(Money money)
        {
            return new TMoney { amount = money.Value, wallet = money.Wallet.PrepareGuid() };
        }

        private static DatePeriodEnumConverter Converter(IServer server)
        {
            return new DatePeriodEnumConverter(SessionDataCache.Instance[server].Constants.DatePeriodIds);
        }
    }
}

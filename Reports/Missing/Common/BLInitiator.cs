using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Common
{
    /// <summary>
    /// Who did something: a user's login, or "System" when no user did.
    /// </summary>
    public class BLInitiator
    {
        public BLInitiator(string name, BLBaseGUID userId)
        {
            Name = name;
            UserId = userId;
        }

        public string Name { get; }

        public BLBaseGUID UserId { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}

/*
 * Six initiator kinds, numbered 0–5 implicitly; Agent is the default.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Attributes
{
    public enum InitiatorType
    {
        Agent,

        Player,

        Affiliate,

        Admin,

        RemoteSystem,

        System
    }
}

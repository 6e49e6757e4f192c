/*
 * Eight operation categories, numbered 0–7 by order, so inserting one renumbers later members.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.AuditLog
{
    internal enum AuditLogOperationCategory
    {
        Admin,

        AdminRole,

        Cashier,

        Clan,

        CompPoints,

        GameMachine,

        Player,

        Tournaments
    }
}

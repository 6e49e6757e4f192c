/*
 * Tournament lifecycle states, numbered from 0 in declaration order. The int status fields are
 * cast to these by number, so Unknown is 0 and CanceledAfter is 7; reordering the members changes
 * what each number means.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.Common
{
    internal enum TournamentStatus
    {
        Unknown,
        Created,
        Announced,
        Registering,
        Running,
        Completed,
        CanceledBeforeStart,
        CanceledAfter
    }
}

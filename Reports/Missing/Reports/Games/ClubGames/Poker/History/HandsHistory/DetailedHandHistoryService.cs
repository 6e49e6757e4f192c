/*
 * Fetches a hand's detailed history text from the server with the GET_DETAILED_HAND_HISTORY call.
 * For viewing, it writes that text to a temporary file and then opens the file.
 * ViewPlayerHandHistory awaits GetPlayerHandHistory, so a failure of the call, of the
 * missing-history check, of the write or of the start lands in its catch.
 * BaseViewDetailedHandHistoryAction supplies the caption and permission for single-row actions
 * that open a history.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.HandsHistory
{
    internal static class HandsHistoryMethodIds
    {
        public static readonly MethodId GET_DETAILED_HAND_HISTORY = new MethodId(nameof(GET_DETAILED_HAND_HISTORY), "Get detailed hand history");
    }

    /// <summary>
    /// Shows the detailed history of a hand (game session), as the server writes it, in the
    /// program that opens text files.
    /// </summary>
    internal static class DetailedHandHistoryService
    {
        /// <summary>
        /// Being async void, it returns no task, so its try block is the only place its errors are
        /// handled, and they are reported through MessageHelper.
        /// </summary>
        public static async void ViewPlayerHandHistory(BLBaseGUID gameSessionId, IServer server)
        {
            try
            {
                // The file name depends only on the session id, so viewing the same hand again
                // overwrites the same file.
                var path = Path.Combine(Path.GetTempPath(), "hand-" + gameSessionId + ".txt");

                File.WriteAllText(path, await GetPlayerHandHistory(gameSessionId, server));
                Process.Start(path);
            }
            catch (Exception e)
            {
                MessageHelper.ProcessError(e);
            }
        }

        public static async Task<string> GetPlayerHandHistory(BLBaseGUID gameSessionId, IServer server)
        {
            var reply = await SimplifiedServiceCall.AsyncCallTask(HandsHistoryMethodIds.GET_DETAILED_HAND_HISTORY, server, new object[] { gameSessionId.PrepareGuid() });
            // Only the first TDetailedHandHistory in the reply counts; if there is none, or its
            // text is null, a LogicException naming the session is thrown.
            return reply.Objects.OfType<TDetailedHandHistory>().FirstOrDefault()?.text
                ?? throw new LogicException("The server has no history of hand " + gameSessionId + ".");
        }
    }

    /// <summary>
    /// Opens the detailed history of the selected row's hand.
    /// </summary>
    internal abstract class BaseViewDetailedHandHistoryAction : SingleSelectionAction
    {
        public override string GetCaption() => "View hand history";

        protected override string Permission => "View detailed hand history";
    }
}

/*
 * View model of one table in the chat history window: the table's name, its messages joined into
 * fixed text, and an editable hand-number message.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.ChatHistory.View
{
    /// <summary>
    /// One table of the chat history window: its messages as text, a line each.
    /// </summary>
    internal class ChatHistoryTableViewModel : BaseViewModel
    {
        private string messageWithHandNumber;

        public ChatHistoryTableViewModel(IEnumerable<BLChatMessage> messages, string tableName)
        {
            TableName = tableName;
            // Each line reads "[date in general format] sender: text", joined by "\n"; no messages
            // gives an empty string, and hand numbers are left out.
            ChatMessages = string.Join("\n", messages.Select(message => $"[{message.Date:G}] {message.Sender}: {message.Text}"));
        }

        public string TableName { get; }

        public string ChatMessages { get; }

        public string MessageWithHandNumber
        {
            get => messageWithHandNumber;
            set => SetPropertyValue(ref messageWithHandNumber, value);
        }
    }
}

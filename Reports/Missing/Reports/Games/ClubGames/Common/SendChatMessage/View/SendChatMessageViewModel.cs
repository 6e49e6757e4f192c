/*
 * Loads the tables that one tournament plays on through TournamentChatService and checks that a
 * message is typed and that at least one table exists. Save then sends the trimmed message to all
 * those tables in one call and passes the service's result to OnSave. Tables starts empty, which
 * the Tables rule reports as an error, so Load has to run first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.ChatHistory;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.SendChatMessage.View
{
    /// <summary>
    /// A message the operator sends to the chat of every table a tournament plays on.
    /// </summary>
    internal class SendChatMessageViewModel : AsyncSaveViewModel, IAsyncLoadViewModel
    {
        private readonly TournamentChatService service;
        private readonly BLBaseGUID tournamentId;
        /// <summary>
        /// Starts as an empty array rather than null, so Tables.Count never meets null before Load
        /// runs.
        /// </summary>
        private IReadOnlyList<BLFoundTournamentTable> tables = new BLFoundTournamentTable[0];
        private string message;

        public SendChatMessageViewModel(TournamentChatService service, BLBaseGUID tournamentId, string tournamentName)
        {
            this.service = service;
            this.tournamentId = tournamentId;
            Caption = "Send message to the tables of " + tournamentName;
        }

        public string Caption { get; }

        public IReadOnlyList<BLFoundTournamentTable> Tables
        {
            get => tables;
            private set => SetPropertyValue(ref tables, value);
        }

        public string Message
        {
            get => message;
            set => SetPropertyValue(ref message, value);
        }

        public async Task Load()
        {
            var result = await service.FindTables(tournamentId);
            // A result that did not load gives an empty list rather than an exception, and the
            // Tables rule then reports it as no tables.
            Tables = result.IsLoaded ? result.Value : new BLFoundTournamentTable[0];
        }

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            // Only Message and Tables are checked; a message made only of spaces counts as empty.
            if (propertyName == nameof(Message) && string.IsNullOrWhiteSpace(Message))
            {
                yield return new ValidationError("Enter the message");
            }
            else if (propertyName == nameof(Tables) && Tables.Count == 0)
            {
                yield return new ValidationError("The tournament plays on no table");
            }
        }

        protected override async Task Save()
        {
            // Each table's Guid is cast to BLBaseGUID and the message is trimmed, so leading and
            // trailing spaces are not sent.
            OnSave(await service.Send(new BLSendMessageToChatOfTableArgs(Tables.Select(table => (BLBaseGUID)table.Guid).ToList(), Message.Trim())));
        }
    }
}

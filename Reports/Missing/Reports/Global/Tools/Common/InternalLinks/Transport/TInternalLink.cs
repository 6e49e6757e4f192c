namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// A link of a message: its type (a MessageInternalLinkTypes constant) and the target the type uses.
    /// </summary>
    public class TInternalLink
    {
        public TGuid type;

        public string name;

        public string url;

        public TGuid tournament;

        public TGuid tournamentSetting;

        /// <summary>
        /// The target's caption, which the server adds to the links it lists.
        /// </summary>
        public TTournamentCaption tournamentCaption;

        public TTournamentSettingsCaption tournamentSettingsCaption;
    }
}

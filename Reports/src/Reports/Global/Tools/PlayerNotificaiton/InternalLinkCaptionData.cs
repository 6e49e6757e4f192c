/*
 * Wraps an internal link from a notification transport for display. It converts the link itself
 * using the message link types from the server's cached session constants. It also adds tournament
 * settings and tournament captions when the transport carries them. Each caption property stays
 * null when its transport field is null.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.CaptionData;
using Com.Torsatra.ServiceManager.TransportLayer;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.CaptionData;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.Transport;
using InternalLink = Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.InternalLink;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
  class InternalLinkCaptionData
	{
		public InternalLinkCaptionData(TInternalLink transport, IServer server)
		{
			// The constants are looked up per server, so the link types used for conversion belong
			// to the same server the transport came from.
			BLConstants constants = SessionDataCache.Instance[server].Constants;
			InternalLink = InternalLinkTransportConverter.Create(transport, constants.MessageInternalLinkTypes);
			// The two captions are independent: a transport may carry either one, both or neither.
			if (transport.tournamentSettingsCaption != null)
				TournamentSettingsCaptionData = new TournamentSettingsCaptionData(transport.tournamentSettingsCaption, server);
			if (transport.tournamentCaption != null)
				TournamentCaption = new TournamentCaptionData(transport.tournamentCaption, server);
		}

		public InternalLink InternalLink { get; }

    public TournamentCaptionData TournamentCaption { get; }

    public TournamentSettingsCaptionData TournamentSettingsCaptionData { get; }
	}
}

/*
 * Wraps the service calls that read and change remote game settings, toggle or delete external
 * remote games, and list external remote games for filtering. Both readers share one private call
 * that fetches a game by table id with a settings converter, and they differ only in the type they
 * return. Writes come in pairs. A public overload builds the transport request, either from a guid
 * and flag or from a settings object, and a private overload sends it. Unloaded replies become
 * empty results or false.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games
{
  using Com.Torsatra.ServiceManager.Reports.Reports.Common;
  using Com.Torsatra.ServiceManager.Reports.Common;
  using Com.Torsatra.ServiceManager.Reports.Common.Games;
  using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
  using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.Transport;
  using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Common;
  using Com.Torsatra.ServiceManager.CommManagers;
  using Com.Torsatra.ServiceManager.CommManagers.DictionaryService;
  using Com.Torsatra.ServiceManager.BizLogic;
  using Com.Torsatra.ServiceManager.TransportLayer;
  using System.Threading.Tasks;
  using System.Linq;

  public class RemoteGamesRepository : BaseRepository
  {
    public RemoteGamesRepository(IServer server) : base(server)
    {
    }

    public async Task<CallResult<ExternalRemoteGameSettings>> GetExternalRemoteGameSettings(BLBaseGUID gameTableId)
    {
      var remoteGameDetails = await GetRemoteGame(gameTableId);
      if (!remoteGameDetails.IsLoaded)
      {
        return CallResult<ExternalRemoteGameSettings>.Empty;
      }

      // The built settings are cast with as, so if CreateAsync yields settings of another type,
      // the result wraps null rather than failing.
      return new CallResult<ExternalRemoteGameSettings>(await remoteGameDetails.Objects.Cast<RemoteGameSettingsTransportConverter>().Single().CreateAsync() as ExternalRemoteGameSettings);
    }

    public async Task<CallResult<RemoteGameSettings>> GetRemoteGameSettings(BLBaseGUID gameTableId)
    {
      var remoteGameDetails = await GetRemoteGame(gameTableId);
      if (!remoteGameDetails.IsLoaded)
      {
        return CallResult<RemoteGameSettings>.Empty;
      }

      return new CallResult<RemoteGameSettings>(
        await remoteGameDetails.Objects.Cast<RemoteGameSettingsTransportConverter>().Single().CreateAsync());
    }

    /// <summary>
    /// Both readers cast the reply objects to the remote game settings converter, which relies on
    /// the converter type passed here.
    /// </summary>
    private Task<AsyncCallEventArgs> GetRemoteGame(BLBaseGUID gameTableId)
    {
      return SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_REMOTE_GAME, server, gameTableId, typeof(RemoteGameSettingsTransportConverter));
    }

    /// <summary>
    /// Returns the raw call result so the caller can inspect the reply itself. The settings
    /// overload, by contrast, reduces the reply to a loaded flag.
    /// </summary>
    public Task<AsyncCallEventArgs> SetRemoteGameSettings(BLBaseGUID guid, bool enabled)
    {
      var transport = new TSetRemoteGame()
      {
        guid = TLConverter.PrepareGuid(guid),
        active = enabled,
      };

      return SetRemoteGameSettings(transport);
    }

    public async Task<bool> SetRemoteGameSettings(RemoteGameSettings settings)
    {
      var remoteResponse = await SetRemoteGameSettings(settings.ConvertToTransport());
      return remoteResponse.IsLoaded;
    }

    private async Task<AsyncCallEventArgs> SetRemoteGameSettings(TSetRemoteGame settings)
    {
      return await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.SET_REMOTE_GAME, server, settings);
    }

    public Task<AsyncCallEventArgs> SetExternalRemoteGameSettings(BLBaseGUID guid, bool enabled)
    {
      var transport = new TSetExternalRemoteGame()
      {
        guid = TLConverter.PrepareGuid(guid),
        active = enabled,
      };

      return SetExternalRemoteGameSettings(transport);
    }

    public async Task<bool> SetExternalRemoteGameSettings(ExternalRemoteGameSettings settings)
    {
      var remoteResponse = await SetExternalRemoteGameSettings(settings.ConvertToTransport());
      return remoteResponse.IsLoaded;
    }

    private Task<AsyncCallEventArgs> SetExternalRemoteGameSettings(TSetExternalRemoteGame settings)
    {
      return SimplifiedServiceCall.AsyncCallTask(MethodIdCM.SET_EXTERNAL_REMOTE_GAME, server, settings);
    }

    /// <summary>
    /// The reply is not examined here; callers only learn when the call completes.
    /// </summary>
    public Task DeleteExternalGame(BLBaseGUID id)
    {
      return SimplifiedServiceCall.AsyncCallTask(MethodIdCM.DELETE_EXTERNAL_REMOTE_GAME, server, id);
    }

    public async Task<ListCallResult<BLRemoteSystemGames>> GetExternalRemoteGamesForFilter()
    {
      var response = await DictionarySimplifiedServiceCall.AsyncCallTask<RemoteGameSettingsTransportConverter>(DictionaryServiceMethodIdCM.GET_EXTERNAL_REMOTE_GAMES_FOR_FILTER, server);
      // Uses the dictionary service rather than the main one. A loaded reply must contain exactly
      // one converter, and its RemoteSystemGames becomes the list.
      return response.IsLoaded ? new ListCallResult<BLRemoteSystemGames>(response.Objects.Single().RemoteSystemGames) : ListCallResult<BLRemoteSystemGames>.EmptyList;
    }
  }
}

/*
 * Wraps the service calls that read and write a face's casino game appearance configuration, the
 * selectable games grouped for it, and per-game appearance settings. Each call goes through the
 * shared async service call with a method id, the server from the base repository and a request
 * argument. Reads also pass a converter type for the reply. A reply that is not loaded turns into
 * an empty result, so callers check the result rather than catching errors.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance
{
  using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.Transport;
  using Com.Torsatra.ServiceManager.Reports.Reports.Common;
  using Com.Torsatra.ServiceManager.CommManagers;
  using Com.Torsatra.ServiceManager.BizLogic;
  using System.Threading.Tasks;
  using System.Linq;
  using System.Collections.Generic;

  internal class CasinoGameAppearancesRepository : BaseRepository
  {
    public CasinoGameAppearancesRepository(IServer server) : base(server)
    {
    }

    public async Task<CallResult<CasinoGameAppearanceListConfig>> GetGameClientAppearanceListConfig(string face)
    {
      var configResult = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_GAME_CLIENT_APPEARANCE_GAMES_LIST_CONFIG,
        server, face, typeof(CasinoGameClientAppearanceTransportConverter));
      if (!configResult.IsLoaded)
      {
        return CallResult<CasinoGameAppearanceListConfig>.Empty;
      }

      // A loaded reply is expected to hold exactly one converter, and Single throws if it holds
      // none or several. CreateAsync on that converter then builds the configuration that gets
      // wrapped.
      return new CallResult<CasinoGameAppearanceListConfig>(await configResult.Objects.Cast<CasinoGameClientAppearanceTransportConverter>().Single()
        .CreateAsync());
    }

    public async Task<bool> SetGameClientAppearanceListConfig(CasinoGameAppearanceListConfig gameAppearanceList, string face)
    {
      var transport = gameAppearanceList.ConvertToTransport(face, server);
      var setResult = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.SET_GAME_CLIENT_APPEARANCE_GAMES_LIST_CONFIG,
        server, transport);
      // Only the loaded flag is reported; no reply content is read.
      return setResult.IsLoaded;
    }

    public async Task<ListCallResult<GroupedGameClientAppearance>> GetGameClientAppearanceSelectGames(string face)
    {
      var response = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_GAME_CLIENT_APPEARANCE_SELECT_GAMES,
        server, face, typeof(CasinoGameClientAppearanceTransportConverter));
      return response.IsLoaded ? new ListCallResult<GroupedGameClientAppearance>(response.Objects.Cast<CasinoGameClientAppearanceTransportConverter>().Single().GroupedGameClientAppearances) : ListCallResult<GroupedGameClientAppearance>.EmptyList;
    }

    public async Task<ListCallResult<GameClientAppearanceSettings>> GetGameClientAppearanceGame(
      IReadOnlyList<GameClientAppearanceGameId> gameIds)
    {
      var response = await SimplifiedServiceCall.AsyncCallTask(
        MethodIdCM.GET_GAME_CLIENT_APPEARANCE_GAME, server, gameIds.ConvertToTransport(server),
        typeof(GameClientAppearanceGameSettingsTransportConverter));
      if (!response.IsLoaded)
      {
        return ListCallResult<GameClientAppearanceSettings>.EmptyList;
      }

      // Each returned converter is turned into settings concurrently, and Task.WhenAll keeps the
      // reply order, so results line up with the converters.
      return new ListCallResult<GameClientAppearanceSettings>(
        await Task.WhenAll(response.Objects.Cast<GameClientAppearanceGameSettingsTransportConverter>()
          .Select(converter => converter.CreateAsync())));
    }
  }
}

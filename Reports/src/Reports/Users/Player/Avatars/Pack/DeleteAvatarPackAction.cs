/*
 * A report action that permanently deletes the selected packs after a Delete/Cancel confirmation.
 * System packs are removed from the selection first, so only user packs are passed to the
 * repository.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;

internal class DeleteAvatarPackAction : SimpleReportAction<AvatarsPacksReport> {
  protected override string YesButtonText => "Delete";

  protected override string NoButtonText => "Cancel";

  protected override string? Permission => "Delete avatars pack";

  public override string GetCaption() { return "Delete pack"; }

  /// <summary>
  /// The system flag comes from the list item. System packs are silently excluded instead of
  /// failing the action.
  /// </summary>
  protected override IReadOnlyList<AvatarsPacksReport> GetExecutableObjects(IEnumerable<AvatarsPacksReport> objects, IServer server) {
    return objects.Where(pack => !pack.IsSystem).ToList();
  }

  protected override string GetSingleMessage(AvatarsPacksReport singleObject) {
    return "Delete pack permanently?\n" + "Action cannot be reversed.\n" + "Players will get their previous avatars.";
  }

  protected override string GetMultiMessage(IReadOnlyList<AvatarsPacksReport> objects) {
    // This differs from the single-pack message only by the count.
    return $"Delete {objects.Count} packs permanently?\n" + "Action cannot be reversed.\n" + "Players will get their previous avatars.";
  }

  protected override Task Execute(IReadOnlyList<AvatarsPacksReport> objects, IServer server) {
    AvatarsPackRepository repository = new(server);
    // All ids are sent in one repository call, and the returned task is awaited by the base
    // action.
    return repository.Delete(objects.GetIdList());
  }
}

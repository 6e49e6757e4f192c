/*
 * A report action that merges the selected non-system packs into the first of them, after a
 * Merge/Cancel confirmation. It is enabled only when at least two user packs are selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;

internal class MergeAvatarsPacksAction : SimpleReportAction<AvatarsPacksReport> {
  protected override string YesButtonText => "Merge";

  protected override string NoButtonText => "Cancel";

  protected override string? Permission => "Merge avatars packs";

  public override string GetCaption() { return "Merge packs"; }

  protected override bool CheckState(IList<BLBase> selectedObjects) {
    IEnumerable<AvatarsPacksReport> reports = selectedObjects.Cast<AvatarsPacksReport>();
    // The server is taken from the first selected row, so this assumes the selection is not empty.
    IServer server = selectedObjects.First().Server;
    // For example, one user pack plus one system pack gives a count of 1, so the action stays
    // disabled.
    return GetExecutableObjects(reports, server).Count > 1;
  }

  protected override IReadOnlyList<AvatarsPacksReport> GetExecutableObjects(IEnumerable<AvatarsPacksReport> objects, IServer server) {
    return objects.Where(pack => !pack.IsSystem).ToList();
  }

  /// <summary>
  /// This is never needed, because CheckState already requires more than one pack.
  /// </summary>
  protected override string GetSingleMessage(AvatarsPacksReport singleObject) { throw new NotSupportedException(); }

  protected override string GetMultiMessage(IReadOnlyList<AvatarsPacksReport> objects) {
    // The target named here is the first non-system pack in selection order. Ids reach the
    // repository in that same order.
    return $"Merge selected packs?\n" + $"All avatars will be added to '{objects.First().AvatarsPackName}'. Other packs will be deleted.\n" +
           "Player avatars will not change.";
  }

  protected override Task Execute(IReadOnlyList<AvatarsPacksReport> objects, IServer server) {
    AvatarsPackRepository repository = new(server);
    return repository.Merge(objects.GetIdList());
  }
}

/*
 * A report action that opens the publish window for the selected non-system packs. Each row is
 * turned back into an AvatarsPack with its schedule but no avatars.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack.View;
using Com.Torsatra.ServiceManager.ReportsBase;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;

public class PublishAvatarsPackAction : MultiSelectionReportAction {
  protected override string? Permission => "Publish avatars pack";

  public override string GetCaption() { return "Publish pack"; }

  protected override bool CheckState(IList<BLBase> selectedObjects) {
    // The action is enabled when at least one selected pack is not a system pack.
    return selectedObjects.Cast<AvatarsPacksReport>().Any(pack => !pack.IsSystem);
  }

  protected override void Execute(IList<BLBase> selectedObjects, IServer server) {
    List<AvatarsPack> packs = selectedObjects.Cast<AvatarsPacksReport>()
      .Where(report => !report.IsSystem)
      .Select(report => report.Create())
      .ToList();
    AvatarsPackRepository repository = new(server);
    // The system clock is passed in so the view model can compare schedules with the current time.
    IClock clock = SystemClock.Instance;
    PublishAvatarsPackWindow window = new(new PublishAvatarsPackViewModel(packs, clock, repository));
    window.Show();
  }
}

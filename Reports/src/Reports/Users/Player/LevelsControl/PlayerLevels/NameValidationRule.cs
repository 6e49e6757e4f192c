/*
 * Validation rule that passes when at least one localized name tab holds a non-empty level name;
 * it checks the tab control and ignores the control and value it is given.
 */
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels;

internal class NameValidationRule : ValidationRule
{
  private readonly XtraTabControl tabControl;

  public NameValidationRule(XtraTabControl tabControl)
  {
    this.tabControl = tabControl;
    ErrorText = "The Level name field must be filled in at least 1 language";
  }

  public override bool Validate(System.Windows.Forms.Control control, object value)
  {
    // Cast throws InvalidCastException if any tab page is not a ContentTabPage of
    // CompPointsLevelLocalizedNameControl, and a name made only of whitespace counts as filled.
    return
        tabControl.TabPages.Cast<ContentTabPage<CompPointsLevelLocalizedNameControl>>()
            .Any(page => !string.IsNullOrEmpty(page.Content.LevelName));
  }
}

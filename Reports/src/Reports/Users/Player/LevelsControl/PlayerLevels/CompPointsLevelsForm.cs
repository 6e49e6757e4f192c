/*
 * Edits a list of comp-point levels that a bean loads and saves. The bean reports back through
 * callbacks, and the grid then lists the levels with manual ones last. Focusing a row fills the
 * detail editors from that level object. Before focus leaves a row, the editors are validated and
 * copied back into that same object, so the objects in bean.Levels are the state the grid and the
 * editors share. Save writes back the focused level, checks names and earn amounts across all
 * levels, then calls the bean's Save delegate and waits for its callback. Which layout items show
 * depends on the focused level's kind (default, manual or regular), the selected obtain period and
 * the expiration type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Properties;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.ImageLoader;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.ValidationRules;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels
{
  /// <summary>
  /// Levels are edited in place; changes reach the bean only through those level objects and the
  /// Save delegate.
  /// </summary>
  internal class CompPointsLevelsForm : BaseForm
  {
    /// <summary>
    /// Supplies levels, languages, period names, expiration types and callbacks; the public
    /// constructor sets OnLoad, OnSave and AfterLoadData on it.
    /// </summary>
    private readonly CompPointsLevelsBean bean;
    /// <summary>
    /// Each helper drives one picture editor and its delete button, and GetItem hands its current
    /// picture back to UpdateLevel.
    /// </summary>
    private readonly ImageHelper iconHelper;
    private readonly ImageHelper imageHelper;
    /// <summary>
    /// The level the editors currently show; it is null until the first row gets focus, which
    /// UpdateBonusControl and the period combo handler check for.
    /// </summary>
    private CompPointsLevel currentLevel;
    /// <summary>
    /// Owns the validation provider, the error provider and the tooltip controller created with it
    /// in InitializeComponent, and is disposed in Dispose.
    /// </summary>
    private IContainer components;
    private SimpleButton cancelButton;
    private SimpleButton saveButton;
    private GridControl gridControl;
    private GridView gridView;
    private GridColumn numberGridColumn;
    private GridColumn nameGridColumn;
    private GroupControl levelsListGroupControl;
    /// <summary>
    /// Its rules gate both leaving a row and saving; ValidateHiddenControls is off in the designer,
    /// so rules on editors in hidden layout items are skipped.
    /// </summary>
    private DXValidationProvider dxValidationProvider;
    /// <summary>
    /// Carries the live earn-amount error and the maintain warning; neither is seen by
    /// dxValidationProvider.Validate.
    /// </summary>
    private DXErrorProvider dxErrorProvider;
    /// <summary>
    /// Starts hidden in the designer; only UpdateLevel and CheckChanges change it.
    /// </summary>
    private LabelControl recalculatedLabelControl;
    private GroupControl levelDetailsGroupControl;
    private LabelControl levelTypeLabelControl;
    private LabelControl obtainRequirementsLabelControl;
    private LabelControl obtainLabelControl;
    private LabelControl obtainByAdminLabelControl;
    private LabelControl obtainBySystemLabelControl;
    private LabelControl obtainByConditionLabelControl;
    private LabelControl obtainByBonusLabelControl;
    private FlowLayoutPanel obtainCompPointsFlowLayoutPanel;
    private LabelControl labelControl1;
    private TextEdit obtainCompPointsTextEdit;
    private LabelControl compPointsLabelControl;
    private ComboBoxEdit periodsComboBoxEdit;
    private LabelControl maintainRequirementsLabelControl;
    private PanelControl expireSeparatorPanelControl;
    private LabelControl neverExprieLabelControl;
    private SpinEdit expirationPeriodSpinEdit;
    private ComboBoxEdit expirationPeriodComboBoxEdit;
    private FlowLayoutPanel maintainCompPointsFlowLayoutPanel;
    private TextEdit maintainCompPointsTextEdit;
    private LabelControl obtainPeriodLabelControl;
    private LabelControl benefitsLabelControl;
    private PanelControl multiplierSeparatorPanelControl;
    private CheckEdit earnedCompPointsCheckEdit;
    private SpinEdit multiplierSpinEdit;
    private LabelControl rewardPlayerLable;
    private BonusSettingsControl bonusSettingsControl;
    private HyperlinkLabelControl helpHyperlinkLabelControl;
    private FlowLayoutPanel expireTypeFlowLayoutPanel;
    private ComboBoxEdit expireTypeComboBoxEdit;
    private LabelControl levelExpierLabelControl;
    private LabelControl afterObtainLabelControl;
    private CheckEdit playerCanExtendCheckEdit;
    private LayoutControl layoutControl;
    private LayoutControlGroup Root;
    private LayoutControlItem earnCPLayoutControlItem;
    private LayoutControlItem levelWillExpierLayoutControlItem;
    private LayoutControlItem byEarningLayoutControlItem;
    private LayoutControlItem separatorBeforeExpireLayoutControlItem;
    private LayoutControlItem separatorAfterExpireLayoutControlItem;
    private FlowLayoutPanel earnedCPWillFlowLayoutPanel;
    private LayoutControlItem earnedCPWillBeLayoutControlItem;
    private LayoutControlItem bonusLayoutControlItem;
    private FlowLayoutPanel issuedByFlowLayoutPanel;
    private FlowLayoutPanel ifPlayerDoesntFulfillFlowLayoutPanel;
    private FlowLayoutPanel automaticallyByFlowLayoutPanel;
    private FlowLayoutPanel assignedByFlowLayoutPanel;
    private FlowLayoutPanel playersCanObtainFlowLayoutPanel;
    private FlowLayoutPanel obtainRequirementsFlowLayoutPanel;
    private FlowLayoutPanel levelTypeLabelFlowLayoutPanel;
    private LayoutControlItem levelTypeLabelLayoutControlItem;
    private LayoutControlItem obtainRequirementsLayoutControlItem;
    private LayoutControlItem playersCanObtainLayoutControlItem;
    private LayoutControlItem assignedByLayoutControlItem;
    private LayoutControlItem automaticallyByLayoutControlItem;
    private LayoutControlItem ifPlayerDoesntFulfillLayoutControlItem;
    private LayoutControlItem issuedByBonusLayoutControlItem;
    private FlowLayoutPanel flowLayoutPanel3;
    private FlowLayoutPanel flowLayoutPanel2;
    private FlowLayoutPanel expirationRequirementsFlowLayoutPanel;
    private LayoutControlItem expirationRequirementsLayoutControlItem;
    private LayoutControlItem levelWillNeverLayoutControlItem;
    private LayoutControlItem benefitsLayoutControlItem;
    private FlowLayoutPanel flowLayoutPanel5;
    private FlowLayoutPanel flowLayoutPanel4;
    private LayoutControlItem playerCanExtendLayoutControlItem;
    private LayoutControlItem rewardPlayerLayoutControlItem;
    private SimpleButton addIconFromDiskButton;
    private PictureEdit iconEdit;
    private SimpleButton addIconFromUrlButton;
    private SimpleButton deleteIconButton;
    private ToolTipController toolTipController;
    private PanelControl panelControl;
    private XtraTabControl localizationTabControl;
    private XtraTabPage xtraTabPage1;
    private XtraTabPage xtraTabPage2;
    private FlowLayoutPanel expirationPeriodFlowLayoutPanel;
    private LayoutControlItem inAfterLayoutControlItem;
    private SimpleButton levelBenefitDetailsSimpleButton;
    private LayoutControlItem levelBenefitDetailsControlItem;
    private LabelControl labelControl3;
    private SimpleButton addImageFromDiskButton;
    private PictureEdit imageEdit;
    private SimpleButton addImageFromUrlButton;
    private SimpleButton deleteImageButton;
    private LabelControl labelControl2;

    /// <summary>
    /// Designer setup, shared by the public constructor. Saving stays off until loading succeeds.
    /// </summary>
    private CompPointsLevelsForm()
    {
      InitializeComponent();
      DevExpressControlHelper.IncludeBarManager(this);
      // Both columns are declared unbound in the designer; the name column's text comes from
      // gridView_CustomUnboundColumnData.
      numberGridColumn.FieldName = "Priority";
      nameGridColumn.FieldName = "Name";
      // The designer hides this item; it is shown for every level type.
      earnedCPWillBeLayoutControlItem.Visibility = LayoutVisibility.Always;
      EnableSaving(false);
      DevExpressControlHelper.SetTextEditMask(multiplierSpinEdit, LocalValidityMasks.Currency);
      // This rule stops a row from being left with an empty obtain amount; for default and manual
      // levels the earn row is hidden, so the rule is skipped.
      dxValidationProvider.SetValidationRule(obtainCompPointsTextEdit, new NullValidationRule());
      // The statistics button stays disabled and hidden until a successful load;
      // SetItemsVisibility shows it only for regular levels and only when the feature flag is on.
      levelBenefitDetailsSimpleButton.Enabled = false;
      DevExpressControlHelper.ShowLayoutItem(levelBenefitDetailsControlItem, false);
    }

    /// <summary>
    /// Bean callbacks are wired before the image helpers exist. Icons also accept SVG files, while
    /// images accept only JPG and PNG.
    /// </summary>
    public CompPointsLevelsForm(CompPointsLevelsBean bean, string serverUrl)
      : this()
    {
      this.bean = bean;
      // OnLoad and OnSave may fire off the UI thread; both handlers marshal through Invoke.
      bean.OnLoad = UpdateGUIAfterLoading;
      bean.OnSave = UpdateGUIAfterSaving;
      bean.AfterLoadData = AfterLoadData;
      iconHelper = new ImageHelper(iconEdit, toolTipController, deleteIconButton, serverUrl, "Images (*.jpg, *.jpeg, *.png, *.svg)|*.jpg;*.jpeg;*.png;*.svg", "No icon")
      {
        ImageSize = new Size(40, 40)
      };
      imageHelper = new ImageHelper(imageEdit, toolTipController, deleteImageButton, serverUrl, "Images (*.jpg, *.jpeg, *.png)|*.jpg;*.jpeg;*.png", "No image")
      {
        ImageSize = new Size(128, 128)
      };
      // Must follow the assignment of bean, because it reads bean.Languages and
      // bean.DefaultLanguageCode.
      InitLocalizationTabControl();
    }

    private double Multiplier
    {
      get { return Convert.ToDouble(multiplierSpinEdit.EditValue); }
      set { multiplierSpinEdit.EditValue = value; }
    }

    private int ExpirationPeriod
    {
      // The spin editor allows null input, and Convert.ToInt32 turns null into 0, so a cleared
      // editor is written as 0 periods; the focus handler shows a stored 0 as 1.
      get { return Convert.ToInt32(expirationPeriodSpinEdit.EditValue); }
      set { expirationPeriodSpinEdit.EditValue = value; }
    }

    private decimal ObtainCompPoints
    {
      // The cast unboxes, so EditValue must hold a decimal, which the setter stores.
      get { return (decimal)obtainCompPointsTextEdit.EditValue; }
      set { obtainCompPointsTextEdit.EditValue = value; }
    }

    private decimal MaintainCompPoints
    {
      // Read by the comparison in UpdateLevel and by ValidateMaintainCompPoints even when
      // playerCanExtendCheckEdit is cleared.
      get { return (decimal)maintainCompPointsTextEdit.EditValue; }
      set { maintainCompPointsTextEdit.EditValue = value; }
    }

    private DatePeriod ExpirationPeriodType
    {
      get { return ComboHelper.GetSelectedKey<DatePeriod>(expirationPeriodComboBoxEdit); }
      set { ComboHelper.SelectItemByKey(value, expirationPeriodComboBoxEdit); }
    }

    /// <summary>
    /// Read-only, because the combo is refilled with a selected key for each focused level.
    /// </summary>
    private BLBaseGUID ExpirationType
    {
      get { return ComboHelper.GetSelectedKey<BLBaseGUID>(expireTypeComboBoxEdit); }
    }

    private DatePeriod PeriodType
    {
      get { return ComboHelper.GetSelectedKey<DatePeriod>(periodsComboBoxEdit); }
      set { ComboHelper.SelectItemByKey(value, periodsComboBoxEdit); }
    }

    private void EnableSaving(bool enable)
    {
      // Only Save is toggled; nothing in this form disables Cancel.
      saveButton.Enabled = enable;
    }

    /// <summary>
    /// Invoke runs the body on the form's UI thread, so the bean may raise this callback from any
    /// thread.
    /// </summary>
    private void UpdateGUIAfterSaving(bool isLoaded)
    {
      // Invoke waits for the delegate to finish, so the bean's thread resumes only after the form
      // has closed or Save has been enabled again.
      Invoke(new MethodInvoker(
        delegate
        {
          // Here the flag reports whether saving succeeded.
          if (isLoaded)
          {
            Close();
          }
          else
          {
            EnableSaving(true);
          }
        }));
    }

    /// <summary>
    /// Binds the levels and focuses the one matching SelectedLevelId; if none matches, the grid
    /// keeps its default focused row. Saving and the statistics button are enabled only after a
    /// successful load.
    /// </summary>
    private void UpdateGUIAfterLoading(bool isLoaded)
    {
      Invoke(new MethodInvoker(
        delegate
        {
          if (isLoaded)
          {
            // Row order comes from gridView_CustomColumnSort on the priority column, not from the
            // list order.
            gridControl.DataSource = bean.Levels;

            // Row handles run over the visible rows in sorted order, so i is a display position
            // with manual levels last.
            for (int i = 0; i < gridView.RowCount; i++)
            {
              if (((CompPointsLevel) gridView.GetRow(i)).Id.Equals(bean.SelectedLevelId))
              {
                // Moving focus first runs gridView_BeforeLeaveRow for the row being left, so its
                // edits are validated and written back; if a rule fails, focus stays where it was.
                gridView.FocusedRowHandle = i;
                break;
              }
            }

            EnableSaving(true);
            levelBenefitDetailsSimpleButton.Enabled = true;
          }
          else
          {
            // After a failed load the grid stays unbound and the statistics button stays disabled.
            EnableSaving(false);
          }
        }));
    }

    /// <summary>
    /// Bonus data can arrive after a row is already focused, so the control is refreshed here as
    /// well as on focus change.
    /// </summary>
    private void AfterLoadData()
    {
      UpdateBonusControl();
    }

    /// <summary>
    /// Default levels have no bonus settings. For the others, the indexer throws
    /// KeyNotFoundException unless BonusDictionary holds the level id.
    /// </summary>
    private void UpdateBonusControl()
    {
      // Bonus data can arrive before any row is focused, and in that case there is nothing to fill
      // yet.
      if (currentLevel == null || currentLevel.IsDefault)
      {
        return;
      }

      // One BonusSettingsBean serves every level; the focused level's settings are swapped in
      // before Init, so the control always edits the level that has focus.
      BonusSettingsBean bonusSettingsBean = bean.BonusSettingsBean;
      bonusSettingsBean.ReplaceBonusSettingsHack(bean.BonusDictionary[currentLevel.Id]);
      bonusSettingsControl.Init(bonusSettingsBean);
      bonusSettingsBean.OnLoad(bean.Loaded);
    }

    /// <summary>
    /// Replaces the placeholder pages with one page per language, and selects the page for the
    /// default language. A single NameValidationRule is shared by every page's control.
    /// </summary>
    private void InitLocalizationTabControl()
    {
      localizationTabControl.TabPages.Clear(true);
      NameValidationRule nameValidationRule = new NameValidationRule(localizationTabControl);

      // Pages follow the order of bean.Languages, and UpdateLevel builds the name list in that
      // same page order.
      foreach (LanguageCode languageCode in bean.Languages)
      {
        CompPointsLevelLocalizedNameControl localizationControl = new CompPointsLevelLocalizedNameControl();
        localizationControl.SetNameValidationRule(dxValidationProvider, nameValidationRule);

        // Each page keeps its LanguageCode as Id; UpdateLevel and SetItemsVisibility cast every
        // page back to this exact type, so no other page type may be added to this tab control.
        ContentTabPage<LanguageCode, CompPointsLevelLocalizedNameControl> xtraTabPage =
          new ContentTabPage<LanguageCode, CompPointsLevelLocalizedNameControl>(languageCode, localizationControl)
          {
            Text = (string)languageCode
          };

        localizationControl.NameChanged = xtraTabPage.OnContentChanged;
        localizationTabControl.TabPages.Add(xtraTabPage);

        if (languageCode.Equals(bean.DefaultLanguageCode))
        {
          localizationTabControl.SelectedTabPage = xtraTabPage;
        }
      }
    }

    /// <summary>
    /// Copies the editors back into the given level. It must run before focus leaves that level,
    /// because the editors are then refilled from the next one.
    /// </summary>
    private void UpdateLevel(CompPointsLevel level)
    {
      // Builds one entry per language page, so the level ends up with a name for every language,
      // including languages left blank, whose names may be null.
      List<CompPointsLevelName> levelNameList = localizationTabControl.TabPages.Cast<ContentTabPage
        <LanguageCode, CompPointsLevelLocalizedNameControl>>().ToList().Select(tabPage =>
          new CompPointsLevelName(tabPage.Id, tabPage.Content.LevelName)
          {
            Description = tabPage.Content.Description
          }).ToList();

      level.SetLevelNames(levelNameList);
      // The helpers hold the picture loaded by InitImage for this level, plus any later add or
      // delete.
      level.IconItem = iconHelper.GetItem();
      level.ImageItem = imageHelper.GetItem();

      BLCompPointsLevelBenefits benefits = level.Benefits;
      // Example: with the box checked and 1.5 entered, 1.5 is stored; with the box cleared, null
      // is stored whatever the spin editor shows.
      benefits.CompPointsMultiplier = earnedCompPointsCheckEdit.Checked
        ? (double?)Multiplier
        : null;

      BLCompPointsLevelExpirations expirations = level.Expirations;

      // An Era obtain period has no end, so the expiration type is forced to Never whatever the
      // expiration combo shows.
      expirations.Type = PeriodType == DatePeriod.Era
        ? bean.LevelExpirationTypes.Never
        : ExpirationType;

      // Default levels keep only names, images, multiplier and expiration type. Manual levels also
      // keep the expiration period but skip the point requirements and the bonus settings.
      if (level.IsDefault)
      {
        return;
      }

      // The period and count are written whichever expiration type is chosen, so they keep
      // whatever the editors show.
      expirations.Period = ExpirationPeriodType;
      expirations.PeriodsNumber = ExpirationPeriod;

      if (level.Manual)
      {
        return;
      }

      BLCompPointsLevelRequirements requirements = level.Requirements;

      // These values are compared before the assignments below overwrite them, so the label
      // reflects the form values against what the level held until now. The label is only ever
      // switched on here, never off.
      if (requirements.ObtainCompPoints.Value != ObtainCompPoints
        || requirements.MaintainCompPoints.Value != MaintainCompPoints
        || !requirements.Period.Equals(PeriodType))
      {
        recalculatedLabelControl.Visible = true;
      }

      // Only the amount changes; the wallet of the stored amount is kept.
      requirements.ObtainCompPoints = new Money(ObtainCompPoints, requirements.ObtainCompPoints.Wallet);

      // When the player cannot extend, or the period is Era, the maintain threshold is stored as
      // zero. The focus handler reads a zero back as an unchecked "can extend" box.
      requirements.MaintainCompPoints = playerCanExtendCheckEdit.Checked && PeriodType != DatePeriod.Era
        ? new Money(MaintainCompPoints, requirements.MaintainCompPoints.Wallet)
        : Money.ZERO;

      requirements.Period = PeriodType;
      // Runs while the control still holds the leaving level's settings, because FocusedRowChanged
      // reloads it only afterwards.
      bonusSettingsControl.Save();
    }

    /// <summary>
    /// Uses the form's default language when this level has a non-empty name in it. Otherwise it
    /// takes the first language with a non-empty name. First throws InvalidOperationException if
    /// every name is empty, and ToDictionary throws if a language appears twice.
    /// </summary>
    private LanguageCode GetSelectedLevelDefaultLanguageCode(CompPointsLevel level)
    {
      Dictionary<LanguageCode, string> nameDictionary = level.CompPointsLevelNames
        .ToDictionary(name => name.LanguageCode, name => name.Name);

      // Example: with English as the default language, an empty English name and the German name
      // Gold, this returns the German code.
      return nameDictionary.Keys.Contains(bean.DefaultLanguageCode) && !string.IsNullOrEmpty(nameDictionary[bean.DefaultLanguageCode])
        ? bean.DefaultLanguageCode
        : nameDictionary.First(name => !string.IsNullOrEmpty(name.Value)).Key;
    }

    /// <summary>
    /// Era is shown without "one", since it is not a single countable span.
    /// </summary>
    private void PlayerVIPLevelsForm_Load(object sender, EventArgs e)
    {
      // Example: a period named Month is listed as one month, while Era is listed only as its
      // lowercased name.
      ComboHelper.AddComboDictionaryItems(bean.PeriodNames.ToDictionary(period => period.Key, period =>
        period.Key == DatePeriod.Era
          ? period.Value.ToLower()
          : ("one " + period.Value.ToLower())), periodsComboBoxEdit);

      // Era is left out of the expiration list because expiration is counted in whole periods.
      ComboHelper.AddComboDictionaryItems(
        bean.PeriodNames.Where(period => period.Key != DatePeriod.Era)
          .ToDictionary(period => period.Key, period => period.Value.ToLower()),
        expirationPeriodComboBoxEdit);

      // The amount editors use SimpleCurrencyMask, while the multiplier's Currency mask is set in
      // the constructor.
      DevExpressControlHelper.SetTextEditMask(obtainCompPointsTextEdit, LocalValidityMasks.SimpleCurrencyMask);
      DevExpressControlHelper.SetTextEditMask(maintainCompPointsTextEdit, LocalValidityMasks.SimpleCurrencyMask);
    }

    /// <summary>
    /// Writes the edits of the level being left back into it. Setting Allow to false keeps focus on
    /// that row while a validation rule fails, so invalid values are never copied into it.
    /// </summary>
    private void gridView_BeforeLeaveRow(object sender, RowAllowEventArgs e)
    {
      // e.RowHandle is the row being left, not the row focus is moving to.
      CompPointsLevel level = (CompPointsLevel) gridView.GetRow(e.RowHandle);

      // The maintain check only sets a warning on dxErrorProvider, not on dxValidationProvider, so
      // the Validate call below does not count it and it never blocks leaving the row.
      if (!level.IsDefault && !level.Manual)
      {
        ValidateMaintainCompPoints();
      }

      if (!dxValidationProvider.Validate())
      {
        e.Allow = false;
        return;
      }

      UpdateLevel(level);
    }

    private void ValidateMaintainCompPoints()
    {
      // Example: obtain 500 with maintain 600 raises the warning; maintain 500 clears it, because
      // equal amounts pass.
      if (MaintainCompPoints > ObtainCompPoints)
      {
        dxErrorProvider.SetError(maintainCompPointsTextEdit,
          Resources.MAINTAIN_LEVEL_COMP_POINTS_WARNING, ErrorType.Warning);
      }
      else
      {
        // Passing null removes any earlier error or warning on the editor.
        dxErrorProvider.SetError(maintainCompPointsTextEdit, null);
      }
    }

    /// <summary>
    /// Fills the editors from the newly focused level. Obtain and maintain values are loaded only
    /// for regular levels.
    /// </summary>
    private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
      // BeforeLeaveRow has already written the previous level back, so overwriting the editors
      // here loses nothing.
      currentLevel = (CompPointsLevel) gridView.GetRow(e.FocusedRowHandle);
      bool isRegular = currentLevel.IsRegular;
      // The layout is set before the period is refilled; for a regular level whose period differs,
      // setting PeriodType below raises periodsComboBoxEdit_SelectedIndexChanged, which redoes the
      // expiration layout with the new period.
      SetItemsVisibility(isRegular);
      // Manual levels have no obtain period, so the after-obtain text is hidden for them.
      afterObtainLabelControl.Visible = !currentLevel.Manual;

      if (isRegular)
      {
        BLCompPointsLevelRequirements requirements = currentLevel.Requirements;
        PeriodType = requirements.Period;
        // currentLevel is already the new level, so the EditValueChanged check this assignment
        // triggers compares against the right neighbour.
        ObtainCompPoints = requirements.ObtainCompPoints.Value;
        MaintainCompPoints = requirements.MaintainCompPoints.Value;
        playerCanExtendCheckEdit.Checked = requirements.MaintainCompPoints.Value > decimal.Zero;
      }

      BLCompPointsLevelExpirations expirations = currentLevel.Expirations;

      // When a level has no expirations, the expiration editors keep the previous level's values.
      if (expirations != null)
      {
        ExpirationPeriodType = expirations.Period;
        // Stored counts of zero or less are shown as 1, which matches the spin editor's minimum.
        ExpirationPeriod = expirations.PeriodsNumber > 0
          ? expirations.PeriodsNumber
          : 1;

        // The expiration type list is rebuilt for every level because manual levels do not offer
        // "after obtain period".
        ComboHelper.AddComboDictionaryItems(PrepareExpirationTypesDictionary(),
          expirations.Type, expireTypeComboBoxEdit);
      }

      double? multiplier = currentLevel.Benefits.CompPointsMultiplier;
      // A null multiplier means the bonus is off: the checkbox is cleared and the spin editor
      // shows 0.
      Multiplier = multiplier ?? 0;
      earnedCompPointsCheckEdit.Checked = multiplier != null;

      if (isRegular)
      {
        ValidateMaintainCompPoints();
      }

      UpdateBonusControl();
      // Rebuilt for every level, because for manual levels the text depends on the level as well
      // as on the bean's rule.
      maintainRequirementsLabelControl.ToolTip = GetExpirationToolTip();
    }

    /// <summary>
    /// BeginUpdate and EndUpdate batch the many visibility changes into a single relayout.
    /// </summary>
    private void SetItemsVisibility(bool regular)
    {
      layoutControl.BeginUpdate();

      // Only non-regular levels show this label, and a non-regular level that is not default is a
      // manual one.
      levelTypeLabelControl.Text = currentLevel.IsDefault
        ? "Default level"
        : "Manual level";

      // Regular levels show obtain requirements, earn CP, reward and bonus. Default levels show
      // the automatic-assignment lines, both separators and the never-expire line. Non-default
      // levels show the ways-to-obtain header, the admin and bonus lines, and benefits.
      levelTypeLabelLayoutControlItem.Visibility = !regular
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;

      obtainRequirementsLayoutControlItem.Visibility = regular
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;

      playersCanObtainLayoutControlItem.Visibility = !currentLevel.IsDefault
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;

      assignedByLayoutControlItem.Visibility = !currentLevel.IsDefault
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;

      automaticallyByLayoutControlItem.Visibility = currentLevel.IsDefault
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;

      ifPlayerDoesntFulfillLayoutControlItem.Visibility = currentLevel.IsDefault
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;

      issuedByBonusLayoutControlItem.Visibility = !currentLevel.IsDefault
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;

      earnCPLayoutControlItem.Visibility = regular
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;

      UpdateExpirationVisibility();

      separatorBeforeExpireLayoutControlItem.Visibility = currentLevel.IsDefault
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;

      separatorAfterExpireLayoutControlItem.Visibility = currentLevel.IsDefault
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;

      levelWillNeverLayoutControlItem.Visibility = currentLevel.IsDefault
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;

      // Reads the level's stored expiration type, not the combo, which the focus handler refills
      // only afterwards.
      bool isSpecificDate = currentLevel.Expirations.Type.Equals(bean.LevelExpirationTypes.InSpecificDate);
      UpdateSpecificDateVisibility(isSpecificDate);

      benefitsLayoutControlItem.Visibility = !currentLevel.IsDefault
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;

      rewardPlayerLayoutControlItem.Visibility = regular
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;

      bonusLayoutControlItem.Visibility = regular
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;

      LanguageCode selectedLevelDefaultLanguageCode = GetSelectedLevelDefaultLanguageCode(currentLevel);

      foreach (ContentTabPage<LanguageCode, CompPointsLevelLocalizedNameControl> tabPage
        in localizationTabControl.TabPages.Cast<ContentTabPage
          <LanguageCode, CompPointsLevelLocalizedNameControl>>())
      {
        // The selected page follows the level's own default language, which differs from
        // bean.DefaultLanguageCode when the level's name in that language is empty.
        if (bean.DefaultLanguageCode != null && tabPage.Id.Equals(selectedLevelDefaultLanguageCode))
        {
          localizationTabControl.SelectedTabPage = tabPage;
        }

        // A language the level has no entry for gets a null name and description, clearing
        // whatever the previous level left on that page.
        tabPage.Content.LevelName = currentLevel.CompPointsLevelNames
          .FirstOrDefault(level => level.LanguageCode.Equals(tabPage.Id))?.Name;
        tabPage.Content.Description = currentLevel.CompPointsLevelNames
          .FirstOrDefault(level => level.LanguageCode.Equals(tabPage.Id))?.Description;
      }

      iconHelper.InitImage(currentLevel.IconItem);
      imageHelper.InitImage(currentLevel.ImageItem);

      // When the feature is off, the statistics item stays hidden, as set in the constructor.
      if (bean.LevelBenefitDetailsEnabled)
      {
        // Passing regular as false hides the button for default and manual levels.
        DevExpressControlHelper.ShowLayoutItem(levelBenefitDetailsControlItem, regular);
      }

      layoutControl.EndUpdate();
    }

    /// <summary>
    /// Expiration settings are shown for manual levels always, for regular levels unless the period
    /// is Era, and never for the default level.
    /// </summary>
    private void UpdateExpirationVisibility()
    {
      // Example: a regular level with an Era period hides both items; choosing a non-Era period in
      // the combo shows them again through periodsComboBoxEdit_SelectedIndexChanged.
      LayoutVisibility visibility = currentLevel.Manual || (currentLevel.IsRegular && PeriodType != DatePeriod.Era)
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;

      expirationRequirementsLayoutControlItem.Visibility = visibility;
      levelWillExpierLayoutControlItem.Visibility = visibility;
    }

    private void UpdateSpecificDateVisibility(bool isSpecificDate)
    {
      bool isEra = PeriodType == DatePeriod.Era;
      bool isRegular = currentLevel.IsRegular;

      // The in/after period editor needs a specific-date type, a non-Era period and a non-default
      // level. The extend-by-earning rows also need a regular level, so a manual level sees only
      // the period editor.
      inAfterLayoutControlItem.Visibility = isSpecificDate && !isEra && !currentLevel.IsDefault
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;

      playerCanExtendLayoutControlItem.Visibility = isSpecificDate && !isEra && isRegular
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;

      byEarningLayoutControlItem.Visibility = isSpecificDate && !isEra && isRegular
        ? LayoutVisibility.Always
        : LayoutVisibility.Never;
    }

    /// <summary>
    /// The combo is sorted, so items appear in alphabetical order of their text rather than in the
    /// order they are added here.
    /// </summary>
    private Dictionary<BLBaseGUID, string> PrepareExpirationTypesDictionary()
    {
      Dictionary<BLBaseGUID, string> keyValuePair = new Dictionary<BLBaseGUID, string>()
      {
        {bean.LevelExpirationTypes.Never, "never"}
      };

      // Manual levels have no obtain period, so "after obtain period" is not offered for them.
      if (!currentLevel.Manual)
      {
        // Example: a manual level gets two entries, never and in specified period; every other
        // level gets three.
        keyValuePair.Add(bean.LevelExpirationTypes.AfterObtainPeriod, "after obtain period");
      }

      keyValuePair.Add(bean.LevelExpirationTypes.InSpecificDate, "in specified period");

      return keyValuePair;
    }

    /// <summary>
    /// A ToDefaultLevel rule takes precedence even for manual levels. Manual levels otherwise
    /// always get the nearest obtained level.
    /// </summary>
    private string GetExpirationToolTip()
    {
      if (bean.DowngradeLevelRule == DowngradeLevelRule.ToDefaultLevel)
      {
        return "In case of expiration, player will be assigned default level";
      }

      if (bean.DowngradeLevelRule == DowngradeLevelRule.ToObtainedLevel || currentLevel.Manual)
      {
        return "In case of expiration, player will be assigned nearest obtained level";
      }

      // Reached for regular and default levels when the rule is neither of the two checked above.
      return "In case of expiration, player will be assigned previous level";
    }

    /// <summary>
    /// Only the focused level is written back here; the other levels were written back when focus
    /// left them. The checks across levels therefore run after UpdateLevel, on the complete list.
    /// </summary>
    private void saveButton_Click(object sender, EventArgs e)
    {
      // Saving is ignored while the icon or image is still loading, so a half-loaded one is never
      // stored.
      if (iconHelper.ImageIsLoading || imageHelper.ImageIsLoading)
      {
        return;
      }

      // The focused row is the level whose values the editors hold.
      CompPointsLevel level = (CompPointsLevel)gridView.GetFocusedRow();

      if (!level.IsDefault && !level.Manual)
      {
        ValidateMaintainCompPoints();
      }

      // Same gate as leaving a row: a failing rule stops the save before anything is written into
      // the level.
      if (!dxValidationProvider.Validate())
      {
        return;
      }

      UpdateLevel(level);

      // Earn-amount messages come first; name messages are checked and shown only when there are
      // no earn-amount messages.
      List<string> errorMessages = IsValidLevelEarnComPoints().ToList();

      if (errorMessages.Any())
      {
        MessageHelper.ShowErrorMessage(string.Join("\n", errorMessages));
        return;
      }

      errorMessages = IsValidLevelNames().ToList();

      if (errorMessages.Any())
      {
        MessageHelper.ShowErrorMessage(string.Join("\n", errorMessages));
        return;
      }

      // Saving stays disabled until the bean reports back through UpdateGUIAfterSaving. That
      // handler closes the form on success and enables the button again on failure.
      EnableSaving(false);
      // If the bean has no Save delegate, nothing is sent and Save stays disabled.
      bean.Save?.Invoke();
    }

    /// <summary>
    /// Each level is counted by its display name in its own default language, using case-sensitive
    /// string equality. For example, "Gold", "Gold", "Silver" gives 2 distinct names for 3 levels,
    /// which produces one error.
    /// </summary>
    private IEnumerable<string> IsValidLevelNames()
    {
      // The First lookup finds a match whenever GetSelectedLevelDefaultLanguageCode returns,
      // because that code is either the default language found among the level's names or a key
      // taken from them.
      int levelNamesCount = bean.Levels.Select(level => level.CompPointsLevelNames
          .First(name => name.LanguageCode.Equals(GetSelectedLevelDefaultLanguageCode(level))).Name)
        .ToList().Distinct().Count();

      if (bean.Levels.Count != levelNamesCount)
      {
        yield return "Levels has duplicate names";
      }
    }

    /// <summary>
    /// Compares each level only with the one directly before it in bean.Levels. A pair is skipped
    /// when either level is default or manual, so a regular level that follows a manual one is not
    /// compared at all. Equal amounts pass; for example, 500 followed by 300 yields one message
    /// naming the second level.
    /// </summary>
    private IEnumerable<string> IsValidLevelEarnComPoints()
    {
      // Pairs follow the order of bean.Levels, not the grid's display order.
      List<CompPointsLevel> levels = bean.Levels.ToList();

      for (int index = 1; index < levels.Count; index++)
      {
        CompPointsLevel level = levels[index];

        if (level.IsDefault || level.Manual)
        {
          continue;
        }

        int prevIndex = index - 1;
        CompPointsLevel previousLevel = levels[prevIndex];

        if (previousLevel.IsDefault || previousLevel.Manual)
        {
          continue;
        }

        Money currentLevelEarn = level.Requirements.ObtainCompPoints;
        Money previousLevelEarn = previousLevel.Requirements.ObtainCompPoints;

        // Uses Money's comparison, so an equal amount is not reported.
        if (currentLevelEarn < previousLevelEarn)
        {
          string messageTemplate = "{0} level earn CP amount must be equal or greater than {1} (earn CP amount of previous level)";
          string currentLevelName = level.CompPointsLevelNames.First(caption => caption.LanguageCode.Equals(GetSelectedLevelDefaultLanguageCode(level))).Name;
          string message = string.Format(messageTemplate, currentLevelName, previousLevelEarn);
          yield return message;
        }
      }
    }

    /// <summary>
    /// Live check while the obtain amount is typed. Priority is used as the index into bean.Levels,
    /// so it relies on that list being ordered by Priority, and it compares the typed value with
    /// the value stored on the previous level.
    /// </summary>
    private void ValidateCurrentLevelEarnComPoint()
    {
      int currentLevelIndex = currentLevel.Priority;
      int previousLevelIndex = currentLevelIndex - 1;
      List<CompPointsLevel> levels = bean.Levels.ToList();
      // Whether the check applies is decided by the stored levels at these indexes, not by
      // currentLevel itself.
      CompPointsLevel currentNewLevel = levels[currentLevelIndex];

      if (currentNewLevel.IsDefault || currentNewLevel.Manual)
      {
        dxErrorProvider.SetError(obtainCompPointsTextEdit, null);
        return;
      }

      CompPointsLevel prevNewLevel = levels[previousLevelIndex];

      if (prevNewLevel.IsDefault || prevNewLevel.Manual)
      {
        dxErrorProvider.SetError(obtainCompPointsTextEdit, null);
        return;
      }

      decimal currentLevelObtainCompPoints = ObtainCompPoints;
      decimal prevLevelObtainCompPoints = prevNewLevel.Requirements.ObtainCompPoints.Value;

      // Example: previous level stored 500; typing 300 shows the message with 500, and typing 500
      // clears it.
      string errorMessage = currentLevelObtainCompPoints < prevLevelObtainCompPoints
        ? $"Earn CP amount must be equal or greater than {prevLevelObtainCompPoints} (earn CP amount of previous level)"
        : null;

      dxErrorProvider.SetError(obtainCompPointsTextEdit, errorMessage);
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
      // Levels whose rows were left earlier were already changed in place by UpdateLevel; only the
      // focused level's pending edits are dropped.
      bean.OnCancel?.Invoke();
      Close();
    }

    /// <summary>
    /// Manual levels sort after all others, since false sorts before true. Within each group the
    /// order is by Priority.
    /// </summary>
    private void gridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
    {
      if (e.Column != numberGridColumn)
      {
        return;
      }
      
      CompPointsLevel level1 = (CompPointsLevel)e.RowObject1;
      CompPointsLevel level2 = (CompPointsLevel)e.RowObject2;
      // Example: a manual level with priority 1 against a regular level with priority 3 gives true
      // against false, so the regular level sorts first.
      int result = level1.Manual.CompareTo(level2.Manual);
      e.Result = result != 0 ? result : level1.Priority.CompareTo(level2.Priority);
      // Handled makes the grid use this result instead of its own comparison.
      e.Handled = true;
    }

    /// <summary>
    /// Manual levels have no meaningful rank, so their priority cell is drawn empty.
    /// </summary>
    private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
      if (e.Column != numberGridColumn)
      {
        return;
      }

      CompPointsLevel level = (CompPointsLevel) gridView.GetRow(e.RowHandle);

      if (level.Manual)
      {
        e.DisplayText = string.Empty;
        e.Handled = true;
      }
    }

    /// <summary>
    /// The sort glyph is removed from the priority header because that column's sort is fixed and
    /// cannot be changed by the user.
    /// </summary>
    private void gridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
    {
      if (e.Column != numberGridColumn)
      {
        return;
      }
      
      // The loop stops right after Remove, so it never continues enumerating the changed
      // collection.
      foreach (DrawElementInfo drawElementInfo in e.Info.InnerElements)
      {
        if (drawElementInfo.ElementInfo is SortedShapeObjectInfoArgs)
        {
          e.Info.InnerElements.Remove(drawElementInfo);
          // Bounds are recalculated so the remaining header elements are laid out without the
          // glyph.
          e.Painter.CalcObjectBounds(e.Info);
          break;
        }
      }
    }

    /// <summary>
    /// The label text is updated even before a level is focused. The visibility updates need
    /// currentLevel, so they are skipped until a level is focused.
    /// </summary>
    private void periodsComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
    {
      // SelectedIndex maps back through bean.PeriodNames, which works because this combo is
      // unsorted and was filled in PeriodNames order by the Load handler.
      string periodName = bean.PeriodNames.ElementAt(periodsComboBoxEdit.SelectedIndex).Value.ToLower();
      obtainPeriodLabelControl.Text = $"CP during every next {periodName} till level expired";

      if (currentLevel == null)
      {
        return;
      }

      UpdateExpirationVisibility();
      // Uses the expiration type picked in the combo, not the stored one, so the layout matches
      // the current choice.
      bool isSpecificDate = bean.LevelExpirationTypes.InSpecificDate.Equals(ExpirationType);
      UpdateSpecificDateVisibility(isSpecificDate);
    }

    private void earnedCompPointsCheckEdit_CheckedChanged(object sender, EventArgs e)
    {
      // UpdateLevel ignores the spin value while the box is cleared.
      multiplierSpinEdit.Enabled = earnedCompPointsCheckEdit.Checked;
    }

    private void obtainCompPointsTextEdit_EditValueChanged(object sender, EventArgs e)
    {
      ValidateCurrentLevelEarnComPoint();
    }

    private void helpHyperlinkLabelControl_Click(object sender, EventArgs e)
    {
      WebDocPages.DOCS_URL_VIP_MANAGE_CP_LEVELS.Open(bean.WebDocPageUrl);
    }

    private void expireTypeComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
    {
      bool isSpecificDate = bean.LevelExpirationTypes.InSpecificDate.Equals(ExpirationType);
      UpdateSpecificDateVisibility(isSpecificDate);
    }

    private void playerCanExtendCheckEdit_CheckedChanged(object sender, EventArgs e)
    {
      // Disabling keeps the typed value; UpdateLevel stores zero whenever the box is cleared.
      maintainCompPointsTextEdit.Enabled = playerCanExtendCheckEdit.Checked;
    }

    private void maintainCompPointsTextEdit_Leave(object sender, EventArgs e)
    {
      // The three requirement editors all call CheckChanges when focus leaves them.
      CheckChanges();
    }

    private void obtainCompPointsTextEdit_Leave(object sender, EventArgs e)
    {
      CheckChanges();
    }

    private void periodsComboBoxEdit_Leave(object sender, EventArgs e)
    {
      CheckChanges();
    }

    /// <summary>
    /// The recalculation label turns on if any other level has changed, or if the current editors
    /// differ from this level's DefaultRequirements.
    /// </summary>
    private void CheckChanges()
    {
      // Example: DefaultRequirements has obtain 500 and the editor shows 600, so the label
      // appears; going back to 500 hides it unless another level reports IsChanged.
      bool isObtainCompPointsChanged = ObtainCompPoints != currentLevel.DefaultRequirements.ObtainCompPoints.Value;
      bool isPeriodChanged = !PeriodType.Equals(currentLevel.DefaultRequirements.Period);
      bool isMaintainCompPointsChanged = MaintainCompPoints != currentLevel.DefaultRequirements.MaintainCompPoints.Value;

      // The current level is left out because its pending edits are compared directly above.
      bool isLevelChanged = bean.Levels.Where(level => !level.Id.Equals(currentLevel.Id))
        .Any(level => level.IsChanged());

      recalculatedLabelControl.Visible = isLevelChanged || isObtainCompPointsChanged || isPeriodChanged || isMaintainCompPointsChanged;
    }

    private void addIconFromDiskButton_Click(object sender, EventArgs e)
    {
      iconHelper.AddImageFromDisk();
    }

    private void addIconFromUrlButton_Click(object sender, EventArgs e)
    {
      iconHelper.AddImageFromUrl(this);
    }

    private void deleteIconButton_Click(object sender, EventArgs e)
    {
      iconHelper.DeleteImage();
    }

    private void addImageFromDiskButton_Click(object sender, EventArgs e)
    {
      imageHelper.AddImageFromDisk();
    }

    private void addImageFromUrlButton_Click(object sender, EventArgs e)
    {
      imageHelper.AddImageFromUrl(this);
    }

    private void deleteImageButton_Click(object sender, EventArgs e)
    {
      imageHelper.DeleteImage();
    }

    /// <summary>
    /// The name column is unbound; its text is the level's name in that level's default language.
    /// </summary>
    private void gridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
    {
      // The type pattern also skips any row that is not a CompPointsLevel.
      if (e.Column != nameGridColumn || !(e.Row is CompPointsLevel level))
      {
        return;
      }

      e.Value = GetDefaultLevelName(level);
    }

    private string GetDefaultLevelName(CompPointsLevel level)
    {
      // Same lookup as IsValidLevelNames, so the grid shows the very name that check compares.
      return level.CompPointsLevelNames.First(caption => caption.LanguageCode.Equals(GetSelectedLevelDefaultLanguageCode(level))).Name;
    }

    private void levelBenefitDetailsSimpleButton_Click(object sender, EventArgs e)
    {
      // If the delegate is null, nothing opens.
      bean.OpenLevelBenefitDetails?.Invoke(GetDefaultLevelName(currentLevel), currentLevel.Id);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: every layout item except the statistics button item starts hidden, and the
    /// code shows items for each level kind.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.levelsListGroupControl = new DevExpress.XtraEditors.GroupControl();
      this.gridControl = new DevExpress.XtraGrid.GridControl();
      this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.numberGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
      this.saveButton = new DevExpress.XtraEditors.SimpleButton();
      this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
      this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
      this.recalculatedLabelControl = new DevExpress.XtraEditors.LabelControl();
      this.levelTypeLabelControl = new DevExpress.XtraEditors.LabelControl();
      this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
      this.levelBenefitDetailsSimpleButton = new DevExpress.XtraEditors.SimpleButton();
      this.expirationPeriodFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.expirationPeriodSpinEdit = new DevExpress.XtraEditors.SpinEdit();
      this.expirationPeriodComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
      this.afterObtainLabelControl = new DevExpress.XtraEditors.LabelControl();
      this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
      this.rewardPlayerLable = new DevExpress.XtraEditors.LabelControl();
      this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
      this.playerCanExtendCheckEdit = new DevExpress.XtraEditors.CheckEdit();
      this.maintainCompPointsTextEdit = new DevExpress.XtraEditors.TextEdit();
      this.obtainPeriodLabelControl = new DevExpress.XtraEditors.LabelControl();
      this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
      this.benefitsLabelControl = new DevExpress.XtraEditors.LabelControl();
      this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
      this.neverExprieLabelControl = new DevExpress.XtraEditors.LabelControl();
      this.expirationRequirementsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.maintainRequirementsLabelControl = new DevExpress.XtraEditors.LabelControl();
      this.issuedByFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.obtainByBonusLabelControl = new DevExpress.XtraEditors.LabelControl();
      this.ifPlayerDoesntFulfillFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.obtainByConditionLabelControl = new DevExpress.XtraEditors.LabelControl();
      this.automaticallyByFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.obtainBySystemLabelControl = new DevExpress.XtraEditors.LabelControl();
      this.assignedByFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.obtainByAdminLabelControl = new DevExpress.XtraEditors.LabelControl();
      this.playersCanObtainFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.obtainLabelControl = new DevExpress.XtraEditors.LabelControl();
      this.obtainRequirementsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.obtainRequirementsLabelControl = new DevExpress.XtraEditors.LabelControl();
      this.levelTypeLabelFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.multiplierSeparatorPanelControl = new DevExpress.XtraEditors.PanelControl();
      this.bonusSettingsControl = new Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common.BonusSettingsControl();
      this.earnedCPWillFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.earnedCompPointsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
      this.multiplierSpinEdit = new DevExpress.XtraEditors.SpinEdit();
      this.expireSeparatorPanelControl = new DevExpress.XtraEditors.PanelControl();
      this.maintainCompPointsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.expireTypeFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.levelExpierLabelControl = new DevExpress.XtraEditors.LabelControl();
      this.expireTypeComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
      this.obtainCompPointsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.obtainCompPointsTextEdit = new DevExpress.XtraEditors.TextEdit();
      this.compPointsLabelControl = new DevExpress.XtraEditors.LabelControl();
      this.periodsComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
      this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
      this.earnCPLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.levelWillExpierLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.byEarningLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.earnedCPWillBeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.bonusLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.levelTypeLabelLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.obtainRequirementsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.playersCanObtainLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.assignedByLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.automaticallyByLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.ifPlayerDoesntFulfillLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.issuedByBonusLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.expirationRequirementsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.levelWillNeverLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.benefitsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.playerCanExtendLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.rewardPlayerLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.separatorBeforeExpireLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.separatorAfterExpireLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.inAfterLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.levelBenefitDetailsControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.levelDetailsGroupControl = new DevExpress.XtraEditors.GroupControl();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.addImageFromDiskButton = new DevExpress.XtraEditors.SimpleButton();
      this.imageEdit = new DevExpress.XtraEditors.PictureEdit();
      this.addImageFromUrlButton = new DevExpress.XtraEditors.SimpleButton();
      this.deleteImageButton = new DevExpress.XtraEditors.SimpleButton();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.panelControl = new DevExpress.XtraEditors.PanelControl();
      this.localizationTabControl = new DevExpress.XtraTab.XtraTabControl();
      this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
      this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
      this.addIconFromDiskButton = new DevExpress.XtraEditors.SimpleButton();
      this.iconEdit = new DevExpress.XtraEditors.PictureEdit();
      this.addIconFromUrlButton = new DevExpress.XtraEditors.SimpleButton();
      this.deleteIconButton = new DevExpress.XtraEditors.SimpleButton();
      this.helpHyperlinkLabelControl = new DevExpress.XtraEditors.HyperlinkLabelControl();
      this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.levelsListGroupControl)).BeginInit();
      this.levelsListGroupControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
      this.layoutControl.SuspendLayout();
      this.expirationPeriodFlowLayoutPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.expirationPeriodSpinEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.expirationPeriodComboBoxEdit.Properties)).BeginInit();
      this.flowLayoutPanel5.SuspendLayout();
      this.flowLayoutPanel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.playerCanExtendCheckEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.maintainCompPointsTextEdit.Properties)).BeginInit();
      this.flowLayoutPanel3.SuspendLayout();
      this.flowLayoutPanel2.SuspendLayout();
      this.expirationRequirementsFlowLayoutPanel.SuspendLayout();
      this.issuedByFlowLayoutPanel.SuspendLayout();
      this.ifPlayerDoesntFulfillFlowLayoutPanel.SuspendLayout();
      this.automaticallyByFlowLayoutPanel.SuspendLayout();
      this.assignedByFlowLayoutPanel.SuspendLayout();
      this.playersCanObtainFlowLayoutPanel.SuspendLayout();
      this.obtainRequirementsFlowLayoutPanel.SuspendLayout();
      this.levelTypeLabelFlowLayoutPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.multiplierSeparatorPanelControl)).BeginInit();
      this.earnedCPWillFlowLayoutPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.earnedCompPointsCheckEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.multiplierSpinEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.expireSeparatorPanelControl)).BeginInit();
      this.expireTypeFlowLayoutPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.expireTypeComboBoxEdit.Properties)).BeginInit();
      this.obtainCompPointsFlowLayoutPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.obtainCompPointsTextEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.periodsComboBoxEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.earnCPLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.levelWillExpierLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.byEarningLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.earnedCPWillBeLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bonusLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.levelTypeLabelLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.obtainRequirementsLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.playersCanObtainLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.assignedByLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.automaticallyByLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ifPlayerDoesntFulfillLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.issuedByBonusLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.expirationRequirementsLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.levelWillNeverLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.benefitsLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.playerCanExtendLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rewardPlayerLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.separatorBeforeExpireLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.separatorAfterExpireLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.inAfterLayoutControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.levelBenefitDetailsControlItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.levelDetailsGroupControl)).BeginInit();
      this.levelDetailsGroupControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
      this.panelControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.localizationTabControl)).BeginInit();
      this.localizationTabControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.iconEdit.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // levelsListGroupControl
      // 
      this.levelsListGroupControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)));
      this.levelsListGroupControl.Controls.Add(this.gridControl);
      this.levelsListGroupControl.Location = new System.Drawing.Point(8, 8);
      this.levelsListGroupControl.Name = "levelsListGroupControl";
      this.levelsListGroupControl.Size = new System.Drawing.Size(146, 513);
      this.levelsListGroupControl.TabIndex = 0;
      this.levelsListGroupControl.Text = "Levels list";
      // 
      // gridControl
      // 
      this.gridControl.Cursor = System.Windows.Forms.Cursors.Default;
      this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridControl.Location = new System.Drawing.Point(2, 20);
      this.gridControl.MainView = this.gridView;
      this.gridControl.Name = "gridControl";
      this.gridControl.Size = new System.Drawing.Size(142, 491);
      this.gridControl.TabIndex = 0;
      this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
      // 
      // gridView
      // 
      this.gridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(220)))), ((int)(((byte)(227)))));
      this.gridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
      this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
      this.gridView.Appearance.FocusedRow.Options.UseForeColor = true;
      this.gridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(220)))), ((int)(((byte)(227)))));
      this.gridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
      this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
      this.gridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
      this.gridView.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(238)))), ((int)(((byte)(241)))));
      this.gridView.Appearance.Row.ForeColor = System.Drawing.Color.Black;
      this.gridView.Appearance.Row.Options.UseBackColor = true;
      this.gridView.Appearance.Row.Options.UseForeColor = true;
      this.gridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(220)))), ((int)(((byte)(227)))));
      this.gridView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
      this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
      this.gridView.Appearance.SelectedRow.Options.UseForeColor = true;
      this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.numberGridColumn,
            this.nameGridColumn});
      this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.gridView.GridControl = this.gridControl;
      this.gridView.Name = "gridView";
      this.gridView.OptionsBehavior.Editable = false;
      this.gridView.OptionsFilter.AllowColumnMRUFilterList = false;
      this.gridView.OptionsFilter.AllowFilterEditor = false;
      this.gridView.OptionsFilter.AllowMRUFilterList = false;
      this.gridView.OptionsMenu.EnableColumnMenu = false;
      this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      this.gridView.OptionsView.ShowGroupPanel = false;
      this.gridView.OptionsView.ShowIndicator = false;
      this.gridView.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
      this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
      this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.numberGridColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
      this.gridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.gridView_CustomDrawColumnHeader);
      this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
      this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
      this.gridView.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridView_BeforeLeaveRow);
      this.gridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridView_CustomColumnSort);
      this.gridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridView_CustomUnboundColumnData);
      // 
      // numberGridColumn
      // 
      this.numberGridColumn.Caption = "Priority";
      this.numberGridColumn.Name = "numberGridColumn";
      this.numberGridColumn.OptionsColumn.AllowEdit = false;
      this.numberGridColumn.OptionsColumn.AllowSize = false;
      this.numberGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this.numberGridColumn.OptionsColumn.FixedWidth = true;
      this.numberGridColumn.OptionsColumn.ReadOnly = true;
      this.numberGridColumn.OptionsFilter.AllowAutoFilter = false;
      this.numberGridColumn.OptionsFilter.AllowFilter = false;
      this.numberGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
      this.numberGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
      this.numberGridColumn.Visible = true;
      this.numberGridColumn.VisibleIndex = 0;
      this.numberGridColumn.Width = 47;
      // 
      // nameGridColumn
      // 
      this.nameGridColumn.Caption = "Name";
      this.nameGridColumn.Name = "nameGridColumn";
      this.nameGridColumn.OptionsColumn.AllowEdit = false;
      this.nameGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this.nameGridColumn.OptionsColumn.ReadOnly = true;
      this.nameGridColumn.OptionsFilter.AllowAutoFilter = false;
      this.nameGridColumn.OptionsFilter.AllowFilter = false;
      this.nameGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
      this.nameGridColumn.Visible = true;
      this.nameGridColumn.VisibleIndex = 1;
      this.nameGridColumn.Width = 131;
      // 
      // cancelButton
      // 
      this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.cancelButton.Location = new System.Drawing.Point(610, 533);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(75, 23);
      this.cancelButton.TabIndex = 5;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      // 
      // saveButton
      // 
      this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.saveButton.Location = new System.Drawing.Point(532, 533);
      this.saveButton.Name = "saveButton";
      this.saveButton.Size = new System.Drawing.Size(75, 23);
      this.saveButton.TabIndex = 4;
      this.saveButton.Text = "Save";
      this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
      // 
      // dxValidationProvider
      // 
      this.dxValidationProvider.ValidateHiddenControls = false;
      // 
      // dxErrorProvider
      // 
      this.dxErrorProvider.ContainerControl = this;
      // 
      // recalculatedLabelControl
      // 
      this.recalculatedLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.recalculatedLabelControl.Location = new System.Drawing.Point(368, 538);
      this.recalculatedLabelControl.Name = "recalculatedLabelControl";
      this.recalculatedLabelControl.Size = new System.Drawing.Size(158, 13);
      this.recalculatedLabelControl.TabIndex = 3;
      this.recalculatedLabelControl.Text = "Players levels will be recalculated";
      this.recalculatedLabelControl.Visible = false;
      // 
      // levelTypeLabelControl
      // 
      this.levelTypeLabelControl.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
      this.levelTypeLabelControl.Appearance.Options.UseFont = true;
      this.levelTypeLabelControl.Location = new System.Drawing.Point(3, 6);
      this.levelTypeLabelControl.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
      this.levelTypeLabelControl.Name = "levelTypeLabelControl";
      this.levelTypeLabelControl.Size = new System.Drawing.Size(126, 13);
      this.levelTypeLabelControl.TabIndex = 0;
      this.levelTypeLabelControl.Text = "levelTypeLabelControl";
      // 
      // layoutControl
      // 
      this.layoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.layoutControl.Controls.Add(this.levelBenefitDetailsSimpleButton);
      this.layoutControl.Controls.Add(this.expirationPeriodFlowLayoutPanel);
      this.layoutControl.Controls.Add(this.flowLayoutPanel5);
      this.layoutControl.Controls.Add(this.flowLayoutPanel4);
      this.layoutControl.Controls.Add(this.flowLayoutPanel3);
      this.layoutControl.Controls.Add(this.flowLayoutPanel2);
      this.layoutControl.Controls.Add(this.expirationRequirementsFlowLayoutPanel);
      this.layoutControl.Controls.Add(this.issuedByFlowLayoutPanel);
      this.layoutControl.Controls.Add(this.ifPlayerDoesntFulfillFlowLayoutPanel);
      this.layoutControl.Controls.Add(this.automaticallyByFlowLayoutPanel);
      this.layoutControl.Controls.Add(this.assignedByFlowLayoutPanel);
      this.layoutControl.Controls.Add(this.playersCanObtainFlowLayoutPanel);
      this.layoutControl.Controls.Add(this.obtainRequirementsFlowLayoutPanel);
      this.layoutControl.Controls.Add(this.levelTypeLabelFlowLayoutPanel);
      this.layoutControl.Controls.Add(this.multiplierSeparatorPanelControl);
      this.layoutControl.Controls.Add(this.bonusSettingsControl);
      this.layoutControl.Controls.Add(this.earnedCPWillFlowLayoutPanel);
      this.layoutControl.Controls.Add(this.expireSeparatorPanelControl);
      this.layoutControl.Controls.Add(this.maintainCompPointsFlowLayoutPanel);
      this.layoutControl.Controls.Add(this.expireTypeFlowLayoutPanel);
      this.layoutControl.Controls.Add(this.obtainCompPointsFlowLayoutPanel);
      this.layoutControl.Location = new System.Drawing.Point(5, 138);
      this.layoutControl.Name = "layoutControl";
      this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(858, 193, 650, 603);
      this.layoutControl.Root = this.Root;
      this.layoutControl.Size = new System.Drawing.Size(525, 370);
      this.layoutControl.TabIndex = 18;
      this.layoutControl.Text = "layoutControl1";
      // 
      // levelBenefitDetailsSimpleButton
      // 
      this.levelBenefitDetailsSimpleButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.levelBenefitDetailsSimpleButton.Location = new System.Drawing.Point(411, 308);
      this.levelBenefitDetailsSimpleButton.Name = "levelBenefitDetailsSimpleButton";
      this.levelBenefitDetailsSimpleButton.Size = new System.Drawing.Size(95, 23);
      this.levelBenefitDetailsSimpleButton.StyleController = this.layoutControl;
      this.levelBenefitDetailsSimpleButton.TabIndex = 8;
      this.levelBenefitDetailsSimpleButton.Text = "Statistics";
      this.levelBenefitDetailsSimpleButton.Click += new System.EventHandler(this.levelBenefitDetailsSimpleButton_Click);
      // 
      // expirationPeriodFlowLayoutPanel
      // 
      this.expirationPeriodFlowLayoutPanel.Controls.Add(this.expirationPeriodSpinEdit);
      this.expirationPeriodFlowLayoutPanel.Controls.Add(this.expirationPeriodComboBoxEdit);
      this.expirationPeriodFlowLayoutPanel.Controls.Add(this.afterObtainLabelControl);
      this.expirationPeriodFlowLayoutPanel.Location = new System.Drawing.Point(212, 240);
      this.expirationPeriodFlowLayoutPanel.Name = "expirationPeriodFlowLayoutPanel";
      this.expirationPeriodFlowLayoutPanel.Size = new System.Drawing.Size(250, 20);
      this.expirationPeriodFlowLayoutPanel.TabIndex = 31;
      // 
      // expirationPeriodSpinEdit
      // 
      this.expirationPeriodSpinEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.expirationPeriodSpinEdit.Location = new System.Drawing.Point(0, 0);
      this.expirationPeriodSpinEdit.Margin = new System.Windows.Forms.Padding(0);
      this.expirationPeriodSpinEdit.Name = "expirationPeriodSpinEdit";
      this.expirationPeriodSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.expirationPeriodSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.expirationPeriodSpinEdit.Properties.DisplayFormat.FormatString = "f0";
      this.expirationPeriodSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.expirationPeriodSpinEdit.Properties.EditFormat.FormatString = "f0";
      this.expirationPeriodSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.expirationPeriodSpinEdit.Properties.IsFloatValue = false;
      this.expirationPeriodSpinEdit.Properties.Mask.EditMask = "f0";
      this.expirationPeriodSpinEdit.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
      this.expirationPeriodSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.expirationPeriodSpinEdit.Size = new System.Drawing.Size(53, 20);
      this.expirationPeriodSpinEdit.TabIndex = 0;
      // 
      // expirationPeriodComboBoxEdit
      // 
      this.expirationPeriodComboBoxEdit.Location = new System.Drawing.Point(58, 0);
      this.expirationPeriodComboBoxEdit.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
      this.expirationPeriodComboBoxEdit.Name = "expirationPeriodComboBoxEdit";
      this.expirationPeriodComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.expirationPeriodComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.expirationPeriodComboBoxEdit.Size = new System.Drawing.Size(67, 20);
      this.expirationPeriodComboBoxEdit.TabIndex = 1;
      // 
      // afterObtainLabelControl
      // 
      this.afterObtainLabelControl.Location = new System.Drawing.Point(130, 0);
      this.afterObtainLabelControl.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
      this.afterObtainLabelControl.Name = "afterObtainLabelControl";
      this.afterObtainLabelControl.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
      this.afterObtainLabelControl.Size = new System.Drawing.Size(116, 16);
      this.afterObtainLabelControl.TabIndex = 2;
      this.afterObtainLabelControl.Text = "after obtain period ends";
      // 
      // flowLayoutPanel5
      // 
      this.flowLayoutPanel5.Controls.Add(this.rewardPlayerLable);
      this.flowLayoutPanel5.Location = new System.Drawing.Point(0, 354);
      this.flowLayoutPanel5.Margin = new System.Windows.Forms.Padding(1);
      this.flowLayoutPanel5.Name = "flowLayoutPanel5";
      this.flowLayoutPanel5.Size = new System.Drawing.Size(508, 20);
      this.flowLayoutPanel5.TabIndex = 30;
      // 
      // rewardPlayerLable
      // 
      this.rewardPlayerLable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.rewardPlayerLable.Location = new System.Drawing.Point(3, 3);
      this.rewardPlayerLable.Name = "rewardPlayerLable";
      this.rewardPlayerLable.Size = new System.Drawing.Size(149, 13);
      this.rewardPlayerLable.TabIndex = 0;
      this.rewardPlayerLable.Text = "Reward player on level earning";
      // 
      // flowLayoutPanel4
      // 
      this.flowLayoutPanel4.Controls.Add(this.playerCanExtendCheckEdit);
      this.flowLayoutPanel4.Controls.Add(this.maintainCompPointsTextEdit);
      this.flowLayoutPanel4.Controls.Add(this.obtainPeriodLabelControl);
      this.flowLayoutPanel4.Location = new System.Drawing.Point(15, 262);
      this.flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(1);
      this.flowLayoutPanel4.Name = "flowLayoutPanel4";
      this.flowLayoutPanel4.Size = new System.Drawing.Size(493, 22);
      this.flowLayoutPanel4.TabIndex = 29;
      // 
      // playerCanExtendCheckEdit
      // 
      this.playerCanExtendCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.playerCanExtendCheckEdit.EditValue = true;
      this.playerCanExtendCheckEdit.Location = new System.Drawing.Point(2, 2);
      this.playerCanExtendCheckEdit.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
      this.playerCanExtendCheckEdit.Name = "playerCanExtendCheckEdit";
      this.playerCanExtendCheckEdit.Properties.AutoWidth = true;
      this.playerCanExtendCheckEdit.Properties.Caption = "Player can maintain level by earning";
      this.playerCanExtendCheckEdit.Size = new System.Drawing.Size(194, 19);
      this.playerCanExtendCheckEdit.TabIndex = 0;
      this.playerCanExtendCheckEdit.CheckedChanged += new System.EventHandler(this.playerCanExtendCheckEdit_CheckedChanged);
      // 
      // maintainCompPointsTextEdit
      // 
      this.maintainCompPointsTextEdit.Location = new System.Drawing.Point(196, 2);
      this.maintainCompPointsTextEdit.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
      this.maintainCompPointsTextEdit.Name = "maintainCompPointsTextEdit";
      this.maintainCompPointsTextEdit.Size = new System.Drawing.Size(72, 20);
      this.maintainCompPointsTextEdit.TabIndex = 1;
      this.maintainCompPointsTextEdit.Leave += new System.EventHandler(this.maintainCompPointsTextEdit_Leave);
      // 
      // obtainPeriodLabelControl
      // 
      this.obtainPeriodLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.obtainPeriodLabelControl.Location = new System.Drawing.Point(271, 5);
      this.obtainPeriodLabelControl.Margin = new System.Windows.Forms.Padding(3, 2, 0, 0);
      this.obtainPeriodLabelControl.Name = "obtainPeriodLabelControl";
      this.obtainPeriodLabelControl.Size = new System.Drawing.Size(218, 13);
      this.obtainPeriodLabelControl.TabIndex = 2;
      this.obtainPeriodLabelControl.Text = "CP during every next quarter till level expired";
      // 
      // flowLayoutPanel3
      // 
      this.flowLayoutPanel3.Controls.Add(this.benefitsLabelControl);
      this.flowLayoutPanel3.Location = new System.Drawing.Point(0, 306);
      this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(1);
      this.flowLayoutPanel3.Name = "flowLayoutPanel3";
      this.flowLayoutPanel3.Size = new System.Drawing.Size(409, 26);
      this.flowLayoutPanel3.TabIndex = 6;
      // 
      // benefitsLabelControl
      // 
      this.benefitsLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
      this.benefitsLabelControl.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
      this.benefitsLabelControl.Appearance.Options.UseFont = true;
      this.benefitsLabelControl.Location = new System.Drawing.Point(3, 10);
      this.benefitsLabelControl.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
      this.benefitsLabelControl.Name = "benefitsLabelControl";
      this.benefitsLabelControl.Size = new System.Drawing.Size(46, 13);
      this.benefitsLabelControl.TabIndex = 0;
      this.benefitsLabelControl.Text = "Benefits";
      // 
      // flowLayoutPanel2
      // 
      this.flowLayoutPanel2.Controls.Add(this.neverExprieLabelControl);
      this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 207);
      this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(1);
      this.flowLayoutPanel2.Name = "flowLayoutPanel2";
      this.flowLayoutPanel2.Size = new System.Drawing.Size(508, 26);
      this.flowLayoutPanel2.TabIndex = 4;
      // 
      // neverExprieLabelControl
      // 
      this.neverExprieLabelControl.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.neverExprieLabelControl.Location = new System.Drawing.Point(3, 6);
      this.neverExprieLabelControl.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
      this.neverExprieLabelControl.Name = "neverExprieLabelControl";
      this.neverExprieLabelControl.Size = new System.Drawing.Size(106, 13);
      this.neverExprieLabelControl.TabIndex = 0;
      this.neverExprieLabelControl.Text = "Level will never expire";
      // 
      // expirationRequirementsFlowLayoutPanel
      // 
      this.expirationRequirementsFlowLayoutPanel.Controls.Add(this.maintainRequirementsLabelControl);
      this.expirationRequirementsFlowLayoutPanel.Location = new System.Drawing.Point(0, 174);
      this.expirationRequirementsFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(1);
      this.expirationRequirementsFlowLayoutPanel.Name = "expirationRequirementsFlowLayoutPanel";
      this.expirationRequirementsFlowLayoutPanel.Size = new System.Drawing.Size(508, 28);
      this.expirationRequirementsFlowLayoutPanel.TabIndex = 2;
      // 
      // maintainRequirementsLabelControl
      // 
      this.maintainRequirementsLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.maintainRequirementsLabelControl.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
      this.maintainRequirementsLabelControl.Appearance.Options.UseFont = true;
      this.maintainRequirementsLabelControl.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
      this.maintainRequirementsLabelControl.ImageOptions.Image = global::Com.Torsatra.ServiceManager.Reports.Properties.Resources.info;
      this.maintainRequirementsLabelControl.Location = new System.Drawing.Point(3, 10);
      this.maintainRequirementsLabelControl.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
      this.maintainRequirementsLabelControl.Name = "maintainRequirementsLabelControl";
      this.maintainRequirementsLabelControl.Size = new System.Drawing.Size(158, 20);
      this.maintainRequirementsLabelControl.TabIndex = 0;
      this.maintainRequirementsLabelControl.Text = "Expiration requirements";
      // 
      // issuedByFlowLayoutPanel
      // 
      this.issuedByFlowLayoutPanel.Controls.Add(this.obtainByBonusLabelControl);
      this.issuedByFlowLayoutPanel.Location = new System.Drawing.Point(0, 132);
      this.issuedByFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(1);
      this.issuedByFlowLayoutPanel.Name = "issuedByFlowLayoutPanel";
      this.issuedByFlowLayoutPanel.Size = new System.Drawing.Size(508, 20);
      this.issuedByFlowLayoutPanel.TabIndex = 25;
      // 
      // obtainByBonusLabelControl
      // 
      this.obtainByBonusLabelControl.Location = new System.Drawing.Point(3, 3);
      this.obtainByBonusLabelControl.Name = "obtainByBonusLabelControl";
      this.obtainByBonusLabelControl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
      this.obtainByBonusLabelControl.Size = new System.Drawing.Size(96, 13);
      this.obtainByBonusLabelControl.TabIndex = 0;
      this.obtainByBonusLabelControl.Text = "- Issued by bonus";
      // 
      // ifPlayerDoesntFulfillFlowLayoutPanel
      // 
      this.ifPlayerDoesntFulfillFlowLayoutPanel.Controls.Add(this.obtainByConditionLabelControl);
      this.ifPlayerDoesntFulfillFlowLayoutPanel.Location = new System.Drawing.Point(0, 112);
      this.ifPlayerDoesntFulfillFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(1);
      this.ifPlayerDoesntFulfillFlowLayoutPanel.Name = "ifPlayerDoesntFulfillFlowLayoutPanel";
      this.ifPlayerDoesntFulfillFlowLayoutPanel.Size = new System.Drawing.Size(508, 20);
      this.ifPlayerDoesntFulfillFlowLayoutPanel.TabIndex = 24;
      // 
      // obtainByConditionLabelControl
      // 
      this.obtainByConditionLabelControl.Location = new System.Drawing.Point(3, 3);
      this.obtainByConditionLabelControl.Name = "obtainByConditionLabelControl";
      this.obtainByConditionLabelControl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
      this.obtainByConditionLabelControl.Size = new System.Drawing.Size(308, 13);
      this.obtainByConditionLabelControl.TabIndex = 0;
      this.obtainByConditionLabelControl.Text = "- If player doesn\'t fulfill requirements to obtain any other level";
      // 
      // automaticallyByFlowLayoutPanel
      // 
      this.automaticallyByFlowLayoutPanel.Controls.Add(this.obtainBySystemLabelControl);
      this.automaticallyByFlowLayoutPanel.Location = new System.Drawing.Point(0, 92);
      this.automaticallyByFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(1);
      this.automaticallyByFlowLayoutPanel.Name = "automaticallyByFlowLayoutPanel";
      this.automaticallyByFlowLayoutPanel.Size = new System.Drawing.Size(508, 20);
      this.automaticallyByFlowLayoutPanel.TabIndex = 23;
      // 
      // obtainBySystemLabelControl
      // 
      this.obtainBySystemLabelControl.Location = new System.Drawing.Point(3, 3);
      this.obtainBySystemLabelControl.Name = "obtainBySystemLabelControl";
      this.obtainBySystemLabelControl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
      this.obtainBySystemLabelControl.Size = new System.Drawing.Size(211, 13);
      this.obtainBySystemLabelControl.TabIndex = 0;
      this.obtainBySystemLabelControl.Text = "- Automatically by system for new players";
      // 
      // assignedByFlowLayoutPanel
      // 
      this.assignedByFlowLayoutPanel.Controls.Add(this.obtainByAdminLabelControl);
      this.assignedByFlowLayoutPanel.Location = new System.Drawing.Point(0, 72);
      this.assignedByFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(1);
      this.assignedByFlowLayoutPanel.Name = "assignedByFlowLayoutPanel";
      this.assignedByFlowLayoutPanel.Size = new System.Drawing.Size(508, 20);
      this.assignedByFlowLayoutPanel.TabIndex = 22;
      // 
      // obtainByAdminLabelControl
      // 
      this.obtainByAdminLabelControl.Location = new System.Drawing.Point(3, 3);
      this.obtainByAdminLabelControl.Name = "obtainByAdminLabelControl";
      this.obtainByAdminLabelControl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
      this.obtainByAdminLabelControl.Size = new System.Drawing.Size(141, 13);
      this.obtainByAdminLabelControl.TabIndex = 0;
      this.obtainByAdminLabelControl.Text = "- Assigned by administrator";
      // 
      // playersCanObtainFlowLayoutPanel
      // 
      this.playersCanObtainFlowLayoutPanel.Controls.Add(this.obtainLabelControl);
      this.playersCanObtainFlowLayoutPanel.Location = new System.Drawing.Point(0, 52);
      this.playersCanObtainFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(1);
      this.playersCanObtainFlowLayoutPanel.Name = "playersCanObtainFlowLayoutPanel";
      this.playersCanObtainFlowLayoutPanel.Size = new System.Drawing.Size(508, 20);
      this.playersCanObtainFlowLayoutPanel.TabIndex = 21;
      // 
      // obtainLabelControl
      // 
      this.obtainLabelControl.Location = new System.Drawing.Point(3, 3);
      this.obtainLabelControl.Name = "obtainLabelControl";
      this.obtainLabelControl.Size = new System.Drawing.Size(240, 13);
      this.obtainLabelControl.TabIndex = 0;
      this.obtainLabelControl.Text = "Players can obtain this level in the following ways:";
      // 
      // obtainRequirementsFlowLayoutPanel
      // 
      this.obtainRequirementsFlowLayoutPanel.Controls.Add(this.obtainRequirementsLabelControl);
      this.obtainRequirementsFlowLayoutPanel.Location = new System.Drawing.Point(0, 26);
      this.obtainRequirementsFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(1);
      this.obtainRequirementsFlowLayoutPanel.Name = "obtainRequirementsFlowLayoutPanel";
      this.obtainRequirementsFlowLayoutPanel.Size = new System.Drawing.Size(508, 26);
      this.obtainRequirementsFlowLayoutPanel.TabIndex = 1;
      // 
      // obtainRequirementsLabelControl
      // 
      this.obtainRequirementsLabelControl.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
      this.obtainRequirementsLabelControl.Appearance.Options.UseFont = true;
      this.obtainRequirementsLabelControl.Location = new System.Drawing.Point(3, 10);
      this.obtainRequirementsLabelControl.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
      this.obtainRequirementsLabelControl.Name = "obtainRequirementsLabelControl";
      this.obtainRequirementsLabelControl.Size = new System.Drawing.Size(117, 13);
      this.obtainRequirementsLabelControl.TabIndex = 0;
      this.obtainRequirementsLabelControl.Text = "Obtain requirements";
      // 
      // levelTypeLabelFlowLayoutPanel
      // 
      this.levelTypeLabelFlowLayoutPanel.Controls.Add(this.levelTypeLabelControl);
      this.levelTypeLabelFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.levelTypeLabelFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(1);
      this.levelTypeLabelFlowLayoutPanel.Name = "levelTypeLabelFlowLayoutPanel";
      this.levelTypeLabelFlowLayoutPanel.Size = new System.Drawing.Size(508, 26);
      this.levelTypeLabelFlowLayoutPanel.TabIndex = 0;
      // 
      // multiplierSeparatorPanelControl
      // 
      this.multiplierSeparatorPanelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.multiplierSeparatorPanelControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
      this.multiplierSeparatorPanelControl.Appearance.Options.UseBackColor = true;
      this.multiplierSeparatorPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.multiplierSeparatorPanelControl.Location = new System.Drawing.Point(2, 235);
      this.multiplierSeparatorPanelControl.Name = "multiplierSeparatorPanelControl";
      this.multiplierSeparatorPanelControl.Size = new System.Drawing.Size(504, 1);
      this.multiplierSeparatorPanelControl.TabIndex = 5;
      // 
      // bonusSettingsControl
      // 
      this.bonusSettingsControl.Location = new System.Drawing.Point(14, 376);
      this.bonusSettingsControl.Margin = new System.Windows.Forms.Padding(0);
      this.bonusSettingsControl.Name = "bonusSettingsControl";
      this.bonusSettingsControl.Size = new System.Drawing.Size(494, 1);
      this.bonusSettingsControl.TabIndex = 9;
      // 
      // earnedCPWillFlowLayoutPanel
      // 
      this.earnedCPWillFlowLayoutPanel.Controls.Add(this.earnedCompPointsCheckEdit);
      this.earnedCPWillFlowLayoutPanel.Controls.Add(this.multiplierSpinEdit);
      this.earnedCPWillFlowLayoutPanel.Location = new System.Drawing.Point(0, 332);
      this.earnedCPWillFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(1);
      this.earnedCPWillFlowLayoutPanel.Name = "earnedCPWillFlowLayoutPanel";
      this.earnedCPWillFlowLayoutPanel.Size = new System.Drawing.Size(508, 22);
      this.earnedCPWillFlowLayoutPanel.TabIndex = 11;
      // 
      // earnedCompPointsCheckEdit
      // 
      this.earnedCompPointsCheckEdit.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.earnedCompPointsCheckEdit.Location = new System.Drawing.Point(2, 0);
      this.earnedCompPointsCheckEdit.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.earnedCompPointsCheckEdit.Name = "earnedCompPointsCheckEdit";
      this.earnedCompPointsCheckEdit.Properties.Caption = "Earned CP will be multiplied by";
      this.earnedCompPointsCheckEdit.Size = new System.Drawing.Size(165, 19);
      this.earnedCompPointsCheckEdit.TabIndex = 0;
      this.earnedCompPointsCheckEdit.CheckedChanged += new System.EventHandler(this.earnedCompPointsCheckEdit_CheckedChanged);
      // 
      // multiplierSpinEdit
      // 
      this.multiplierSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.multiplierSpinEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.multiplierSpinEdit.Location = new System.Drawing.Point(167, 0);
      this.multiplierSpinEdit.Margin = new System.Windows.Forms.Padding(0);
      this.multiplierSpinEdit.Name = "multiplierSpinEdit";
      this.multiplierSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.multiplierSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.multiplierSpinEdit.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.multiplierSpinEdit.Properties.MaxLength = 9;
      this.multiplierSpinEdit.Properties.MaxValue = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
      this.multiplierSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.multiplierSpinEdit.Size = new System.Drawing.Size(64, 20);
      this.multiplierSpinEdit.TabIndex = 1;
      // 
      // expireSeparatorPanelControl
      // 
      this.expireSeparatorPanelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.expireSeparatorPanelControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
      this.expireSeparatorPanelControl.Appearance.Options.UseBackColor = true;
      this.expireSeparatorPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.expireSeparatorPanelControl.Location = new System.Drawing.Point(2, 204);
      this.expireSeparatorPanelControl.Name = "expireSeparatorPanelControl";
      this.expireSeparatorPanelControl.Size = new System.Drawing.Size(504, 1);
      this.expireSeparatorPanelControl.TabIndex = 3;
      // 
      // maintainCompPointsFlowLayoutPanel
      // 
      this.maintainCompPointsFlowLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.maintainCompPointsFlowLayoutPanel.Location = new System.Drawing.Point(340, 284);
      this.maintainCompPointsFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(1);
      this.maintainCompPointsFlowLayoutPanel.Name = "maintainCompPointsFlowLayoutPanel";
      this.maintainCompPointsFlowLayoutPanel.Size = new System.Drawing.Size(168, 22);
      this.maintainCompPointsFlowLayoutPanel.TabIndex = 7;
      // 
      // expireTypeFlowLayoutPanel
      // 
      this.expireTypeFlowLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.expireTypeFlowLayoutPanel.Controls.Add(this.levelExpierLabelControl);
      this.expireTypeFlowLayoutPanel.Controls.Add(this.expireTypeComboBoxEdit);
      this.expireTypeFlowLayoutPanel.Location = new System.Drawing.Point(0, 238);
      this.expireTypeFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
      this.expireTypeFlowLayoutPanel.Name = "expireTypeFlowLayoutPanel";
      this.expireTypeFlowLayoutPanel.Size = new System.Drawing.Size(210, 24);
      this.expireTypeFlowLayoutPanel.TabIndex = 10;
      // 
      // levelExpierLabelControl
      // 
      this.levelExpierLabelControl.Location = new System.Drawing.Point(3, 3);
      this.levelExpierLabelControl.Name = "levelExpierLabelControl";
      this.levelExpierLabelControl.Size = new System.Drawing.Size(75, 13);
      this.levelExpierLabelControl.TabIndex = 0;
      this.levelExpierLabelControl.Text = "Level will expire";
      // 
      // expireTypeComboBoxEdit
      // 
      this.expireTypeComboBoxEdit.Location = new System.Drawing.Point(81, 3);
      this.expireTypeComboBoxEdit.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      this.expireTypeComboBoxEdit.Name = "expireTypeComboBoxEdit";
      this.expireTypeComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.expireTypeComboBoxEdit.Properties.Sorted = true;
      this.expireTypeComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.expireTypeComboBoxEdit.Size = new System.Drawing.Size(126, 20);
      this.expireTypeComboBoxEdit.TabIndex = 1;
      this.expireTypeComboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.expireTypeComboBoxEdit_SelectedIndexChanged);
      // 
      // obtainCompPointsFlowLayoutPanel
      // 
      this.obtainCompPointsFlowLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.obtainCompPointsFlowLayoutPanel.Controls.Add(this.labelControl1);
      this.obtainCompPointsFlowLayoutPanel.Controls.Add(this.obtainCompPointsTextEdit);
      this.obtainCompPointsFlowLayoutPanel.Controls.Add(this.compPointsLabelControl);
      this.obtainCompPointsFlowLayoutPanel.Controls.Add(this.periodsComboBoxEdit);
      this.obtainCompPointsFlowLayoutPanel.Location = new System.Drawing.Point(0, 152);
      this.obtainCompPointsFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(1);
      this.obtainCompPointsFlowLayoutPanel.Name = "obtainCompPointsFlowLayoutPanel";
      this.obtainCompPointsFlowLayoutPanel.Size = new System.Drawing.Size(508, 22);
      this.obtainCompPointsFlowLayoutPanel.TabIndex = 7;
      // 
      // labelControl1
      // 
      this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.labelControl1.Location = new System.Drawing.Point(3, 3);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
      this.labelControl1.Size = new System.Drawing.Size(39, 13);
      this.labelControl1.TabIndex = 0;
      this.labelControl1.Text = "- Earn";
      // 
      // obtainCompPointsTextEdit
      // 
      this.obtainCompPointsTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.obtainCompPointsTextEdit.Location = new System.Drawing.Point(45, 0);
      this.obtainCompPointsTextEdit.Margin = new System.Windows.Forms.Padding(0);
      this.obtainCompPointsTextEdit.Name = "obtainCompPointsTextEdit";
      this.obtainCompPointsTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.obtainCompPointsTextEdit.Properties.Appearance.Options.UseTextOptions = true;
      this.obtainCompPointsTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.obtainCompPointsTextEdit.Size = new System.Drawing.Size(67, 20);
      this.obtainCompPointsTextEdit.TabIndex = 1;
      this.obtainCompPointsTextEdit.EditValueChanged += new System.EventHandler(this.obtainCompPointsTextEdit_EditValueChanged);
      this.obtainCompPointsTextEdit.Leave += new System.EventHandler(this.obtainCompPointsTextEdit_Leave);
      // 
      // compPointsLabelControl
      // 
      this.compPointsLabelControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.compPointsLabelControl.Location = new System.Drawing.Point(115, 3);
      this.compPointsLabelControl.Name = "compPointsLabelControl";
      this.compPointsLabelControl.Size = new System.Drawing.Size(46, 13);
      this.compPointsLabelControl.TabIndex = 2;
      this.compPointsLabelControl.Text = "CP during";
      // 
      // periodsComboBoxEdit
      // 
      this.periodsComboBoxEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.periodsComboBoxEdit.Location = new System.Drawing.Point(164, 0);
      this.periodsComboBoxEdit.Margin = new System.Windows.Forms.Padding(0);
      this.periodsComboBoxEdit.Name = "periodsComboBoxEdit";
      this.periodsComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.periodsComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.periodsComboBoxEdit.Size = new System.Drawing.Size(90, 20);
      this.periodsComboBoxEdit.TabIndex = 3;
      this.periodsComboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.periodsComboBoxEdit_SelectedIndexChanged);
      this.periodsComboBoxEdit.Leave += new System.EventHandler(this.periodsComboBoxEdit_Leave);
      // 
      // Root
      // 
      this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.Root.GroupBordersVisible = false;
      this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.earnCPLayoutControlItem,
            this.levelWillExpierLayoutControlItem,
            this.byEarningLayoutControlItem,
            this.earnedCPWillBeLayoutControlItem,
            this.bonusLayoutControlItem,
            this.levelTypeLabelLayoutControlItem,
            this.obtainRequirementsLayoutControlItem,
            this.playersCanObtainLayoutControlItem,
            this.assignedByLayoutControlItem,
            this.automaticallyByLayoutControlItem,
            this.ifPlayerDoesntFulfillLayoutControlItem,
            this.issuedByBonusLayoutControlItem,
            this.expirationRequirementsLayoutControlItem,
            this.levelWillNeverLayoutControlItem,
            this.benefitsLayoutControlItem,
            this.playerCanExtendLayoutControlItem,
            this.rewardPlayerLayoutControlItem,
            this.separatorBeforeExpireLayoutControlItem,
            this.separatorAfterExpireLayoutControlItem,
            this.inAfterLayoutControlItem,
            this.levelBenefitDetailsControlItem});
      this.Root.Name = "Root";
      this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.Root.Size = new System.Drawing.Size(508, 379);
      this.Root.TextVisible = false;
      // 
      // earnCPLayoutControlItem
      // 
      this.earnCPLayoutControlItem.Control = this.obtainCompPointsFlowLayoutPanel;
      this.earnCPLayoutControlItem.Location = new System.Drawing.Point(0, 152);
      this.earnCPLayoutControlItem.MaxSize = new System.Drawing.Size(0, 22);
      this.earnCPLayoutControlItem.MinSize = new System.Drawing.Size(104, 22);
      this.earnCPLayoutControlItem.Name = "earnCPLayoutControlItem";
      this.earnCPLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.earnCPLayoutControlItem.Size = new System.Drawing.Size(508, 22);
      this.earnCPLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.earnCPLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.earnCPLayoutControlItem.TextVisible = false;
      this.earnCPLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // levelWillExpierLayoutControlItem
      // 
      this.levelWillExpierLayoutControlItem.Control = this.expireTypeFlowLayoutPanel;
      this.levelWillExpierLayoutControlItem.Location = new System.Drawing.Point(0, 238);
      this.levelWillExpierLayoutControlItem.MaxSize = new System.Drawing.Size(210, 24);
      this.levelWillExpierLayoutControlItem.MinSize = new System.Drawing.Size(100, 20);
      this.levelWillExpierLayoutControlItem.Name = "levelWillExpierLayoutControlItem";
      this.levelWillExpierLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.levelWillExpierLayoutControlItem.Size = new System.Drawing.Size(210, 24);
      this.levelWillExpierLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.levelWillExpierLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.levelWillExpierLayoutControlItem.TextVisible = false;
      this.levelWillExpierLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // byEarningLayoutControlItem
      // 
      this.byEarningLayoutControlItem.Control = this.maintainCompPointsFlowLayoutPanel;
      this.byEarningLayoutControlItem.Location = new System.Drawing.Point(0, 284);
      this.byEarningLayoutControlItem.MaxSize = new System.Drawing.Size(0, 22);
      this.byEarningLayoutControlItem.MinSize = new System.Drawing.Size(104, 22);
      this.byEarningLayoutControlItem.Name = "byEarningLayoutControlItem";
      this.byEarningLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(35, 0, 0, 0);
      this.byEarningLayoutControlItem.Size = new System.Drawing.Size(508, 22);
      this.byEarningLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.byEarningLayoutControlItem.Text = "Level expiration date will be extended as if player obtains level";
      this.byEarningLayoutControlItem.TextSize = new System.Drawing.Size(301, 13);
      this.byEarningLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // earnedCPWillBeLayoutControlItem
      // 
      this.earnedCPWillBeLayoutControlItem.Control = this.earnedCPWillFlowLayoutPanel;
      this.earnedCPWillBeLayoutControlItem.Location = new System.Drawing.Point(0, 332);
      this.earnedCPWillBeLayoutControlItem.MaxSize = new System.Drawing.Size(0, 22);
      this.earnedCPWillBeLayoutControlItem.MinSize = new System.Drawing.Size(104, 22);
      this.earnedCPWillBeLayoutControlItem.Name = "earnedCPWillBeLayoutControlItem";
      this.earnedCPWillBeLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.earnedCPWillBeLayoutControlItem.Size = new System.Drawing.Size(508, 22);
      this.earnedCPWillBeLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.earnedCPWillBeLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.earnedCPWillBeLayoutControlItem.TextVisible = false;
      this.earnedCPWillBeLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // bonusLayoutControlItem
      // 
      this.bonusLayoutControlItem.Control = this.bonusSettingsControl;
      this.bonusLayoutControlItem.Location = new System.Drawing.Point(0, 374);
      this.bonusLayoutControlItem.MinSize = new System.Drawing.Size(15, 5);
      this.bonusLayoutControlItem.Name = "bonusLayoutControlItem";
      this.bonusLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(14, 0, 2, 2);
      this.bonusLayoutControlItem.Size = new System.Drawing.Size(508, 5);
      this.bonusLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.bonusLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.bonusLayoutControlItem.TextVisible = false;
      this.bonusLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // levelTypeLabelLayoutControlItem
      // 
      this.levelTypeLabelLayoutControlItem.Control = this.levelTypeLabelFlowLayoutPanel;
      this.levelTypeLabelLayoutControlItem.Location = new System.Drawing.Point(0, 0);
      this.levelTypeLabelLayoutControlItem.MaxSize = new System.Drawing.Size(0, 26);
      this.levelTypeLabelLayoutControlItem.MinSize = new System.Drawing.Size(1, 26);
      this.levelTypeLabelLayoutControlItem.Name = "levelTypeLabelLayoutControlItem";
      this.levelTypeLabelLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.levelTypeLabelLayoutControlItem.Size = new System.Drawing.Size(508, 26);
      this.levelTypeLabelLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.levelTypeLabelLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.levelTypeLabelLayoutControlItem.TextVisible = false;
      this.levelTypeLabelLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // obtainRequirementsLayoutControlItem
      // 
      this.obtainRequirementsLayoutControlItem.Control = this.obtainRequirementsFlowLayoutPanel;
      this.obtainRequirementsLayoutControlItem.Location = new System.Drawing.Point(0, 26);
      this.obtainRequirementsLayoutControlItem.MaxSize = new System.Drawing.Size(0, 26);
      this.obtainRequirementsLayoutControlItem.MinSize = new System.Drawing.Size(104, 26);
      this.obtainRequirementsLayoutControlItem.Name = "obtainRequirementsLayoutControlItem";
      this.obtainRequirementsLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.obtainRequirementsLayoutControlItem.Size = new System.Drawing.Size(508, 26);
      this.obtainRequirementsLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.obtainRequirementsLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.obtainRequirementsLayoutControlItem.TextVisible = false;
      this.obtainRequirementsLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // playersCanObtainLayoutControlItem
      // 
      this.playersCanObtainLayoutControlItem.Control = this.playersCanObtainFlowLayoutPanel;
      this.playersCanObtainLayoutControlItem.Location = new System.Drawing.Point(0, 52);
      this.playersCanObtainLayoutControlItem.MaxSize = new System.Drawing.Size(0, 20);
      this.playersCanObtainLayoutControlItem.MinSize = new System.Drawing.Size(104, 20);
      this.playersCanObtainLayoutControlItem.Name = "playersCanObtainLayoutControlItem";
      this.playersCanObtainLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.playersCanObtainLayoutControlItem.Size = new System.Drawing.Size(508, 20);
      this.playersCanObtainLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.playersCanObtainLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.playersCanObtainLayoutControlItem.TextVisible = false;
      this.playersCanObtainLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // assignedByLayoutControlItem
      // 
      this.assignedByLayoutControlItem.Control = this.assignedByFlowLayoutPanel;
      this.assignedByLayoutControlItem.Location = new System.Drawing.Point(0, 72);
      this.assignedByLayoutControlItem.MaxSize = new System.Drawing.Size(0, 20);
      this.assignedByLayoutControlItem.MinSize = new System.Drawing.Size(104, 20);
      this.assignedByLayoutControlItem.Name = "assignedByLayoutControlItem";
      this.assignedByLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.assignedByLayoutControlItem.Size = new System.Drawing.Size(508, 20);
      this.assignedByLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.assignedByLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.assignedByLayoutControlItem.TextVisible = false;
      this.assignedByLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // automaticallyByLayoutControlItem
      // 
      this.automaticallyByLayoutControlItem.Control = this.automaticallyByFlowLayoutPanel;
      this.automaticallyByLayoutControlItem.Location = new System.Drawing.Point(0, 92);
      this.automaticallyByLayoutControlItem.MaxSize = new System.Drawing.Size(0, 20);
      this.automaticallyByLayoutControlItem.MinSize = new System.Drawing.Size(104, 20);
      this.automaticallyByLayoutControlItem.Name = "automaticallyByLayoutControlItem";
      this.automaticallyByLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.automaticallyByLayoutControlItem.Size = new System.Drawing.Size(508, 20);
      this.automaticallyByLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.automaticallyByLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.automaticallyByLayoutControlItem.TextVisible = false;
      this.automaticallyByLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // ifPlayerDoesntFulfillLayoutControlItem
      // 
      this.ifPlayerDoesntFulfillLayoutControlItem.Control = this.ifPlayerDoesntFulfillFlowLayoutPanel;
      this.ifPlayerDoesntFulfillLayoutControlItem.Location = new System.Drawing.Point(0, 112);
      this.ifPlayerDoesntFulfillLayoutControlItem.MaxSize = new System.Drawing.Size(0, 20);
      this.ifPlayerDoesntFulfillLayoutControlItem.MinSize = new System.Drawing.Size(104, 20);
      this.ifPlayerDoesntFulfillLayoutControlItem.Name = "ifPlayerDoesntFulfillLayoutControlItem";
      this.ifPlayerDoesntFulfillLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.ifPlayerDoesntFulfillLayoutControlItem.Size = new System.Drawing.Size(508, 20);
      this.ifPlayerDoesntFulfillLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.ifPlayerDoesntFulfillLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.ifPlayerDoesntFulfillLayoutControlItem.TextVisible = false;
      this.ifPlayerDoesntFulfillLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // issuedByBonusLayoutControlItem
      // 
      this.issuedByBonusLayoutControlItem.Control = this.issuedByFlowLayoutPanel;
      this.issuedByBonusLayoutControlItem.Location = new System.Drawing.Point(0, 132);
      this.issuedByBonusLayoutControlItem.MaxSize = new System.Drawing.Size(0, 20);
      this.issuedByBonusLayoutControlItem.MinSize = new System.Drawing.Size(104, 20);
      this.issuedByBonusLayoutControlItem.Name = "issuedByBonusLayoutControlItem";
      this.issuedByBonusLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.issuedByBonusLayoutControlItem.Size = new System.Drawing.Size(508, 20);
      this.issuedByBonusLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.issuedByBonusLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.issuedByBonusLayoutControlItem.TextVisible = false;
      this.issuedByBonusLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // expirationRequirementsLayoutControlItem
      // 
      this.expirationRequirementsLayoutControlItem.Control = this.expirationRequirementsFlowLayoutPanel;
      this.expirationRequirementsLayoutControlItem.CustomizationFormText = "expirationRequirementsLayoutControlItem";
      this.expirationRequirementsLayoutControlItem.Location = new System.Drawing.Point(0, 174);
      this.expirationRequirementsLayoutControlItem.MaxSize = new System.Drawing.Size(0, 28);
      this.expirationRequirementsLayoutControlItem.MinSize = new System.Drawing.Size(104, 28);
      this.expirationRequirementsLayoutControlItem.Name = "expirationRequirementsLayoutControlItem";
      this.expirationRequirementsLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.expirationRequirementsLayoutControlItem.Size = new System.Drawing.Size(508, 28);
      this.expirationRequirementsLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.expirationRequirementsLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.expirationRequirementsLayoutControlItem.TextVisible = false;
      this.expirationRequirementsLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // levelWillNeverLayoutControlItem
      // 
      this.levelWillNeverLayoutControlItem.Control = this.flowLayoutPanel2;
      this.levelWillNeverLayoutControlItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      this.levelWillNeverLayoutControlItem.CustomizationFormText = "levelWillNeverLayoutControlItem";
      this.levelWillNeverLayoutControlItem.Location = new System.Drawing.Point(0, 207);
      this.levelWillNeverLayoutControlItem.MaxSize = new System.Drawing.Size(0, 26);
      this.levelWillNeverLayoutControlItem.MinSize = new System.Drawing.Size(104, 26);
      this.levelWillNeverLayoutControlItem.Name = "levelWillNeverLayoutControlItem";
      this.levelWillNeverLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.levelWillNeverLayoutControlItem.Size = new System.Drawing.Size(508, 26);
      this.levelWillNeverLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.levelWillNeverLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.levelWillNeverLayoutControlItem.TextVisible = false;
      this.levelWillNeverLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // benefitsLayoutControlItem
      // 
      this.benefitsLayoutControlItem.Control = this.flowLayoutPanel3;
      this.benefitsLayoutControlItem.CustomizationFormText = "benefitsLayoutControlItem";
      this.benefitsLayoutControlItem.Location = new System.Drawing.Point(0, 306);
      this.benefitsLayoutControlItem.MaxSize = new System.Drawing.Size(0, 26);
      this.benefitsLayoutControlItem.MinSize = new System.Drawing.Size(104, 26);
      this.benefitsLayoutControlItem.Name = "benefitsLayoutControlItem";
      this.benefitsLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.benefitsLayoutControlItem.Size = new System.Drawing.Size(409, 26);
      this.benefitsLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.benefitsLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.benefitsLayoutControlItem.TextVisible = false;
      this.benefitsLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // playerCanExtendLayoutControlItem
      // 
      this.playerCanExtendLayoutControlItem.Control = this.flowLayoutPanel4;
      this.playerCanExtendLayoutControlItem.CustomizationFormText = "playerCanExtendLayoutControlItem";
      this.playerCanExtendLayoutControlItem.Location = new System.Drawing.Point(0, 262);
      this.playerCanExtendLayoutControlItem.MaxSize = new System.Drawing.Size(0, 24);
      this.playerCanExtendLayoutControlItem.MinSize = new System.Drawing.Size(104, 22);
      this.playerCanExtendLayoutControlItem.Name = "playerCanExtendLayoutControlItem";
      this.playerCanExtendLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(15, 0, 0, 0);
      this.playerCanExtendLayoutControlItem.Size = new System.Drawing.Size(508, 22);
      this.playerCanExtendLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.playerCanExtendLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.playerCanExtendLayoutControlItem.TextVisible = false;
      this.playerCanExtendLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // rewardPlayerLayoutControlItem
      // 
      this.rewardPlayerLayoutControlItem.Control = this.flowLayoutPanel5;
      this.rewardPlayerLayoutControlItem.CustomizationFormText = "rewardPlayerLayoutControlItem";
      this.rewardPlayerLayoutControlItem.Location = new System.Drawing.Point(0, 354);
      this.rewardPlayerLayoutControlItem.MaxSize = new System.Drawing.Size(0, 20);
      this.rewardPlayerLayoutControlItem.MinSize = new System.Drawing.Size(104, 20);
      this.rewardPlayerLayoutControlItem.Name = "rewardPlayerLayoutControlItem";
      this.rewardPlayerLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.rewardPlayerLayoutControlItem.Size = new System.Drawing.Size(508, 20);
      this.rewardPlayerLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.rewardPlayerLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.rewardPlayerLayoutControlItem.TextVisible = false;
      this.rewardPlayerLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // separatorBeforeExpireLayoutControlItem
      // 
      this.separatorBeforeExpireLayoutControlItem.Control = this.expireSeparatorPanelControl;
      this.separatorBeforeExpireLayoutControlItem.Location = new System.Drawing.Point(0, 202);
      this.separatorBeforeExpireLayoutControlItem.MaxSize = new System.Drawing.Size(0, 5);
      this.separatorBeforeExpireLayoutControlItem.MinSize = new System.Drawing.Size(5, 5);
      this.separatorBeforeExpireLayoutControlItem.Name = "separatorBeforeExpireLayoutControlItem";
      this.separatorBeforeExpireLayoutControlItem.Size = new System.Drawing.Size(508, 5);
      this.separatorBeforeExpireLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.separatorBeforeExpireLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.separatorBeforeExpireLayoutControlItem.TextVisible = false;
      this.separatorBeforeExpireLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // separatorAfterExpireLayoutControlItem
      // 
      this.separatorAfterExpireLayoutControlItem.Control = this.multiplierSeparatorPanelControl;
      this.separatorAfterExpireLayoutControlItem.Location = new System.Drawing.Point(0, 233);
      this.separatorAfterExpireLayoutControlItem.MaxSize = new System.Drawing.Size(0, 5);
      this.separatorAfterExpireLayoutControlItem.MinSize = new System.Drawing.Size(5, 5);
      this.separatorAfterExpireLayoutControlItem.Name = "separatorAfterExpireLayoutControlItem";
      this.separatorAfterExpireLayoutControlItem.Size = new System.Drawing.Size(508, 5);
      this.separatorAfterExpireLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.separatorAfterExpireLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.separatorAfterExpireLayoutControlItem.TextVisible = false;
      this.separatorAfterExpireLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // inAfterLayoutControlItem
      // 
      this.inAfterLayoutControlItem.Control = this.expirationPeriodFlowLayoutPanel;
      this.inAfterLayoutControlItem.Location = new System.Drawing.Point(210, 238);
      this.inAfterLayoutControlItem.MaxSize = new System.Drawing.Size(254, 0);
      this.inAfterLayoutControlItem.MinSize = new System.Drawing.Size(34, 24);
      this.inAfterLayoutControlItem.Name = "inAfterLayoutControlItem";
      this.inAfterLayoutControlItem.Size = new System.Drawing.Size(298, 24);
      this.inAfterLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.inAfterLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.inAfterLayoutControlItem.TextVisible = false;
      this.inAfterLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // levelBenefitDetailsControlItem
      // 
      this.levelBenefitDetailsControlItem.Control = this.levelBenefitDetailsSimpleButton;
      this.levelBenefitDetailsControlItem.Location = new System.Drawing.Point(409, 306);
      this.levelBenefitDetailsControlItem.MaxSize = new System.Drawing.Size(99, 26);
      this.levelBenefitDetailsControlItem.MinSize = new System.Drawing.Size(99, 26);
      this.levelBenefitDetailsControlItem.Name = "levelBenefitDetailsControlItem";
      this.levelBenefitDetailsControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 1);
      this.levelBenefitDetailsControlItem.Size = new System.Drawing.Size(99, 26);
      this.levelBenefitDetailsControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.levelBenefitDetailsControlItem.TextSize = new System.Drawing.Size(0, 0);
      this.levelBenefitDetailsControlItem.TextVisible = false;
      // 
      // levelDetailsGroupControl
      // 
      this.levelDetailsGroupControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.levelDetailsGroupControl.Controls.Add(this.labelControl3);
      this.levelDetailsGroupControl.Controls.Add(this.addImageFromDiskButton);
      this.levelDetailsGroupControl.Controls.Add(this.imageEdit);
      this.levelDetailsGroupControl.Controls.Add(this.addImageFromUrlButton);
      this.levelDetailsGroupControl.Controls.Add(this.deleteImageButton);
      this.levelDetailsGroupControl.Controls.Add(this.labelControl2);
      this.levelDetailsGroupControl.Controls.Add(this.panelControl);
      this.levelDetailsGroupControl.Controls.Add(this.layoutControl);
      this.levelDetailsGroupControl.Controls.Add(this.addIconFromDiskButton);
      this.levelDetailsGroupControl.Controls.Add(this.iconEdit);
      this.levelDetailsGroupControl.Controls.Add(this.addIconFromUrlButton);
      this.levelDetailsGroupControl.Controls.Add(this.deleteIconButton);
      this.levelDetailsGroupControl.Location = new System.Drawing.Point(160, 8);
      this.levelDetailsGroupControl.Name = "levelDetailsGroupControl";
      this.levelDetailsGroupControl.Size = new System.Drawing.Size(536, 513);
      this.levelDetailsGroupControl.TabIndex = 1;
      this.levelDetailsGroupControl.Text = "Level details";
      // 
      // labelControl3
      // 
      this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.labelControl3.Appearance.Options.UseFont = true;
      this.labelControl3.Location = new System.Drawing.Point(81, 23);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(37, 13);
      this.labelControl3.TabIndex = 24;
      this.labelControl3.Text = "Image";
      this.labelControl3.Visible = false;
      // 
      // addImageFromDiskButton
      // 
      this.addImageFromDiskButton.AutoSize = true;
      this.addImageFromDiskButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.addImageFromDiskButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.addImageFromDiskButton.ImageOptions.Image = global::Com.Torsatra.ServiceManager.Reports.Properties.Resources.Open;
      this.addImageFromDiskButton.Location = new System.Drawing.Point(77, 38);
      this.addImageFromDiskButton.Name = "addImageFromDiskButton";
      this.addImageFromDiskButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.addImageFromDiskButton.Size = new System.Drawing.Size(20, 20);
      this.addImageFromDiskButton.TabIndex = 20;
      this.addImageFromDiskButton.ToolTip = "Add icon from disk";
      this.addImageFromDiskButton.Visible = false;
      this.addImageFromDiskButton.Click += new System.EventHandler(this.addImageFromDiskButton_Click);
      // 
      // imageEdit
      // 
      this.imageEdit.Cursor = System.Windows.Forms.Cursors.Default;
      this.imageEdit.Location = new System.Drawing.Point(81, 64);
      this.imageEdit.Name = "imageEdit";
      this.imageEdit.Properties.AllowFocused = false;
      this.imageEdit.Properties.Appearance.Options.UseTextOptions = true;
      this.imageEdit.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.imageEdit.Properties.Caption.Alignment = System.Drawing.ContentAlignment.TopCenter;
      this.imageEdit.Properties.NullText = " ";
      this.imageEdit.Properties.ReadOnly = true;
      this.imageEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Never;
      this.imageEdit.Properties.ShowMenu = false;
      this.imageEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
      this.imageEdit.Size = new System.Drawing.Size(68, 68);
      this.imageEdit.TabIndex = 23;
      this.imageEdit.Visible = false;
      // 
      // addImageFromUrlButton
      // 
      this.addImageFromUrlButton.AutoSize = true;
      this.addImageFromUrlButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.addImageFromUrlButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.addImageFromUrlButton.ImageOptions.Image = global::Com.Torsatra.ServiceManager.Reports.Properties.Resources.Weblink;
      this.addImageFromUrlButton.Location = new System.Drawing.Point(103, 38);
      this.addImageFromUrlButton.Name = "addImageFromUrlButton";
      this.addImageFromUrlButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.addImageFromUrlButton.Size = new System.Drawing.Size(20, 20);
      this.addImageFromUrlButton.TabIndex = 21;
      this.addImageFromUrlButton.ToolTip = "Add icon from URL";
      this.addImageFromUrlButton.Visible = false;
      this.addImageFromUrlButton.Click += new System.EventHandler(this.addImageFromUrlButton_Click);
      // 
      // deleteImageButton
      // 
      this.deleteImageButton.AutoSize = true;
      this.deleteImageButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.deleteImageButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.deleteImageButton.ImageOptions.Image = global::Com.Torsatra.ServiceManager.Reports.Properties.Resources.Delete;
      this.deleteImageButton.Location = new System.Drawing.Point(129, 38);
      this.deleteImageButton.Name = "deleteImageButton";
      this.deleteImageButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.deleteImageButton.Size = new System.Drawing.Size(20, 20);
      this.deleteImageButton.TabIndex = 22;
      this.deleteImageButton.ToolTip = "Delete icon";
      this.deleteImageButton.Visible = false;
      this.deleteImageButton.Click += new System.EventHandler(this.deleteImageButton_Click);
      // 
      // labelControl2
      // 
      this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.labelControl2.Appearance.Options.UseFont = true;
      this.labelControl2.Location = new System.Drawing.Point(5, 23);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(25, 13);
      this.labelControl2.TabIndex = 19;
      this.labelControl2.Text = "Icon";
      // 
      // panelControl
      // 
      this.panelControl.Controls.Add(this.localizationTabControl);
      this.panelControl.Location = new System.Drawing.Point(79, 22);
      this.panelControl.Name = "panelControl";
      this.panelControl.Size = new System.Drawing.Size(467, 112);
      this.panelControl.TabIndex = 4;
      // 
      // localizationTabControl
      // 
      this.localizationTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.localizationTabControl.Location = new System.Drawing.Point(5, 4);
      this.localizationTabControl.Name = "localizationTabControl";
      this.localizationTabControl.SelectedTabPage = this.xtraTabPage1;
      this.localizationTabControl.Size = new System.Drawing.Size(452, 102);
      this.localizationTabControl.TabIndex = 0;
      this.localizationTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
      // 
      // xtraTabPage1
      // 
      this.xtraTabPage1.Name = "xtraTabPage1";
      this.xtraTabPage1.Size = new System.Drawing.Size(446, 74);
      this.xtraTabPage1.Text = "xtraTabPage1";
      // 
      // xtraTabPage2
      // 
      this.xtraTabPage2.Name = "xtraTabPage2";
      this.xtraTabPage2.Size = new System.Drawing.Size(451, 74);
      this.xtraTabPage2.Text = "xtraTabPage2";
      // 
      // addIconFromDiskButton
      // 
      this.addIconFromDiskButton.AutoSize = true;
      this.addIconFromDiskButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.addIconFromDiskButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.addIconFromDiskButton.ImageOptions.Image = global::Com.Torsatra.ServiceManager.Reports.Properties.Resources.Open;
      this.addIconFromDiskButton.Location = new System.Drawing.Point(1, 38);
      this.addIconFromDiskButton.Name = "addIconFromDiskButton";
      this.addIconFromDiskButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.addIconFromDiskButton.Size = new System.Drawing.Size(20, 20);
      this.addIconFromDiskButton.TabIndex = 0;
      this.addIconFromDiskButton.ToolTip = "Add image from disk";
      this.addIconFromDiskButton.Click += new System.EventHandler(this.addIconFromDiskButton_Click);
      // 
      // iconEdit
      // 
      this.iconEdit.Cursor = System.Windows.Forms.Cursors.Default;
      this.iconEdit.Location = new System.Drawing.Point(5, 64);
      this.iconEdit.Name = "iconEdit";
      this.iconEdit.Properties.AllowFocused = false;
      this.iconEdit.Properties.Appearance.Options.UseTextOptions = true;
      this.iconEdit.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.iconEdit.Properties.Caption.Alignment = System.Drawing.ContentAlignment.TopCenter;
      this.iconEdit.Properties.NullText = " ";
      this.iconEdit.Properties.ReadOnly = true;
      this.iconEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Never;
      this.iconEdit.Properties.ShowMenu = false;
      this.iconEdit.Properties.SvgImageSize = new System.Drawing.Size(20, 20);
      this.iconEdit.Size = new System.Drawing.Size(68, 68);
      this.iconEdit.TabIndex = 3;
      // 
      // addIconFromUrlButton
      // 
      this.addIconFromUrlButton.AutoSize = true;
      this.addIconFromUrlButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.addIconFromUrlButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.addIconFromUrlButton.ImageOptions.Image = global::Com.Torsatra.ServiceManager.Reports.Properties.Resources.Weblink;
      this.addIconFromUrlButton.Location = new System.Drawing.Point(27, 38);
      this.addIconFromUrlButton.Name = "addIconFromUrlButton";
      this.addIconFromUrlButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.addIconFromUrlButton.Size = new System.Drawing.Size(20, 20);
      this.addIconFromUrlButton.TabIndex = 1;
      this.addIconFromUrlButton.ToolTip = "Add image from URL";
      this.addIconFromUrlButton.Click += new System.EventHandler(this.addIconFromUrlButton_Click);
      // 
      // deleteIconButton
      // 
      this.deleteIconButton.AutoSize = true;
      this.deleteIconButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.deleteIconButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.deleteIconButton.ImageOptions.Image = global::Com.Torsatra.ServiceManager.Reports.Properties.Resources.Delete;
      this.deleteIconButton.Location = new System.Drawing.Point(53, 38);
      this.deleteIconButton.Name = "deleteIconButton";
      this.deleteIconButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.deleteIconButton.Size = new System.Drawing.Size(20, 20);
      this.deleteIconButton.TabIndex = 2;
      this.deleteIconButton.ToolTip = "Delete image";
      this.deleteIconButton.Click += new System.EventHandler(this.deleteIconButton_Click);
      // 
      // helpHyperlinkLabelControl
      // 
      this.helpHyperlinkLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.helpHyperlinkLabelControl.Appearance.Options.UseImage = true;
      this.helpHyperlinkLabelControl.Cursor = System.Windows.Forms.Cursors.Hand;
      this.helpHyperlinkLabelControl.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
      this.helpHyperlinkLabelControl.ImageOptions.Image = global::Com.Torsatra.ServiceManager.Reports.Properties.Resources.knowledgebasearticle;
      this.helpHyperlinkLabelControl.Location = new System.Drawing.Point(8, 533);
      this.helpHyperlinkLabelControl.Name = "helpHyperlinkLabelControl";
      this.helpHyperlinkLabelControl.Size = new System.Drawing.Size(42, 20);
      this.helpHyperlinkLabelControl.TabIndex = 2;
      this.helpHyperlinkLabelControl.Text = "Help";
      this.helpHyperlinkLabelControl.Click += new System.EventHandler(this.helpHyperlinkLabelControl_Click);
      // 
      // CompPointsLevelsForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(700, 568);
      this.Controls.Add(this.helpHyperlinkLabelControl);
      this.Controls.Add(this.levelDetailsGroupControl);
      this.Controls.Add(this.recalculatedLabelControl);
      this.Controls.Add(this.levelsListGroupControl);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.saveButton);
      this.IconOptions.ShowIcon = false;
      this.MaximizeBox = false;
      this.MinimumSize = new System.Drawing.Size(100, 600);
      this.Name = "CompPointsLevelsForm";
      this.Text = "Manage levels";
      this.Load += new System.EventHandler(this.PlayerVIPLevelsForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.levelsListGroupControl)).EndInit();
      this.levelsListGroupControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
      this.layoutControl.ResumeLayout(false);
      this.expirationPeriodFlowLayoutPanel.ResumeLayout(false);
      this.expirationPeriodFlowLayoutPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.expirationPeriodSpinEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.expirationPeriodComboBoxEdit.Properties)).EndInit();
      this.flowLayoutPanel5.ResumeLayout(false);
      this.flowLayoutPanel5.PerformLayout();
      this.flowLayoutPanel4.ResumeLayout(false);
      this.flowLayoutPanel4.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.playerCanExtendCheckEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.maintainCompPointsTextEdit.Properties)).EndInit();
      this.flowLayoutPanel3.ResumeLayout(false);
      this.flowLayoutPanel3.PerformLayout();
      this.flowLayoutPanel2.ResumeLayout(false);
      this.flowLayoutPanel2.PerformLayout();
      this.expirationRequirementsFlowLayoutPanel.ResumeLayout(false);
      this.expirationRequirementsFlowLayoutPanel.PerformLayout();
      this.issuedByFlowLayoutPanel.ResumeLayout(false);
      this.issuedByFlowLayoutPanel.PerformLayout();
      this.ifPlayerDoesntFulfillFlowLayoutPanel.ResumeLayout(false);
      this.ifPlayerDoesntFulfillFlowLayoutPanel.PerformLayout();
      this.automaticallyByFlowLayoutPanel.ResumeLayout(false);
      this.automaticallyByFlowLayoutPanel.PerformLayout();
      this.assignedByFlowLayoutPanel.ResumeLayout(false);
      this.assignedByFlowLayoutPanel.PerformLayout();
      this.playersCanObtainFlowLayoutPanel.ResumeLayout(false);
      this.playersCanObtainFlowLayoutPanel.PerformLayout();
      this.obtainRequirementsFlowLayoutPanel.ResumeLayout(false);
      this.obtainRequirementsFlowLayoutPanel.PerformLayout();
      this.levelTypeLabelFlowLayoutPanel.ResumeLayout(false);
      this.levelTypeLabelFlowLayoutPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.multiplierSeparatorPanelControl)).EndInit();
      this.earnedCPWillFlowLayoutPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.earnedCompPointsCheckEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.multiplierSpinEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.expireSeparatorPanelControl)).EndInit();
      this.expireTypeFlowLayoutPanel.ResumeLayout(false);
      this.expireTypeFlowLayoutPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.expireTypeComboBoxEdit.Properties)).EndInit();
      this.obtainCompPointsFlowLayoutPanel.ResumeLayout(false);
      this.obtainCompPointsFlowLayoutPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.obtainCompPointsTextEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.periodsComboBoxEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.earnCPLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.levelWillExpierLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.byEarningLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.earnedCPWillBeLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bonusLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.levelTypeLabelLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.obtainRequirementsLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.playersCanObtainLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.assignedByLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.automaticallyByLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ifPlayerDoesntFulfillLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.issuedByBonusLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.expirationRequirementsLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.levelWillNeverLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.benefitsLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.playerCanExtendLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rewardPlayerLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.separatorBeforeExpireLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.separatorAfterExpireLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.inAfterLayoutControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.levelBenefitDetailsControlItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.levelDetailsGroupControl)).EndInit();
      this.levelDetailsGroupControl.ResumeLayout(false);
      this.levelDetailsGroupControl.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
      this.panelControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.localizationTabControl)).EndInit();
      this.localizationTabControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.iconEdit.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}

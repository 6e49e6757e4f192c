/*
 * Multi-select filter over player levels, keyed by BLBaseGUID and showing level names. Init fills
 * the options from the compPoints level names. When the selector attribute asks for it, an N/A
 * entry for EmptyGuid comes first. Clone copies the selection through the base copy constructor
 * and keeps the includeEmpty flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.ReportsBase.Selectors;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.LevelsFilter {
  /// <summary>
  /// Фильтр уровней игроков.
  /// </summary>
  class LevelsFilter : BaseMultiSelector<BLBaseGUID, string>, IBaseMultiSelector<BLBaseGUID>, ICloneable {
    /// <summary>
    /// Only a LevelSelectorAttribute sets this; otherwise it stays false.
    /// </summary>
    private readonly bool includeEmpty;

    public LevelsFilter() {
    }

    public LevelsFilter(SelectorParameters parameters) {
      var attribute = parameters.Attribute as LevelSelectorAttribute;
      if (attribute != null) {
        includeEmpty = attribute.IncludeEmpty;
      }
    }

    private LevelsFilter(LevelsFilter levelsFilter)
      : base(levelsFilter) {
      includeEmpty = levelsFilter.includeEmpty;
    }

    public void Init(BLPlayerLevelNames playerLevelNames) {
      var levelNames = playerLevelNames.CompPointsLevelNames;
      // A null or empty list of level names throws instead of producing an empty filter.
      if (levelNames == null || !levelNames.Any()) {
        throw new TorsatraException("List of compPoints levels is empty");
      }

      var dictionary = new Dictionary<BLBaseGUID, string>();

      if (includeEmpty) {
        dictionary.Add(BLBaseGUID.EmptyGuid, Properties.Resources.N_A);
      }

      foreach (var keyValuePair in levelNames) {
        // Dictionary.Add throws on a duplicate key, including a level whose key equals EmptyGuid
        // when the N/A entry was added.
        dictionary.Add(keyValuePair.Key, keyValuePair.Value);
      }

      Init(dictionary);
    }

    void IBaseMultiSelector<BLBaseGUID>.SetSelectedIds(IReadOnlyList<BLBaseGUID> keys) {
      SelectItems(keys);
    }

    public ICollection<BLBaseGUID> GetSelectedIds() {
      // ToList returns a new list, so callers cannot change the selection through it.
      return SelectedIds.ToList();
    }

    public override object Clone() {
      return new LevelsFilter(this);
    }
  }
}

/*
 * Lets the user check bonus types in a list and set an amount for the highlighted type, then
 * writes the choice into a BonusSettingsBean. Init must run first: it stores the bean, adds one
 * item per offered type, checks the items the bean already has a setting for, and fills a per-type
 * amount cache. The spin edit edits only the cache entry of the selected item, never the bean.
 * Only Save copies the checked types and their cached amounts into the bean's settings list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using DevExpress.XtraEditors;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common
{
    /// <summary>
    /// The bonuses to give: one check box per offered bonus type and the amount of the selected
    /// type; Save writes the choice back into the bean's settings. With SingleChoice checking a type
    /// unchecks the others.
    /// </summary>
    public class BonusSettingsControl : XtraUserControl
    {
        private readonly CheckedListBox typesListBox = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly SpinEdit amountSpinEdit = new SpinEdit { Name = "bonusAmountSpinEdit", Dock = DockStyle.Bottom, Enabled = false };
        /// <summary>
        /// Holds an amount for every listed type, checked or not, so an edit survives a change of
        /// selection. Init fills it, the spin edit writes to it, and ShowAmount and Save read it.
        /// </summary>
        private readonly Dictionary<BLBaseGUID, decimal> amounts = new Dictionary<BLBaseGUID, decimal>();

        private BonusSettingsBean bean;

        public BonusSettingsControl()
        {
            Controls.Add(typesListBox);
            Controls.Add(amountSpinEdit);
            // Selection decides which type's amount the spin edit shows; checking an item does
            // not.
            typesListBox.SelectedIndexChanged += (sender, e) => ShowAmount();
            typesListBox.ItemCheck += (sender, e) =>
            {
                // The loop runs only when SingleChoice is on and an item is being checked, so
                // unchecking never touches other items. The SetItemChecked calls raise ItemCheck
                // again with Unchecked, which skips the loop, so it does not recurse.
                for (var index = 0; SingleChoice && e.NewValue == CheckState.Checked && index < typesListBox.Items.Count; index++)
                {
                    if (index != e.Index && typesListBox.GetItemChecked(index))
                    {
                        typesListBox.SetItemChecked(index, false);
                    }
                }
            };
            amountSpinEdit.EditValueChanged += (sender, e) =>
            {
                if (SelectedType != null)
                {
                    // A null EditValue stores 0. Writes are skipped while nothing is selected, so
                    // the 0 that ShowAmount shows in that case never reaches the cache.
                    amounts[SelectedType] = System.Convert.ToDecimal(amountSpinEdit.EditValue ?? 0m);
                }
            };
        }

        /// <summary>
        /// One bonus at most, for an owner that holds one.
        /// </summary>
        public bool SingleChoice { get; set; }

        /// <summary>
        /// Null when nothing is selected or the selected item is not a ComboDictionaryItem.
        /// </summary>
        private BLBaseGUID SelectedType => (typesListBox.SelectedItem as ComboDictionaryItem<BLBaseGUID>)?.Key;

        public void Init(BonusSettingsBean bean)
        {
            this.bean = bean;
            // Replaces any earlier OnLoad handler on the bean; the list's Enabled follows the flag
            // the bean passes.
            bean.OnLoad = loaded => typesListBox.Enabled = loaded;
            // Clearing both lets Init be called again for another bean without leftover items or
            // amounts.
            typesListBox.Items.Clear();
            amounts.Clear();

            foreach (var type in bean.BonusTypes)
            {
                // Only the first setting of a type counts. For example, a setting of type A with
                // amount 5 gives item A checked with 5 cached, and a type without a setting gives
                // an unchecked item with 0.
                var setting = bean.BonusSettings.FirstOrDefault(bonusSetting => type.Key.Equals(bonusSetting.Type));
                amounts[type.Key] = setting?.Amount ?? 0m;
                typesListBox.Items.Add(new ComboDictionaryItem<BLBaseGUID>(type.Key, type.Value), setting != null);
            }

            // Resets the spin edit for the current selection, disabling it and showing 0 when
            // nothing is selected.
            ShowAmount();
        }

        private void ShowAmount()
        {
            amountSpinEdit.Enabled = SelectedType != null;
            amountSpinEdit.EditValue = SelectedType != null ? amounts[SelectedType] : 0m;
        }

        /// <summary>
        /// Settings of unchecked types are dropped; a checked type gets its amount, in a new setting
        /// when the amount changed.
        /// </summary>
        public void Save()
        {
            // Before Init there is no bean to write to.
            if (bean == null)
            {
                return;
            }

            // The position in this list must match the CheckedListBox index passed to
            // GetItemChecked, which holds because Init adds every item in order.
            var items = typesListBox.Items.Cast<ComboDictionaryItem<BLBaseGUID>>().ToList();

            for (var index = 0; index < items.Count; index++)
            {
                var type = items[index].Key;
                // Looked up before the branch, so a changed amount replaces the setting at the
                // same position in the list.
                var settingIndex = bean.BonusSettings.FindIndex(setting => type.Equals(setting.Type));

                if (!typesListBox.GetItemChecked(index))
                {
                    // Removes every setting of this type, including duplicates.
                    bean.BonusSettings.RemoveAll(setting => type.Equals(setting.Type));
                }
                else if (settingIndex < 0)
                {
                    // A newly checked type gets its cached amount, which is 0 if the user never
                    // edited it.
                    bean.BonusSettings.Add(new BLBaseBonusSetting(type, amounts[type]));
                }
                else if (bean.BonusSettings[settingIndex].Amount != amounts[type])
                {
                    // A new setting object takes the old one's place instead of the old one being
                    // altered; when the amount is unchanged, the existing object is kept.
                    bean.BonusSettings[settingIndex] = new BLBaseBonusSetting(type, amounts[type]);
                }
            }
        }
    }
}

using System.Linq;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.TransportLayer;
using DevExpress.XtraEditors;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common
{
    /// <summary>
    /// The bonuses to give: one check box per offered bonus type; Save writes the choice back
    /// into the bean's settings.
    /// </summary>
    public class BonusSettingsControl : XtraUserControl
    {
        private readonly CheckedListBox typesListBox = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        private BonusSettingsBean bean;

        public BonusSettingsControl()
        {
            Controls.Add(typesListBox);
        }

        public void Init(BonusSettingsBean bean)
        {
            this.bean = bean;
            bean.OnLoad = loaded => typesListBox.Enabled = loaded;
            typesListBox.Items.Clear();

            foreach (var type in bean.BonusTypes)
            {
                typesListBox.Items.Add(new ComboDictionaryItem<BLBaseGUID>(type.Key, type.Value),
                    bean.BonusSettings.Any(setting => type.Key.Equals(setting.Type)));
            }
        }

        /// <summary>
        /// Settings of unchecked types are dropped; a checked type without one gets one.
        /// </summary>
        public void Save()
        {
            if (bean == null)
            {
                return;
            }

            var items = typesListBox.Items.Cast<ComboDictionaryItem<BLBaseGUID>>().ToList();

            for (var index = 0; index < items.Count; index++)
            {
                var type = items[index].Key;

                if (!typesListBox.GetItemChecked(index))
                {
                    bean.BonusSettings.RemoveAll(setting => type.Equals(setting.Type));
                }
                else if (!bean.BonusSettings.Any(setting => type.Equals(setting.Type)))
                {
                    bean.BonusSettings.Add(new BLBaseBonusSetting(new TAbstractBonusSetting { type = type.PrepareGuid() }, null));
                }
            }
        }
    }
}

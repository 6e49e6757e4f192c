/*
 * Shows the GeoIP providers of a GeoIpBean and lets the user save a provider's update period,
 * activate the provider, update its database and look up where an IP address is. Each button
 * starts a bean request and disables the buttons. The bean later calls one of its UpdateGUIAfter
 * callbacks, which the form runs on the UI thread through Invoke. Those callbacks turn the buttons
 * back on through ShowProvider, or turn on only the check button after an IP check. The provider
 * list is filled once, and picking another provider writes the type to the bean and asks the bean
 * to change provider.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.GeoIP
{
    /// <summary>
    /// The GeoIP providers: the chosen provider's state and update period, its activation and
    /// database update, and where an IP address is as the active provider says. The buttons stay
    /// disabled while a request runs.
    /// </summary>
    internal class GeoIpForm : BaseForm
    {
        private const string IP_INVALID = "Enter an IPv4 or IPv6 address";
        private const string UPDATE_PERIOD_INVALID = "The update period is one day or more";

        private readonly GeoIpBean bean;
        private readonly ComboBoxEdit providerTypeComboBoxEdit = new ComboBoxEdit { Name = "providerTypeComboBoxEdit" };
        private readonly LabelControl stateLabelControl = new LabelControl { Name = "stateLabelControl" };
        private readonly SpinEdit updatePeriodSpinEdit = new SpinEdit { Name = "updatePeriodSpinEdit" };
        private readonly SimpleButton saveSimpleButton = new SimpleButton { Name = "saveSimpleButton", Text = "Save" };
        private readonly SimpleButton activateSimpleButton = new SimpleButton { Name = "activateSimpleButton", Text = "Activate" };
        private readonly SimpleButton updateDbSimpleButton = new SimpleButton { Name = "updateDbSimpleButton", Text = "Update database" };
        private readonly TextEdit ipTextEdit = new TextEdit { Name = "ipTextEdit" };
        private readonly SimpleButton checkIpSimpleButton = new SimpleButton { Name = "checkIpSimpleButton", Text = "Check IP" };
        private readonly LabelControl locationLabelControl = new LabelControl { Name = "locationLabelControl" };
        private readonly DXErrorProvider dxErrorProvider = new DXErrorProvider();
        /// <summary>
        /// Two columns: captions sized to their text, controls filling the rest; AddRow adds a
        /// caption, then a control, so each pair takes one row.
        /// </summary>
        private readonly TableLayoutPanel layoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };

        public GeoIpForm(GeoIpBean bean)
        {
            this.bean = bean;

            Text = "GeoIP providers";
            ClientSize = new Size(480, 230);
            dxErrorProvider.ContainerControl = this;
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            AddRow("Provider:", providerTypeComboBoxEdit);
            AddRow("State:", stateLabelControl);
            AddRow("Update every (days):", updatePeriodSpinEdit);
            // An empty caption still takes the first cell, so the buttons land in the second
            // column and the rows below stay paired.
            AddRow(string.Empty, new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, Controls = { saveSimpleButton, activateSimpleButton, updateDbSimpleButton } });
            AddRow("IP address:", ipTextEdit);
            AddRow(string.Empty, checkIpSimpleButton);
            AddRow("Location:", locationLabelControl);
            Controls.Add(layoutPanel);

            // The provider can only be picked from the list, not typed.
            providerTypeComboBoxEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // Everything stays off until a bean callback turns it on.
            EnableButtons(false);

            // Each callback wraps its work in Invoke, so the controls are changed on the UI thread
            // whichever thread the bean calls from.
            bean.UpdateGUIAfterLoading = OnLoad;
            // Save, activation and database update end the same way: the provider is shown again
            // with the buttons on, and a failure also shows an error message.
            bean.UpdateGUIAfterSaving = isDone => OnProviderChanged(isDone, "The provider was not saved.");
            bean.UpdateGUIAfterActivationProvider = isDone => OnProviderChanged(isDone, "The provider was not activated.");
            bean.UpdateGUIAfterUpdateDb = isDone => OnProviderChanged(isDone, "The provider's database was not updated.");
            bean.UpdateGUIAfterIpChecking = OnIpChecked;
            saveSimpleButton.Click += saveSimpleButton_Click;
            // Run disables the buttons before the request starts.
            activateSimpleButton.Click += (sender, e) => Run(bean.ActivateProvider);
            updateDbSimpleButton.Click += (sender, e) => Run(bean.UpdateDB);
            checkIpSimpleButton.Click += checkIpSimpleButton_Click;
        }

        private void AddRow(string caption, Control control)
        {
            // Filling its cell makes the control stretch with the percent column.
            control.Dock = DockStyle.Fill;
            layoutPanel.Controls.Add(new LabelControl { Text = caption });
            layoutPanel.Controls.Add(control);
        }

        /// <summary>
        /// The first successful load fills the provider list and selects the bean's type; each load
        /// shows the selected provider.
        /// </summary>
        private void OnLoad(bool isLoaded)
        {
            Invoke(new MethodInvoker(() =>
            {
                // Checking Count means the list is filled and the handler subscribed only once; a
                // later load only refreshes the provider shown.
                if (isLoaded && providerTypeComboBoxEdit.Properties.Items.Count == 0)
                {
                    var items = bean.ProviderTypes.Select(pair => new ComboDictionaryItem<BLBaseGUID>(pair.Key, pair.Value)).ToList();
                    providerTypeComboBoxEdit.Properties.Items.AddRange(items.ToArray());
                    // If the bean's type is not in the list, FindIndex gives -1 and nothing is
                    // selected.
                    providerTypeComboBoxEdit.SelectedIndex = items.FindIndex(item => item.Key.Equals(bean.SelectedProviderType));
                    // Subscribed after SelectedIndex is set, so the first selection does not call
                    // ChangeProvider.
                    providerTypeComboBoxEdit.SelectedIndexChanged += providerTypeComboBoxEdit_SelectedIndexChanged;
                }

                // A failed load shows the provider with every control disabled.
                ShowProvider(isLoaded);
            }));
        }

        private void OnProviderChanged(bool isDone, string failure)
        {
            Invoke(new MethodInvoker(() =>
            {
                // Always true, so the buttons come back even after a failure and the user can try
                // again.
                ShowProvider(true);
                if (!isDone)
                {
                    MessageHelper.ShowErrorMessage(failure);
                }
            }));
        }

        private void OnIpChecked(bool isChecked)
        {
            Invoke(new MethodInvoker(() =>
            {
                var location = bean.IpLocation;
                // Example: Country "France", an empty Region and City "Paris" read "France,
                // Paris"; a null location reads "Unknown", and a failed check leaves the label
                // empty.
                locationLabelControl.Text = !isChecked ? string.Empty
                    : location == null ? "Unknown" : string.Join(", ", new[] { location.Country, location.Region, location.City }.Where(part => !string.IsNullOrEmpty(part)));
                // The IP check disabled only this button, so only this one is turned back on.
                checkIpSimpleButton.Enabled = true;
            }));
        }

        private void ShowProvider(bool enabled)
        {
            var provider = bean.SelectedProvider;

            // Example: an active provider never updated and now updating reads "Active, released
            // …, updated never, update in progress"; a missing date reads "never".
            stateLabelControl.Text = provider == null ? string.Empty
                : (provider.Active ? "Active" : "Not active") + ", released " + FormatDate(provider.ReleaseDate) + ", updated " + FormatDate(provider.LastUpdateDate)
                  + (provider.UpdateInProgress ? ", update in progress" : string.Empty);
            // With no provider selected the spin edit is left empty.
            updatePeriodSpinEdit.EditValue = provider?.UpdatePeriodDays;
            // Old error marks are removed because the values they referred to have just been
            // replaced.
            dxErrorProvider.ClearErrors();
            EnableButtons(enabled);
        }

        private static string FormatDate(DateTime? date)
        {
            // The "d" pattern gives the short date of the current culture.
            return date?.ToString("d") ?? "never";
        }

        private void EnableButtons(bool enabled)
        {
            // All three provider buttons need a provider; Activate also needs it to be inactive,
            // and Update database needs no update to be running.
            var provider = bean.SelectedProvider;

            saveSimpleButton.Enabled = enabled && provider != null;
            activateSimpleButton.Enabled = enabled && provider != null && !provider.Active;
            updateDbSimpleButton.Enabled = enabled && provider != null && !provider.UpdateInProgress;
            providerTypeComboBoxEdit.Enabled = enabled;
            checkIpSimpleButton.Enabled = enabled;
        }

        /// <summary>
        /// The buttons go off before the request, so a second click cannot start another request
        /// while this one runs; the bean's callback turns them back on.
        /// </summary>
        private void Run(SimpleHandler request)
        {
            EnableButtons(false);
            request();
        }

        private void providerTypeComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // EditValue holds the ComboDictionaryItem itself, and its Key is the provider type.
            bean.SelectedProviderType = ((ComboDictionaryItem<BLBaseGUID>)providerTypeComboBoxEdit.EditValue).Key;
            bean.ChangeProvider();
        }

        private void saveSimpleButton_Click(object sender, EventArgs e)
        {
            // Example: 7 passes, while 0, 2.5 and empty text fail; the Truncate check rejects
            // fractions before the cast to int below could drop them.
            var isValid = decimal.TryParse(Convert.ToString(updatePeriodSpinEdit.EditValue), out var days) && days >= 1 && days == decimal.Truncate(days);
            dxErrorProvider.SetError(updatePeriodSpinEdit, isValid ? null : UPDATE_PERIOD_INVALID);
            if (!isValid)
            {
                return;
            }

            // The period is written onto the selected provider, then Save is run.
            bean.SelectedProvider.UpdatePeriodDays = (int)days;
            Run(bean.Save);
        }

        /// <summary>
        /// Only a full address is asked about: four dotted numbers or an IPv6 address.
        /// </summary>
        private void checkIpSimpleButton_Click(object sender, EventArgs e)
        {
            // Convert.ToString turns a null EditValue into an empty string, which then fails the
            // parse.
            var ip = Convert.ToString(ipTextEdit.EditValue).Trim();
            var isValid = IPAddress.TryParse(ip, out var address) && (address.AddressFamily == AddressFamily.InterNetworkV6 || ip.Split('.').Length == 4);
            dxErrorProvider.SetError(ipTextEdit, isValid ? null : IP_INVALID);
            if (!isValid)
            {
                return;
            }

            // The trimmed text goes to the bean, and the label is cleared so an old location is
            // not shown beside the new address.
            bean.Ip = ip;
            locationLabelControl.Text = string.Empty;
            checkIpSimpleButton.Enabled = false;
            bean.CheckIP();
        }
    }
}

/*
 * WinForms dialog built in code on a two-column table of labelled editors. It shares
 * AuthorizationViaUserBean with AuthorizationViaUserActionLogic. The user type combo writes the
 * chosen type into the bean, and the Authorize button passes the login to the callback. The logic
 * reports back through bean.UpdateGUIAfterLoading, which fills in the login and password.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Authorization
{
    /// <summary>
    /// Shows the login and one-time password of a user. With authorize set the operator chooses
    /// the user type and enters the login first; without, the user is given and the form waits.
    /// </summary>
    internal class AuthorizationViaUserForm : BaseForm
    {
        private readonly AuthorizationViaUserBean bean;
        private readonly ComboBoxEdit userTypeComboBoxEdit = new ComboBoxEdit { Name = "userTypeComboBoxEdit" };
        private readonly TextEdit loginTextEdit = new TextEdit { Name = "loginTextEdit" };
        private readonly TextEdit passwordTextEdit = new TextEdit { Name = "passwordTextEdit" };
        private readonly SimpleButton authorizeSimpleButton = new SimpleButton { Name = "authorizeSimpleButton", Text = "Authorize" };
        private readonly LabelControl statusLabelControl = new LabelControl { Name = "statusLabelControl" };

        public AuthorizationViaUserForm(AuthorizationViaUserBean bean, IReadOnlyDictionary<BLBaseGUID, string> userTypes, Action<string> authorize)
        {
            this.bean = bean;
            var layoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };

            Text = "Authorization via user";
            ClientSize = new Size(360, 160);
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // Each tuple is a label and its editor. The empty label keeps the button in the second
            // column.
            foreach (var row in new (string, Control)[] { ("User type:", userTypeComboBoxEdit), ("Login:", loginTextEdit), ("Password:", passwordTextEdit), ("", authorizeSimpleButton) })
            {
                row.Item2.Dock = DockStyle.Fill;
                layoutPanel.Controls.Add(new LabelControl { Text = row.Item1 });
                layoutPanel.Controls.Add(row.Item2);
            }
            // The status label spans both columns as the last row.
            layoutPanel.Controls.Add(statusLabelControl);
            layoutPanel.SetColumnSpan(statusLabelControl, 2);
            Controls.Add(layoutPanel);

            // The user can only pick from the list, not type a value.
            userTypeComboBoxEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            userTypeComboBoxEdit.Properties.Items.AddRange(userTypes.Select(pair => new ComboDictionaryItem<BLBaseGUID>(pair.Key, pair.Value)).ToArray());
            // IndexOf gives -1 when the bean's type is not among the dictionary keys, which leaves
            // nothing selected. The handler is attached only after this, so setting the index here
            // does not write back into the bean.
            userTypeComboBoxEdit.SelectedIndex = userTypes.Keys.ToList().IndexOf(bean.UserType);
            userTypeComboBoxEdit.SelectedIndexChanged += OnUserTypeChanged;
            // Without a callback the user is already given, so the type and login are locked and
            // the button is hidden.
            userTypeComboBoxEdit.Enabled = loginTextEdit.Enabled = authorizeSimpleButton.Visible = authorize != null;
            passwordTextEdit.Properties.ReadOnly = true;
            statusLabelControl.Text = authorize == null ? "Loading..." : null;
            authorizeSimpleButton.Click += (sender, e) =>
            {
                // Stays disabled until OnLoaded re-enables it, so a second click cannot start
                // another request meanwhile.
                authorizeSimpleButton.Enabled = false;
                statusLabelControl.Text = "Loading...";
                authorize(Convert.ToString(loginTextEdit.EditValue));
            };
            bean.UpdateGUIAfterLoading = OnLoaded;
        }

        private void OnUserTypeChanged(object sender, EventArgs e)
        {
            var userType = (ComboDictionaryItem<BLBaseGUID>)userTypeComboBoxEdit.EditValue;
            bean.UserType = userType.Key;
            bean.UserTypeName = userType.Value;
        }

        private void OnLoaded(bool isLoaded)
        {
            // Invoke runs the update on the thread that owns the form, because the callback
            // arrives after an awaited server call.
            Invoke(new MethodInvoker(() =>
            {
                var info = bean.AuthorizationInfo;
                // On failure the typed login is kept, and the password is cleared because info is
                // then null.
                loginTextEdit.EditValue = isLoaded ? info.Login : loginTextEdit.EditValue;
                passwordTextEdit.EditValue = info?.Password;
                // With no type name this reads "No one-time authorization for this user".
                statusLabelControl.Text = isLoaded ? null : "No one-time authorization for this " + (bean.UserTypeName ?? "user");
                authorizeSimpleButton.Enabled = true;
            }));
        }
    }
}

/*
 * Shows an object's properties in a property grid, either read-only or with a Save button. With no
 * saver, a read-only attribute is added to the object through TypeDescriptor and removed when the
 * card closes. With a saver, Save awaits its result: a loaded result refreshes the controller's
 * selected object and closes the card, otherwise an error message is shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager
{
    /// <summary>
    /// Card of an object: its properties, editable and saved through the saver when one is given.
    /// </summary>
    internal class ObjectCardForm : Form
    {
        public ObjectCardForm(BLBase obj, ISaver saver, IController controller)
        {
            Text = obj.GetType().Name;
            Width = 480;
            Height = 560;

            if (saver == null)
            {
                // The mark lasts as long as this card: the same object may be opened for editing later.
                var readOnly = TypeDescriptor.AddAttributes(obj, new ReadOnlyAttribute(true));

                // Removing the provider that AddAttributes returned takes away only this card's
                // read-only mark.
                FormClosed += (sender, e) => TypeDescriptor.RemoveProvider(readOnly, obj);
            }

            Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = obj, ToolbarVisible = false });

            if (saver != null)
            {
                var save = new Button { Text = "Save", Dock = DockStyle.Bottom };

                save.Click += async (sender, e) =>
                {
                    try
                    {
                        // A result that is not loaded keeps the card open, so the edits stay and
                        // Save can be pressed again.
                        if ((await saver.Save(obj)).IsLoaded)
                        {
                            controller.RefreshSelectedObject();
                            Close();
                        }
                        else
                        {
                            MessageHelper.ShowErrorMessage("The object was not saved.");
                        }
                    }
                    catch (Exception error)
                    {
                        MessageHelper.ProcessError(error);
                    }
                };
                // The button is added after the filling grid, so it is docked first and the grid
                // takes the space above it.
                Controls.Add(save);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    /// <summary>
    /// Action on the selected objects of type T that it can run on: it asks the Yes/No question of
    /// one or of several objects, then runs. Nothing is asked when none is left.
    /// </summary>
    public abstract class SimpleReportAction<T> : MultiSelectionReportAction where T : BLBase
    {
        protected abstract string YesButtonText { get; }

        protected abstract string NoButtonText { get; }

        protected virtual IReadOnlyList<T> GetExecutableObjects(IEnumerable<T> objects, IServer server)
        {
            return objects.ToList();
        }

        protected abstract string GetSingleMessage(T singleObject);

        protected abstract string GetMultiMessage(IReadOnlyList<T> objects);

        protected abstract Task Execute(IReadOnlyList<T> objects, IServer server);

        protected override async void Execute(IList<BLBase> selectedObjects, IServer server)
        {
            try
            {
                var objects = GetExecutableObjects(selectedObjects.Cast<T>(), server);

                if (objects.Count > 0
                    && MessageHelper.ShowQuestionMessageYesNo(objects.Count == 1 ? GetSingleMessage(objects[0]) : GetMultiMessage(objects)) == DialogResult.Yes)
                {
                    await Execute(objects, server);
                }
            }
            catch (Exception e)
            {
                MessageHelper.ProcessError(e);
            }
        }
    }
}

using System;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    /// <summary>
    /// Base of the actions of the report and action trees. Call runs the action only in the Normal
    /// state; an error is shown through MessageHelper.
    /// </summary>
    public abstract class ActionBase : ITreeConfigActionItem, IAction
    {
        public virtual string KeyGesture => null;

        /// <summary>
        /// The one permission the action needs; null needs none.
        /// </summary>
        protected virtual string Permission => null;

        public abstract string GetCaption();

        public virtual bool IsTestOnly()
        {
            return false;
        }

        public virtual PermissionsInfo GetPermissions()
        {
            return new PermissionsInfo(Permission);
        }

        public abstract ActionState CheckActionState(ActionArgs args);

        public void Call(ActionArgs args)
        {
            try
            {
                if (CheckActionState(args) == ActionState.Normal)
                {
                    Execute(args);
                }
            }
            catch (Exception e)
            {
                MessageHelper.ProcessError(e);
            }
        }

        protected abstract void Execute(ActionArgs args);
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.Helpers;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// Hands objects changed on a server to every registered viewer, on the calling thread.
    /// </summary>
    public class ReloadNotifyManager
    {
        private readonly List<IViewer> viewers = new List<IViewer>();

        private ReloadNotifyManager()
        {
        }

        public static ReloadNotifyManager Instance { get; } = new ReloadNotifyManager();

        public void Register(IViewer viewer)
        {
            lock (viewers)
            {
                if (!viewers.Contains(viewer))
                {
                    viewers.Add(viewer);
                }
            }
        }

        public void Unregister(IViewer viewer)
        {
            lock (viewers)
            {
                viewers.Remove(viewer);
            }
        }

        /// <summary>
        /// Each viewer gets the objects of its row type.
        /// </summary>
        public void Notify(IReadOnlyList<BLBase> objects, IReadOnlyList<object> parameters = null)
        {
            Notify(type => objects.Where(type.IsInstanceOfType).ToList(), parameters);
        }

        /// <summary>
        /// Each viewer gets the objects made of its row type; one that gets none is not told. A
        /// viewer that fails is logged and the others still get their objects.
        /// </summary>
        public void Notify(Func<Type, IReadOnlyList<BLBase>> objectsOf, IReadOnlyList<object> parameters = null)
        {
            IViewer[] current;

            lock (viewers)
            {
                current = viewers.ToArray();
            }

            foreach (var viewer in current)
            {
                try
                {
                    var objects = objectsOf(viewer.TypeObject);

                    if (objects.Count > 0)
                    {
                        viewer.Refresh(objects, parameters);
                    }
                }
                catch (Exception e)
                {
                    MessageHelper.LogError("Refresh of " + viewer.GetType().Name + " failed", e);
                }
            }
        }
    }
}

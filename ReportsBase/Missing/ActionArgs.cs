namespace Com.Torsatra.ServiceManager.ReportsBase
{
    /// <summary>
    /// What an action is called with: the controller of the explorer it was started from.
    /// </summary>
    public class ActionArgs
    {
        public ActionArgs(IController controller)
        {
            Controller = controller;
        }

        public IController Controller { get; }
    }
}

namespace Com.Torsatra.ServiceManager.ReportsBase.xaml.Action.SelectionAction
{
    /// <summary>
    /// The single-selection action base, under the namespace some actions import it from.
    /// </summary>
    public abstract class SingleSelectionAction : ReportsBase.SingleSelectionAction
    {
    }
}

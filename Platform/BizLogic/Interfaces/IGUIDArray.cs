namespace Com.Torsatra.ServiceManager.BizLogic.Interfaces
{
    /// <summary>
    /// Filter type of reports loaded with the array of their context objects' ids.
    /// </summary>
    public interface IGUIDArray
    {
    }
}

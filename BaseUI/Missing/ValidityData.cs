namespace Com.Torsatra.ServiceManager.BaseUI
{
    /// <summary>
    /// Validation settings handed to an editor converter.
    /// </summary>
    public class ValidityData
    {
    }
}

/*
 * A contract for entries in an action tree: a caption and a test-only flag.
 */
namespace Com.Torsatra.ServiceManager.ReportsBase.Descriptors
{
    public interface ITreeConfigActionItem
    {
        string GetCaption();

        bool IsTestOnly();
    }
}

/*
 * Icons a node can have; None is 0 and so the default.
 */
namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC
{
    public enum NodeIcon
    {
        None,
        Node,
        Folder,
        Folder2,
        Filter
    }
}

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC
{
    /// <summary>
    /// What the navigator needs of the model object behind a tree node.
    /// </summary>
    public interface INodeInfo
    {
        string NodeInfo { get; }

        void CopyServerInfoToClipboard();
    }
}

namespace Com.Torsatra.ServiceManager.CommManagers
{
    /// <summary>
    /// A server method: the transport is given its Name, messages show its Caption.
    /// </summary>
    public class MethodId
    {
        public MethodId(string name, string caption)
        {
            Name = name;
            Caption = caption;
        }

        public string Name { get; }

        public string Caption { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}

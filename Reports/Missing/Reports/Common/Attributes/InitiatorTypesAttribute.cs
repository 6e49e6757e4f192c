using System;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Attributes
{
    /// <summary>
    /// The initiator types an initiator filter property offers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class InitiatorTypesAttribute : Attribute
    {
        public InitiatorTypesAttribute(params InitiatorType[] types)
        {
            Types = types;
        }

        public InitiatorType[] Types { get; }
    }
}

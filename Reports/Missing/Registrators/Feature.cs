using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.Torsatra.ServiceManager.Reports.Registrators
{
    public enum FeatureOperator
    {
        And,

        Or
    }

    /// <summary>
    /// What the member needs to be shown: all (And) or any (Or) of the features.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class Feature : Attribute
    {
        public Feature(params FeatureKeys[] keys)
            : this(FeatureOperator.And, keys)
        {
        }

        public Feature(FeatureOperator featureOperator, params FeatureKeys[] keys)
        {
            Operator = featureOperator;
            Keys = keys;
        }

        public FeatureOperator Operator { get; }

        public IReadOnlyList<FeatureKeys> Keys { get; }

        public virtual bool IsEnabled(ICollection<FeatureKeys> features)
        {
            return Operator == FeatureOperator.And ? Keys.All(features.Contains) : Keys.Any(features.Contains);
        }
    }

    /// <summary>
    /// The member is shown only while the features are not on.
    /// </summary>
    public class FeatureNot : Feature
    {
        public FeatureNot(params FeatureKeys[] keys)
            : base(keys)
        {
        }

        public override bool IsEnabled(ICollection<FeatureKeys> features)
        {
            return !base.IsEnabled(features);
        }
    }
}

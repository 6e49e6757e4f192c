/*
 * Backs a single-select alias filter offering "Is set", "Is not set" or a typed custom value.
 * AliasSelector translates between those strings and a BLAliasFilterValue. That value holds either
 * a set/not-set flag or a mask, and each setter clears the other. CreateTransport sends that state
 * to the server. Clone copies the value, so a clone can be edited without changing the source.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;
using System;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters
{
    public class AliasSelector : ICustomItemSingleSelector, ICloneable, ISelectorValue
    {
        private const string CUSTOM_VALUE_ITEM = "Custom value";
        private const string IS_SET_ITEM = "Is set";
        private const string IS_NOT_SET_ITEM = "Is not set";

        /// <summary>
        /// The selector's Items; CustomItem returns its first entry.
        /// </summary>
        private readonly List<string> items = new List<string>
        {
            CUSTOM_VALUE_ITEM,
            IS_SET_ITEM,
            IS_NOT_SET_ITEM
        };

        public AliasSelector()
        {
            Value = new BLAliasFilterValue();
        }

        private AliasSelector(AliasSelector selector)
        {
            // Copies the value object, so changes made through the clone leave the source as it is.
            Value = CopyValue(selector.Value);
        }

        private static BLAliasFilterValue CopyValue(BLAliasFilterValue source)
        {
            var copy = new BLAliasFilterValue();
            // A flag is copied in preference to a mask, and a null source gives an empty copy.
            if (source?.AliasIsSet != null)
            {
                copy.SetIsSet(source.AliasIsSet.Value);
            }
            else if (source?.AliasMask != null)
            {
                copy.SetMask(source.AliasMask);
            }

            return copy;
        }

        public BLAliasFilterValue Value { get; private set; }

        public object Clone()
        {
            return new AliasSelector(this);
        }

        IReadOnlyList<object> ICustomItemSingleSelector.Items => items;

        object ICustomItemSingleSelector.CustomItem => CUSTOM_VALUE_ITEM;

        /// <summary>
        /// Assigning a non-string throws InvalidCastException. Null passes the cast and reaches
        /// SetMask(null), which clears both the flag and the mask.
        /// </summary>
        object ICustomItemSingleSelector.SelectedValue { get => GetValue(); set => SetValue((string)value); }

        private void SetValue(string value)
        {
            switch (value)
            {
                case IS_SET_ITEM:
                    Value.SetIsSet(true);
                    break;

                case IS_NOT_SET_ITEM:
                    Value.SetIsSet(false);
                    break;

                default:
                    // Any other string becomes the mask, including the text "Custom value" itself.
                    Value.SetMask(value);
                    break;
            }
        }

        private string GetValue()
        {
            if (Value.AliasIsSet.HasValue)
            {
                return Value.AliasIsSet.Value ? IS_SET_ITEM : IS_NOT_SET_ITEM;
            }

            // A whitespace-only mask reads back as null, the same as no selection.
            if (!string.IsNullOrWhiteSpace(Value.AliasMask))
            {
                return Value.AliasMask;
            }

            return null;
        }

        /// <summary>
        /// The assigned object is stored as given, not copied; any other type throws
        /// InvalidCastException.
        /// </summary>
        object ISelectorValue.Object { get => Value; set => Value = (BLAliasFilterValue)value; }
    }

    [Serializable]
    public class BLAliasFilterValue
    {
        public BLAliasFilterValue()
        {
        }

        public bool? AliasIsSet { get; private set; }

        public string AliasMask { get; private set; }

        public void SetIsSet(bool isSet)
        {
            // Setting the flag drops the mask, so at most one condition is active.
            AliasIsSet = isSet;
            AliasMask = null;
        }

        public void SetMask(string mask)
        {
            // Setting a mask, even null, drops the flag.
            AliasMask = mask;
            AliasIsSet = null;
        }

        public TAliasFilterValue CreateTransport()
        {
            return new TAliasFilterValue
            {
                aliasIsSet = AliasIsSet,
                aliasMask = AliasMask.PrepareString(),
            };
        }
    }
}

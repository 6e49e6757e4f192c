using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.ReportsBase.Selectors
{
    /// <summary>
    /// Marks a filter field chosen from the items of a dictionary of the server.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DictionarySelectorAttribute : Attribute
    {
        public DictionarySelectorAttribute(string dictionaryId, bool includeEmpty)
        {
            DictionaryId = dictionaryId;
            IncludeEmpty = includeEmpty;
        }

        public string DictionaryId { get; }

        public bool IncludeEmpty { get; }
    }

    /// <summary>
    /// A choice of some items of a dictionary; nothing chosen lets every item through.
    /// </summary>
    [Serializable]
    public class ListSelector : BaseMultiSelector<BLBaseGUID, string>, IBaseMultiSelector<BLBaseGUID>
    {
        public ListSelector()
        {
        }

        public ListSelector(SelectorParameters parameters)
        {
            DictionaryId = (parameters.Attribute as DictionarySelectorAttribute)?.DictionaryId;
        }

        private ListSelector(ListSelector selector)
            : base(selector)
        {
            DictionaryId = selector.DictionaryId;
        }

        /// <summary>
        /// The dictionary whose items the editor puts in (Init).
        /// </summary>
        public string DictionaryId { get; }

        public void SetSelectedIds(IReadOnlyList<BLBaseGUID> keys)
        {
            SelectItems(keys);
        }

        public ICollection<BLBaseGUID> GetSelectedIds()
        {
            return SelectedIds.ToList();
        }

        public override object Clone()
        {
            return new ListSelector(this);
        }
    }
}

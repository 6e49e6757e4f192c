/*
 * Declares attribute classes whose constructors store their arguments in get-only properties, plus
 * marker attributes that carry no data. Two of them fix a category name and order for
 * OrderedCategoryAttribute. EditMaskKeys is a flags enum, so one EditMaskStringAttribute can
 * combine several mask keys. None of the AttributeUsage lines sets AllowMultiple, so each
 * attribute may appear at most once on its target.
 */
using System;
using Com.Torsatra.ServiceManager.BaseUI;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    // Attributes that describe how business objects, reports and filters are shown and stored.

    public class CommonCategoryAttribute : OrderedCategoryAttribute
    {
        /// <summary>
        /// Fixes the category name and order 0. FilterCategoryAttribute also uses order 0, so both
        /// categories share the same order value.
        /// </summary>
        public CommonCategoryAttribute()
            : base("Common", 0)
        {
        }
    }

    public class FilterCategoryAttribute : OrderedCategoryAttribute
    {
        public FilterCategoryAttribute()
            : base("Filter", 0)
        {
        }
    }

    /// <summary>
    /// Limited to classes. Since AllowMultiple defaults to false, a class carries at most one
    /// version string.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ClassVersionAttribute : Attribute
    {
        public ClassVersionAttribute(string version)
        {
            Version = version;
        }

        public string Version { get; }
    }

    /// <summary>
    /// The report is loaded page by page.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PagingAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class DescriptionTextAttribute : Attribute
    {
        public DescriptionTextAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayFormatStringAttribute : Attribute
    {
        public DisplayFormatStringAttribute(string format)
        {
            Format = format;
        }

        public string Format { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class EditMaskStringAttribute : Attribute
    {
        /// <summary>
        /// Mask may hold several EditMaskKeys flags at once. For example, Money |
        /// MaskOnlyNonZeroValue is 16 | 32 = 48.
        /// </summary>
        public EditMaskStringAttribute(EditMaskKeys mask)
        {
            Mask = mask;
        }

        public EditMaskKeys Mask { get; }
    }

    /// <summary>
    /// Each member is a distinct bit from 1 to 256, so values combine with | and are tested with
    /// &amp;. No member is zero, so a value of 0 has no name.
    /// </summary>
    [Flags]
    public enum EditMaskKeys
    {
        Common = 1,
        AllCharacters = 1 << 1,
        AOLowerCase = 1 << 2,
        Symbols = 1 << 3,
        Money = 1 << 4,
        MaskOnlyNonZeroValue = 1 << 5,
        MONEY_MONEY = 1 << 6,
        DOUBLE_6_2 = 1 << 7,
        StringCaseInsensitiveWildcard = 1 << 8
    }

    /// <summary>
    /// The column is grouped by this property, Index giving the group level.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GroupByAttribute : Attribute
    {
        public GroupByAttribute(int index)
        {
            Index = index;
        }

        public int Index { get; }
    }

    /// <summary>
    /// The value is a link; Show tells whether its button is shown, LinkKey names the link.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ShowLinkButtonAttribute : Attribute
    {
        /// <summary>
        /// The parameterless form shows the button, and LinkKey stays null.
        /// </summary>
        public ShowLinkButtonAttribute()
            : this(true)
        {
        }

        public ShowLinkButtonAttribute(bool show)
        {
            Show = show;
        }

        /// <summary>
        /// Chains to this(true) first, so giving a link key always shows the button as well.
        /// </summary>
        public ShowLinkButtonAttribute(string linkKey)
            : this(true)
        {
            LinkKey = linkKey;
        }

        public bool Show { get; }

        public string LinkKey { get; }
    }

    /// <summary>
    /// This and the following attributes have no members, so only their presence on a property
    /// matters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class MemoStringAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class DefaultHiddenAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class HideInCardAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class RequiredAttribute : Attribute
    {
    }

    /// <summary>
    /// The property holds the currency code of the row's money values.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class RowCurrencyColumnAttribute : Attribute
    {
    }
}

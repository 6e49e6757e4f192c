/*
 * Each editor is a FilterFieldViewModel holding a caption, the converter's editor and a callback
 * that writes the converter's value back into the filter property. Edits therefore reach the
 * filter only when that callback runs, except for strings, which get a direct setter through
 * ForString. List selectors tied to a dictionary are filled from the server's session data each
 * time an editor is made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.GameFilterItem;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.ReportsBase.Selectors;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.LayoutEditorsControl.GUIConverters;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters
{
    /// <summary>
    /// The editors of a filter's fields ([FilterCategory] properties, in the filter's order) for
    /// the panel above the grid, each through the GUI converter of its type: text, periods, yes/no,
    /// numbers, player levels, grouped (remote games) and list selectors (a dictionary's items for
    /// a ListSelector). A selector the filter lacks is made from the attribute of its property or
    /// field. Fields of other types get no editor.
    /// </summary>
    public static class FilterFieldEditors
    {
        public static IReadOnlyList<FilterFieldViewModel> Create(BLBaseFilter filter)
        {
            // A null order means every field keeps reflection order.
            var order = filter.GetOrderProperties() ?? new string[0];

            // IndexOf gives -1 for names not in the order, so those come first, and OrderBy is
            // stable. With order B, A and properties A, B, C, the result is C, B, A.
            return filter.GetType().GetProperties()
                .Where(property => property.CanWrite && property.IsDefined(typeof(FilterCategoryAttribute), true))
                .OrderBy(property => Array.IndexOf(order, property.Name))
                .Select(property => Create(filter, property))
                .Where(field => field != null)
                .ToList();
        }

        private static FilterFieldViewModel Create(BLBaseFilter filter, PropertyInfo property)
        {
            // The caption is the DisplayText attribute's ToString, or the property name when there
            // is no such attribute.
            var caption = property.GetCustomAttribute<DisplayTextAttribute>()?.ToString() ?? property.Name;
            var type = property.PropertyType;

            if (type == typeof(string))
            {
                return FilterFieldViewModel.ForString(caption, (string)property.GetValue(filter), value => property.SetValue(filter, value));
            }

            if (type == typeof(BLDateTimeRange))
            {
                var converter = new DateRangeGUIConverter { Value = property.GetValue(filter) };

                return new FilterFieldViewModel(caption, converter.Editor, () => property.SetValue(filter, converter.Value));
            }

            if (type == typeof(bool))
            {
                var converter = new CheckGUIConverter(property.GetCustomAttribute<DescriptionTextAttribute>()?.Text) { Value = property.GetValue(filter) };

                return new FilterFieldViewModel(caption, converter.Editor, () => property.SetValue(filter, converter.Value));
            }

            // Only nullable decimal and int are handled here; a plain int or decimal property
            // falls through and gets no editor.
            if (type == typeof(decimal?) || type == typeof(int?))
            {
                var converter = new NumberGUIConverter(type) { Value = property.GetValue(filter) };

                return new FilterFieldViewModel(caption, converter.Editor, () => property.SetValue(filter, converter.Value));
            }

            if (typeof(IGroupedMultiSelector).IsAssignableFrom(type))
            {
                var converter = type == typeof(RemoteGamesFilter) ? new RemoteGamesGroupedMultiSelectorGuiConverter() : new GroupedMultiSelectorGuiConverter();

                // The filter's own selector is kept when present; a new one is built only when it
                // is null.
                converter.Value = property.GetValue(filter) ?? CreateSelector(filter, property);
                return new FilterFieldViewModel(caption, converter.Editor, () => property.SetValue(filter, converter.Value));
            }

            if (typeof(IListSelector).IsAssignableFrom(type))
            {
                var converter = type == typeof(LevelsFilter.LevelsFilter) ? new LevelsFilter.LevelsFilterGuiConverter(new PlayerLevelRepository(filter.Server)) : new ListSelectorGUIConverter();

                var selector = property.GetValue(filter) ?? CreateSelector(filter, property);

                // Dictionary items are loaded into the list every time an editor is made, whether
                // the selector came from the filter or was just built.
                if (selector is ListSelector list && list.DictionaryId != null)
                {
                    list.Init(SessionDataCache.Instance[filter.Server].Dictionaries.GetDictionary(list.DictionaryId).ToDictionary(pair => pair.Key, pair => pair.Value));
                }
                converter.Value = selector;
                // Converters that are IAsyncLoader also get a load step, which shows the items
                // after loading and passes on the load result; other converters get null.
                return new FilterFieldViewModel(caption, converter.Editor, () => property.SetValue(filter, converter.Value),
                    converter is IAsyncLoader loader ? async () =>
                    {
                        var loaded = await loader.Load();
                        converter.ShowItems();
                        return loaded;
                    } : (Func<System.Threading.Tasks.Task<bool>>)null);
            }

            return null;
        }

        private static object CreateSelector(BLBaseFilter filter, PropertyInfo property)
        {
            // Looks for a non-public instance field spelled like the property in any case, for
            // example games for Games. If there is none, field is null and only the property's
            // attributes are used.
            var field = filter.GetType().GetField(property.Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
            // The selector's parameter is the first attribute, property's before field's, that is
            // neither FilterCategory nor DisplayText; it is null if there is none.
            var attribute = property.GetCustomAttributes().Concat(field?.GetCustomAttributes() ?? new Attribute[0])
                .FirstOrDefault(candidate => !(candidate is FilterCategoryAttribute) && !(candidate is DisplayTextAttribute));

            // The selector type needs a constructor that takes SelectorParameters, or Activator
            // throws.
            return Activator.CreateInstance(property.PropertyType, new SelectorParameters(attribute, filter.Server));
        }
    }
}

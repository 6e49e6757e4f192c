using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Common.ServerConstants
{
    /// <summary>
    /// Converts between an enum and the server ids of its values; an id no value has, or a value
    /// without an id, is an error.
    /// </summary>
    public class GuidEnumConverter<T>
    {
        private readonly IReadOnlyDictionary<T, BLBaseGUID> ids;

        public GuidEnumConverter(IReadOnlyDictionary<T, BLBaseGUID> ids)
        {
            this.ids = ids;
        }

        /// <summary>
        /// The server's id of each value; a value the server has no id for maps to null.
        /// </summary>
        public IReadOnlyDictionary<T, BLBaseGUID> Ids => ids;

        public T CreateEnum(BLBaseGUID id)
        {
            foreach (var pair in ids)
            {
                if (pair.Value != null && pair.Value.Value == id?.Value)
                {
                    return pair.Key;
                }
            }

            throw new ArgumentOutOfRangeException(nameof(id), id, "No " + typeof(T).Name + " has this id.");
        }

        public T CreateEnum(TGuid id)
        {
            return CreateEnum(TLConverterBase.GetBaseGUID(id));
        }

        public IReadOnlyList<T> CreateEnumList(IEnumerable<TGuid> ids)
        {
            return ids.Select(CreateEnum).ToList();
        }

        public BLBaseGUID CreateId(T value)
        {
            return ids.TryGetValue(value, out var id) && id != null ? id : throw new ArgumentOutOfRangeException(nameof(value), value, "The server has no id for it.");
        }

        public IReadOnlyList<BLBaseGUID> CreateIdsList(IEnumerable<T> values)
        {
            return values.Select(CreateId).ToList();
        }

        /// <summary>
        /// The texts of a server dictionary by enum value, for the given values or all that the
        /// dictionary has.
        /// </summary>
        public IReadOnlyDictionary<T, string> ConvertDictionary(IReadOnlyDictionary<BLBaseGUID, string> names, IEnumerable<T> values = null)
        {
            return (values ?? ids.Keys).Where(value => ids.TryGetValue(value, out var id) && id != null && names.ContainsKey(new BLBaseGUID(id)))
                .ToDictionary(value => value, value => names[new BLBaseGUID(ids[value])]);
        }
    }
}

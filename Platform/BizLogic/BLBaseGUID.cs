/*
 * Wraps a string id with value equality. Equals needs the same runtime type and string, and
 * GetHashCode hashes the string, so equal ids hash alike.
 */
using System;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// Raw object id, compared by value; ids of different classes are never equal.
    /// </summary>
    [Serializable]
    public class BLBaseGUID
    {
        public static readonly BLBaseGUID EmptyGuid = new BLBaseGUID(string.Empty);

        private readonly string value;

        public BLBaseGUID(string value)
        {
            this.value = value;
        }

        /// <summary>
        /// A null guid gives a null value, unlike EmptyGuid's empty string.
        /// </summary>
        public BLBaseGUID(BLBaseGUID guid)
            : this(guid?.value)
        {
        }

        public string Value
        {
            get { return value; }
        }

        public override bool Equals(object obj)
        {
            var other = obj as BLBaseGUID;

            // The exact type check means a BLGUID never equals a BLBaseGUID holding the same
            // value.
            return other != null && other.GetType() == GetType() && other.value == value;
        }

        public override int GetHashCode()
        {
            return value == null ? 0 : value.GetHashCode();
        }

        public override string ToString()
        {
            return value;
        }
    }
}

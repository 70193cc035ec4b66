/*
 * Typed collection of allowed values with an optional group name and a lookup by id. Items are
 * kept in CollectionBase's inner list, and the lookup by string id uses a hashtable that is built
 * the first time it is needed. Any change to the items clears that table through the collection's
 * hooks. Ids match without regard to case.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace OBSAVEL.Reporting.Design
{
    [Serializable]
    [KnownType(typeof(ReportSchemaAllowedValue))]
    [CollectionDataContractAttribute]
    public class ReportSchemaAllowedValueList : CollectionBase
    {
        /// <summary>
        /// The index is not serialized, so after deserialization it is null and is rebuilt on the
        /// next lookup by id, as after any change of the items.
        /// </summary>
        [NonSerialized]
        private Hashtable index;
        
        /// <summary>
        /// A plain label for the list; nothing in the collection reads it.
        /// </summary>
        private string groupName;

        public ReportSchemaAllowedValueList()
        {
        }

        public ReportSchemaAllowedValueList(string groupName)
        {
            this.groupName = groupName;
        }

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        public ReportSchemaAllowedValue this[int index]
        {
            get
            {
                return (ReportSchemaAllowedValue) List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// Returns null for an id that is not present, because the Hashtable indexer yields null
        /// for a missing key.
        /// </summary>
        public ReportSchemaAllowedValue this[string id]
        {
            get
            {
                if (index == null)
                {
                    // Ordinal, case-insensitive matching means "Yes" and "YES" find the same item.
                    index = new Hashtable(StringComparer.OrdinalIgnoreCase);
                    // Duplicate ids overwrite earlier ones, so with ids "a" then "A" the lookup
                    // returns the second item. An item with a null id makes this throw
                    // ArgumentNullException.
                    foreach (ReportSchemaAllowedValue value in List)
                        index[value.Id] = value;
                }
                return (ReportSchemaAllowedValue) index[id];
            }
        }

        public virtual int Add(ReportSchemaAllowedValue item)
        {
            return List.Add(item);
        }


        public virtual bool Contains(ReportSchemaAllowedValue item)
        {
            return List.Contains(item);
        }

        public virtual int IndexOf(ReportSchemaAllowedValue item)
        {
            return List.IndexOf(item);
        }

        public virtual void Insert(int index, ReportSchemaAllowedValue item)
        {
            List.Insert(index, item);
        }

        public virtual void Remove(ReportSchemaAllowedValue item)
        {
            List.Remove(item);
        }

        public virtual void RemoveAt(int index)
        {
            List.RemoveAt(index);
        }

        /// <summary>
        /// Each add, insert, remove or replace drops the index, so the next lookup by id rebuilds it.
        /// </summary>
        protected override void OnValidate(object value)
        {
            // The base check throws ArgumentNullException for a null item, so a list can never
            // contain null.
            base.OnValidate(value);
            index = null;
        }

        /// <summary>
        /// Clear does not go through OnValidate, so the index is dropped here as well.
        /// </summary>
        protected override void OnClear()
        {
            index = null;
        }
    }
}

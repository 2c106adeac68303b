/*
 * Reads the provider's Restrictions schema table into a list of entries, each giving its
 * collection, the restriction name, a default and a position. OleDbODBCMetaData filters this list
 * by collection name and sorts it by Order to build the value arrays it passes to GetSchema.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace Nordemex.MPP.Common
{
    public class OleDbODBCRestriction
    {
        public string CollectionName { get; private set; }
        public string Name { get; private set; }
        public string DefaultValue { get; private set; }
        public int Order { get; private set; }

        public OleDbODBCRestriction(DataRow row)
        {
            CollectionName = DatabaseUtils.GetString(row, "CollectionName", string.Empty);
            Name = DatabaseUtils.GetString(row, "RestrictionName", string.Empty);
            DefaultValue = DatabaseUtils.GetString(row, "RestrictionDefault", string.Empty);
            // Order decides where this restriction's value goes in the array that
            // OleDbODBCMetaData builds.
            Order = DatabaseUtils.GetInt(row, "RestrictionNumber", 0);
        }
    }

    public class OleDbODBCRestrictions : List<OleDbODBCRestriction>
    {
        public OleDbODBCRestrictions(DataTable table)
        {
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    Add(new OleDbODBCRestriction(row));
                }
            }
        }

        /// <summary>
        /// Filters by collection name, ignoring case. The Where is deferred, so it reflects the
        /// list's contents at enumeration time. A null collection gives null, not an empty
        /// sequence.
        /// </summary>
        public IEnumerable<OleDbODBCRestriction> this[OleDbODBCCollectionItem collection]
        {
            get
            {
                if (collection != null)
                {
                    return this.Where(i => string.Compare(i.CollectionName, collection.Name, true) == 0);
                }
                return null;
            }
        }
    }
}

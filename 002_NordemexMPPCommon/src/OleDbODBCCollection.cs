/*
 * Turns the provider's list of schema collections, as returned by a GetSchema call without
 * arguments, into typed items that can be looked up by name. The collection constructor sorts the
 * rows by CollectionName and turns each row into an item holding the name and the restriction and
 * identifier-part counts. Lookups go through ByName, and each named property is a shortcut to it.
 * These shortcuts return null when the provider has no collection of that name, and the metadata
 * class treats that null as a missing collection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace Nordemex.MPP.Common
{
    public class OleDbODBCCollectionItem
    {
        public string Name { get; private set; }
        public int NumberOfRestrictions { get; private set; }
        public int NumberOfIDParts { get; private set; }

        /// <summary>
        /// A null row leaves all three properties at their type defaults: Name null and both counts
        /// 0.
        /// </summary>
        public OleDbODBCCollectionItem(DataRow row)
        {
            if (row != null)
            {
                Name = DatabaseUtils.GetString(row, "CollectionName", string.Empty);
                NumberOfRestrictions = DatabaseUtils.GetInt(row, "NumberOfRestrictions", 0);
                NumberOfIDParts = DatabaseUtils.GetInt(row, "NumberOfIdentifierParts", 0);
            }
        }

        public override string ToString()
        {
            return Name;
        }

    }

    public class OleDbODBCCollection : List<OleDbODBCCollectionItem>
    {

        /// <summary>
        /// A null table gives an empty list rather than an error.
        /// </summary>
        public OleDbODBCCollection(DataTable table)
        {
            if (table != null)
            {
                // An empty filter selects every row, and the sort string orders them by
                // CollectionName ascending, so the list is alphabetical rather than in provider
                // order.
                DataRow[] rows = table.Select(string.Empty, "CollectionName");
                foreach (DataRow row in rows)
                {
                    Add(new OleDbODBCCollectionItem(row));
                }
            }
        }

        public OleDbODBCCollectionItem ByName(string name)
        {
            // The comparison ignores case, so "columns" finds "Columns". If several items match,
            // the first in sorted order wins, and no match gives null.
            return this.FirstOrDefault(i => string.Compare(i.Name, name, true) == 0);
        }

        public OleDbODBCCollectionItem MetaDataCollections
        {
            get { return ByName("MetaDataCollections"); }
        }

        public OleDbODBCCollectionItem DataSourceInformation
        {
            get { return ByName("DataSourceInformation"); }
        }

        public OleDbODBCCollectionItem DataTypes
        {
            get { return ByName("DataTypes"); }
        }

        public OleDbODBCCollectionItem Restrictions
        {
            get { return ByName("Restrictions"); }
        }

        public OleDbODBCCollectionItem ReservedWords
        {
            get { return ByName("ReservedWords"); }
        }

        public OleDbODBCCollectionItem Columns
        {
            get { return ByName("Columns"); }
        }

        public OleDbODBCCollectionItem Indexes
        {
            get { return ByName("Indexes"); }
        }

        public OleDbODBCCollectionItem Procedures
        {
            get { return ByName("Procedures"); }
        }

        public OleDbODBCCollectionItem ProcedureColumns
        {
            get { return ByName("ProcedureColumns"); }
        }

        public OleDbODBCCollectionItem ProcedureParameters
        {
            get { return ByName("ProcedureParameters"); }
        }

        public OleDbODBCCollectionItem Tables
        {
            get { return ByName("Tables"); }
        }

        public OleDbODBCCollectionItem Views
        {
            get { return ByName("Views"); }
        }
    }
}

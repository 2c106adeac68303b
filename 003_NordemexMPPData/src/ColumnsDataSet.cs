namespace Nordemex.MPP.Data {
    using System.Data;
    using Nordemex.MPP.Common;

    public partial class ColumnsDataSet {

        /// <summary>
        /// A new data set whose DataTypes table lists the types of the provider (the source of the
        /// type combo); the entries for "no type" and "reference table" only when asked for.
        /// </summary>
        public static ColumnsDataSet CreateWithDataTypes(bool allowNone, bool allowRefTable, DatabaseUtils.DataProviderType providerType) {
            ColumnsDataSet ds = new ColumnsDataSet();
            DataTypesHelper.PopulateDataTypes(ds.DataTypes, allowNone, allowRefTable, providerType);
            ds.DataTypes.AcceptChanges();
            return ds;
        }

        public static ColumnsDataSet CreateWithDataTypes(DatabaseUtils.DataProviderType providerType) {
            return CreateWithDataTypes(false, false, providerType);
        }

        public partial class DataTypesDataTable {
            public DataTypesRow FindByDataTypeID(int DataTypeID) {
                return (DataTypesRow)this.Rows.Find(new object[] { DataTypeID });
            }
        }
    }
}

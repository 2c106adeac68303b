namespace Nordemex.MPP.Data {
    using System.Data;
    using System.Text;
    using Nordemex.MPP.Common;

    public partial class SPDataSet {

        /// <summary>Provider whose data types the IDs in Definition and Args refer to.</summary>
        public DatabaseUtils.DataProviderType ProviderType { get; set; }

        /// <summary>
        /// A new data set whose DataTypes table lists the provider's types, including the "no type"
        /// and "reference table" entries a procedure may return.
        /// </summary>
        public static SPDataSet CreateWithDataTypes(DatabaseUtils.DataProviderType providerType) {
            SPDataSet ds = new SPDataSet();
            ds.ProviderType = providerType;
            DataTypesHelper.PopulateDataTypes(ds.DataTypes, true, true, providerType);
            ds.DataTypes.AcceptChanges();
            return ds;
        }

        public partial class DefinitionRow {
            /// <summary>The argument types in Sequence order, comma separated, e.g. "INTEGER, VARCHAR(10)".</summary>
            public string GetArgumentsString() {
                SPDataSet ds = (SPDataSet)this.Table.DataSet;
                StringBuilder sb = new StringBuilder();
                foreach (ArgsRow arg in ds.Args.Select(string.Empty, "Sequence", DataViewRowState.CurrentRows)) {
                    if (sb.Length > 0) sb.Append(", ");
                    sb.Append(DataTypesHelper.FormatDataType(arg.DataTypeID, arg.IsPrecisionNull() ? 0 : arg.Precision,
                        arg.IsScaleNull() ? 0 : arg.Scale, true, ds.ProviderType));
                }
                return sb.ToString();
            }
        }
    }
}

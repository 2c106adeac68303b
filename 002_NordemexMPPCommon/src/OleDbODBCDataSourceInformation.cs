/*
 * Reads the provider's DataSourceInformation schema table into typed properties: product name and
 * version, identifier and parameter syntax, and SQL capabilities. Only the first row is used. Each
 * value comes from a DatabaseUtils getter with an explicit fallback argument. Integer columns are
 * cast straight to the System.Data.Common enums GroupByBehavior, IdentifierCase and
 * SupportedJoinOperators, with no range check. OleDbODBCMetaData builds one instance lazily and
 * tests DataSourceProductName to decide which database it is talking to.
 */
using System.Text;
using System.Data;
using System.Data.Common;

namespace Nordemex.MPP.Common
{
    public class OleDbODBCDataSourceInformation
    {
        public string CompositeIdentifierSeparatorPattern { get; private set; }
        public string DataSourceProductName { get; private set; }
        public string DataSourceProductVersion { get; private set; }
        public string DataSourceProductVersionNormalized { get; private set; }
        public GroupByBehavior GroupByBehavior { get; private set; }
        public string IdentifierPattern { get; private set; }
        public IdentifierCase IdentifierCase { get; private set; }
        public bool OrderByColumnsInSelect { get; private set; }
        public string ParameterMarkerFormat { get; private set; }
        public string ParameterMarkerPattern { get; private set; }
        public int ParameterNameMaxLength { get; private set; }
        public string ParameterNamePattern { get; private set; }
        public string QuotedIdentifierPattern { get; private set; }
        public IdentifierCase QuotedIdentifierCase { get; private set; }
        public string StatementSeparatorPattern { get; private set; }
        public string StringLiteralPattern { get; private set; }
        public SupportedJoinOperators SupportedJoinOperators { get; private set; }

        /// <summary>
        /// When the table is null or has no rows, nothing is assigned. Strings stay null, enums
        /// stay at 0, OrderByColumnsInSelect is false, and ParameterNameMaxLength is 0 rather than
        /// the -1 fallback used below.
        /// </summary>
        public OleDbODBCDataSourceInformation(DataTable table)
        {
            if (table != null)
            {
                if (table.Rows.Count > 0)
                {
                    DataRow row = table.Rows[0];
                    CompositeIdentifierSeparatorPattern = DatabaseUtils.GetString(row, "CompositeIdentifierSeparatorPattern", string.Empty);
                    DataSourceProductName = DatabaseUtils.GetString(row, "DataSourceProductName", string.Empty);
                    DataSourceProductVersion = DatabaseUtils.GetString(row, "DataSourceProductVersion", string.Empty);
                    DataSourceProductVersionNormalized = DatabaseUtils.GetString(row, "DataSourceProductVersionNormalized", string.Empty);
                    // GroupByBehavior.Unknown and IdentifierCase.Unknown are both 0, so these
                    // fallbacks equal the values left when the table is empty.
                    GroupByBehavior = (GroupByBehavior)DatabaseUtils.GetInt(row, "GroupByBehavior", (int)GroupByBehavior.Unknown);
                    IdentifierPattern = DatabaseUtils.GetString(row, "IdentifierPattern", string.Empty);
                    IdentifierCase = (IdentifierCase)DatabaseUtils.GetInt(row, "IdentifierCase", (int)IdentifierCase.Unknown);
                    OrderByColumnsInSelect = DatabaseUtils.GetBool(row, "OrderByColumnsInSelect", false);
                    ParameterMarkerFormat = DatabaseUtils.GetString(row, "ParameterMarkerFormat", string.Empty);
                    ParameterMarkerPattern = DatabaseUtils.GetString(row, "ParameterMarkerPattern", string.Empty);
                    ParameterNameMaxLength = DatabaseUtils.GetInt(row, "ParameterNameMaxLength", -1);
                    ParameterNamePattern = DatabaseUtils.GetString(row, "ParameterNamePattern", string.Empty);
                    QuotedIdentifierPattern = DatabaseUtils.GetString(row, "QuotedIdentifierPattern", string.Empty);
                    QuotedIdentifierCase = (IdentifierCase)DatabaseUtils.GetInt(row, "QuotedIdentifierCase", (int)IdentifierCase.Unknown);
                    StatementSeparatorPattern = DatabaseUtils.GetString(row, "StatementSeparatorPattern", string.Empty);
                    StringLiteralPattern = DatabaseUtils.GetString(row, "StringLiteralPattern", string.Empty);
                    // The fallback assumes all four join kinds: with the flag values Inner 1,
                    // LeftOuter 2, RightOuter 4 and FullOuter 8, it is 15. Any integer found in
                    // the row is cast as it is, so unknown bits pass through.
                    SupportedJoinOperators = (SupportedJoinOperators)DatabaseUtils.GetInt(row, "SupportedJoinOperators", (int)(SupportedJoinOperators.FullOuter | SupportedJoinOperators.LeftOuter | SupportedJoinOperators.RightOuter | SupportedJoinOperators.Inner));
                }
            }
        }

    }
}

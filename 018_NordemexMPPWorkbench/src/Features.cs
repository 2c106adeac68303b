/*
 * Holds string keys for the application's features, grouped by where they surface: menus, grid
 * buttons, toolbar, wizards, execution commands and analysis checks. Every member is a const
 * string, so its value is fixed at compile time and copied into each place that uses it.
 */
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Central location for storing string constants that display for each feature
    /// throughout the app. The API reporting orgs off of the these same
    /// strings
    /// </summary>
    internal static class Features
    {
        // menu items

        public const string DumpRunnerForm = "DumpRunnerForm";
        /// <summary>
        /// Most values spell their own identifier exactly, so renaming an identifier leaves the key
        /// unchanged, while editing a string changes the key itself.
        /// </summary>
        public const string ReverseEngineerForm = "ReverseEngineerForm";
        public const string CompareSchemaForm = "CompareSchemaForm";
        public const string AnalyzeSchemaForm = "AnalyzeSchemaForm";
        public const string AnalyzeDataForm = "AnalyzeDataForm";
        public const string MigrateDDLForm = "MigrateDDLForm";
        public const string GroomForm = "GroomForm";
        public const string Terminal = "Terminal";
        public const string Tetris = "Tetris";
        public const string UDXForm = "UDXForm";
        public const string QueryPlanForm = "QueryPlanForm";
        public const string SPUUtilizationForm = "SPUUtilizationForm";

        public const string HelpMenu = "HelpMenu";
        /// <summary>
        /// The value reads "Tips" in the plural while the identifier reads "TipAndTricks", so
        /// search by the value when tracing where this key appears.
        /// </summary>
        public const string TipAndTricksMenu = "TipsAndTricksMenu";
        public const string CheckForUpdates = "CheckForUpdates";
        public const string ForumsMenu = "ForumsMenu";
        public const string NewsForm = "NewsForm";
        public const string ServerHistoryForm = "ServerHistoryForm";
        public const string UserSessionsForm = "UserSessionsForm";
        public const string TableSizesForm = "TableSizesForm";
        public const string UserHistoryForm = "UserHistoryForm";

        // grid buttons
        public const string GridExportCSV = "GridExportCSV";
        public const string GridExportExcel = "GridExportExcel";

        // Toolbar
        public const string ServerExplorer = "ServerExplorer";
        public const string SPWizard = "SPWizard";

        // import wizards
        public const string FindDupes = "FindDupes";
        public const string ImportData = "ImportData";
        public const string ExportData = "ExportData";
        public const string ConnectToDB = "ConnectToDB";

        // execution
        public const string Execute = "Exec";
        /// <summary>
        /// The first five execution keys shorten "Execute" to "Exec" in their values; for example,
        /// ExecuteInDBs holds "ExecInDBs".
        /// </summary>
        public const string ExecuteAsBlock = "ExecAsBlock";
        public const string ExecuteAll = "ExecAll";
        public const string ExecuteSPU = "ExecSPU";
        public const string ExecuteInDBs = "ExecInDBs";
        public const string Explain = "Explain";
        public const string CodeSnippet = "CodeSnippet";

        public const string FreqDistribution = "FreqDistribution";
        public const string Pareto = "Pareto";

        // data checks
        public const string CheckPKs = "CheckPKs";
        /// <summary>
        /// Together with CheckPKs, these six keys match, in count and order, the individual
        /// DataCheckKind flags from PrimaryKeyViolation to ReclaimNeeded.
        /// </summary>
        public const string CheckUKs = "CheckUKs";
        public const string CheckFKs = "CheckFKs";
        public const string CheckFKTypes = "CheckFKTypes";
        public const string CheckSkew = "CheckSkew";
        public const string CheckReclaim = "CheckReclaim";

        // schema checks

        public const string ColumnCheckNullability = "ColumnCheckNullability";
        /// <summary>
        /// Together with ColumnCheckNullability, these four keys match, in count and order, the
        /// TableColumnsCheckKind flags from Nullability to NumericData.
        /// </summary>
        public const string ColumnCheckVarcharLength = "ColumnCheckVarcharLength";
        public const string ColumnCheckIntegerData = "ColumnCheckIntegerData";
        public const string ColumnCheckNumericData = "ColumnCheckNumericData";
    } //class
}

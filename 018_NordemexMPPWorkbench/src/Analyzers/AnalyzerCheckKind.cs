using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench.Analyzers
{
    /// <summary>
    /// Defines the two broad categories of anlayses
    /// </summary>
    public enum AnalyzerCheckKind
    {
        /// <summary>
        /// No analysis
        /// </summary>
        None = -1,

        /// <summary>
        /// Analysis targeting actual column and table data
        /// </summary>
        DataAnalysis = 0,

        /// <summary>
        /// Anlaysis on the schema/metadata level
        /// </summary>
        SchemaAnalysis = 1,

        // Names some callers use for the table data analysis
        Table = DataAnalysis,
        Data = DataAnalysis
    }
}

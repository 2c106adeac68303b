namespace Nordemex.MPP.Workbench.QryAnalyzer
{
    /// <summary>
    /// Indicates which save option on the save menu was invoked.
    /// </summary>
    public enum SaveOperationType
    {
        /// <summary>
        /// When Save menu was used
        /// </summary>
        SaveOperation,
        /// <summary>
        /// When Save As menu was used
        /// </summary>
        SaveAsOperation
    }
}

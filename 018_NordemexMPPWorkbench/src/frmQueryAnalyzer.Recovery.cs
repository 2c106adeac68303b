using System;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;
using static Nordemex.MPP.Workbench.QueryAnalyzerHelpers;

namespace Nordemex.MPP.Workbench
{
    // Crash recovery of the analyzer: what it hands to RecoveryManager at each checkpoint, as the DDL editor does.
    public partial class frmQueryAnalyzer
    {
        /// <summary>
        /// Fills the checkpoint's data on the UI thread: the connection, the query set, and each tab with unsaved text
        /// changed since its last recovery save (its file, caption and kind, which recovery reopens).
        /// </summary>
        void DoGetModifiedQueries(CrashRecoverySupport.ModifiedWindowsData modifiedQueries)
        {
            modifiedQueries.ConnectionString = connectionString;
            modifiedQueries.SolutionName = querySetFileName ?? string.Empty;
            foreach (Control edit in GetAllQueryEdit())
            {
                QueryEditTag tag = edit.Tag as QueryEditTag;
                if (tag != null && tag.LastModifiedTime > tag.LastRecoverySaveTime && SQLEditor.IsModified(edit) && SQLEditor.GetTextLength(edit) > 0)
                    modifiedQueries.Add(new CrashRecoverySupport.ModifiedWindowData(tag, SQLEditor.GetSelectionOrText(edit, true),
                        tag.FileName ?? string.Empty, CrashRecoverySupport.WindowType.QueryAnalyzer, tag.TabCaption, tag.IsSP, tag.IsView, tag.ImageIndex));
            }
        }

        void GetModifiedQueries(CrashRecoverySupport.ModifiedWindowsData modifiedQueries)
        {
            this.Invoke(new CrashRecoverySupport.GetModifiedDataDelegate(DoGetModifiedQueries), modifiedQueries);
        }

        void DoQueriesRecoverySaved(CrashRecoverySupport.ModifiedWindowsData queries)
        {
            foreach (CrashRecoverySupport.ModifiedWindowData item in queries)
                ((QueryEditTag)item.queryTag).LastRecoverySaveTime = DateTime.Now;
        }

        void QueriesRecoverySaved(CrashRecoverySupport.ModifiedWindowsData queries)
        {
            this.Invoke(new CrashRecoverySupport.DataRecoverySavedDelegate(DoQueriesRecoverySaved), queries);
        }
    }
}

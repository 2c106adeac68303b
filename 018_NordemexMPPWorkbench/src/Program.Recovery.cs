/*
 * Implements Program's recovery hooks on RecoveryManager. StartRecovery initializes it and reopens
 * the windows left from an earlier session as MDI children of the main window.
 * RecordFatalException passes errors to it, and FinishRecovery ends it.
 */
using System;
using System.Windows.Forms;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Workbench
{
    // Crash recovery: the windows of a session that ended without closing them are opened again.
    public static partial class Program
    {
        static partial void StartRecovery(frmMain main)
        {
            RecoveryManager.Initialize();
            string fatalExceptions;
            int fatalErrorCount;
            foreach (var window in RecoveryManager.GetOrphanData(out fatalExceptions, out fatalErrorCount))
            {
                // Entries without data are skipped; an entry of any other kind leaves frm null, so
                // nothing is opened for it.
                if (!window.HasData) continue;
                Form frm = null;
                if (window is RecoveryManager.QueryAnalyzerToRecover qa)
                    frm = new frmQueryAnalyzer(qa.ConnectionString, qa.SQLs, null, null, qa.SolutionName);
                else if (window is RecoveryManager.DDLToRecover ddl)
                    frm = new frmEditDDL(ddl.RecoveryData);
                else if (window is RecoveryManager.UDXToRecover udx)
                    frm = new frmEditUDX(udx.ConnectionString, null, Common.DatabaseUtils.UDXType.Unknown, udx.UDX);
                if (frm != null)
                {
                    frm.MdiParent = main;
                    frm.Show();
                }
            }
            // The previous session's fatal errors are only logged, and only after its windows have
            // been reopened.
            if (fatalErrorCount > 0)
                Log.error("The previous session ended with {0} fatal error(s):\r\n{1}", fatalErrorCount, fatalExceptions);
        }

        static partial void RecordFatalException(Exception ex)
        {
            RecoveryManager.SetFatalException(ex);
        }

        static partial void FinishRecovery()
        {
            RecoveryManager.Done();
        }
    }
}

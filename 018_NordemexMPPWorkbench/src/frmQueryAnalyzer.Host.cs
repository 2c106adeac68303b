using System.IO;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench
{
    // The analyzer's declaration as frmMain and QueryAnalyzerHelpers know it; the class itself is
    // in frmQueryAnalyzer*.cs, which join it as they compile.
    public partial class frmQueryAnalyzer : Form
    {
        /// <summary>
        /// Called on the UI thread when a tab's file changed on disk: offers to reload the editor
        /// that carries the tag (query editors keep their QueryEditTag in Tag).
        /// </summary>
        internal void tag_FileModifiedExternally(QueryAnalyzerHelpers.QueryEditTag tag)
        {
            Control edit = FindTagged(this, tag);
            if (edit == null || !File.Exists(tag.FileName))
                return;
            if (MessageBox.Show(this, string.Format("The file '{0}' was changed outside the editor.\nReload it?", tag.FileName),
                    Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                edit.Text = File.ReadAllText(tag.FileName);
                SQLEditor.SetModified(edit, false);
                tag.ModifiedExternally = false;
            }
        }

        private static Control FindTagged(Control parent, object tag)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.Tag == tag) return c;
                Control found = FindTagged(c, tag);
                if (found != null) return found;
            }
            return null;
        }
    }
}

using System.Windows.Forms;

namespace Nordemex.MPP.Workbench
{
    // The analyzer's declaration as frmMain and QueryAnalyzerHelpers know it; the class itself is
    // in frmQueryAnalyzer*.cs, which join it as they compile.
    public partial class frmQueryAnalyzer : Form
    {
    }
}

/*
 * Runs the unattended setrevision action and checks that Config.UpdatePath returns the value it
 * stored. It then shows three dialogs and checks that each visible button in their top-level
 * panels fits inside its panel, and that each panel fits inside its form.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Workbench;
using Nordemex.MPP.Workbench.Analyzers;
using Nordemex.MPP.Workbench.CommandLine;
using Nordemex.MPP.Workbench.OptionsForm;
using Xunit;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Tests.WbTools
{
    /// <summary>Under Mono (no ClickOnce, no Windows folders): the stored revision, the dialogs' buttons.</summary>
    [Collection("Registry")]
    public class MonoHostTests
    {
        static MonoHostTests() { ToolsSetup.Init(); }

        [Fact]
        public void SetRevisionStoresWhatTheProgramReadsBack()
        {
            // The value is new on every run, so a revision left over from an earlier run cannot
            // pass the check.
            string revision = "r" + System.Guid.NewGuid().ToString("N");
            using (var run = new UnattendedExecution())   // behind the licence check
                Assert.Equal(0, run.Execute(new[] { "--unattended", "--action", "setrevision", "--revision", revision }));
            Assert.Equal(revision, Config.UpdatePath);
        }

        [Fact]
        public void DialogButtonsLieInsideTheirDialogs()
        {
            var tables = new List<DBObjectInfo>();
            foreach (Form f in new Form[] { new frmOptions(), new frmSystemInfo(null, TestSettings.PgCs, null), new frmAnalyzeOptionsWizard(tables, -1, true,
                TestSettings.PgCs, new AnalyzerOptions(true, tables), 0, AnalyzerCheckKind.SchemaAnalysis, true, false) })
                using (f)
                {
                    f.Show();
                    Application.DoEvents();
                    // Only buttons directly inside panels that are direct children of the form are
                    // checked; when one overflows, the message names the form and the button.
                    foreach (Button b in f.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<Button>()).Where(b => b.Visible))
                        Assert.True(b.Left >= 0 && b.Right <= b.Parent.ClientSize.Width && b.Parent.Right <= f.ClientSize.Width, f.Text + ": " + b.Text);
                }
        }
    }
}

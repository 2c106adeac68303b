/*
 * Opens the options dialog, selects each page that carries a page control, and checks that it
 * shows and is valid. It then flips one object-browser setting, saves with OK and reopens the
 * dialog. On reopening, every page must match the saved configuration, and a change closed without
 * OK must leave the configuration alone. The target application and the flipped setting are
 * restored and saved in finally, so later tests start from the same configuration.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Workbench;
using Nordemex.MPP.Workbench.OptionsForm;
using Xunit;

namespace Nordemex.MPP.Tests.WbTools
{
    /// <summary>The options dialog: each of its 13 pages loads from the configuration and saves into it.</summary>
    [Collection("Registry")]
    public class OptionsTests
    {
        static OptionsTests() { ToolsSetup.Init(); }

        [Fact]
        public void EachOptionPageLoadsAndSaves()
        {
            // Kept so finally can restore the value after the test flips it.
            bool showSchema = Config.Cfg.QAShowSchema;
            // The code snippets page reads the default engine's snippets from its schema helper: Greenplum's here
            // (Netezza's helper, the ANWB default, is registered with 008)
            TargetApplication app = BaseConfig.TargetApp;
            BaseConfig.TargetApp = TargetApplication.AGWB;
            try
            {
                using (var frm = new frmOptions())
                {
                    frm.Show();
                    var tree = (TreeView)ToolsSetup.Get(frm, "trvPages");
                    // Flattens root nodes and their direct children, two levels only; nodes
                    // without a Tag carry no page and are left out.
                    var nodes = tree.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).Where(n => n.Tag != null).ToList();
                    Assert.Equal(13, nodes.Count);
                    foreach (TreeNode node in nodes)
                    {
                        // Selecting the node and pumping messages lets the dialog swap the page in
                        // before its visibility is checked.
                        tree.SelectedNode = node;
                        Application.DoEvents();
                        var page = (IOptionsControl)node.Tag;
                        Assert.True(((Control)page).Visible, node.Text);
                        Assert.True(page.IsValid, node.Text);
                    }
                    var browser = frm.Pages.OfType<ctlObjectBrowser>().Single();
                    ((CheckBox)ToolsSetup.Get(browser, "chkShowSchema")).Checked = !showSchema;
                    Assert.True(browser.IsModified);
                    ((Button)ToolsSetup.Get(frm, "btnOK")).PerformClick();
                    // OK closes the dialog with DialogResult.OK and writes the pages into
                    // Config.Cfg, which the next line reads.
                    Assert.Equal(DialogResult.OK, frm.DialogResult);
                    Assert.Equal(!showSchema, Config.Cfg.QAShowSchema);
                }
                // A new dialog loads what was saved: no page differs from the configuration; Cancel leaves it as it was
                using (var frm = new frmOptions())
                {
                    // Checked before Show, so each page must already hold the loaded configuration
                    // once the dialog is constructed.
                    foreach (IOptionsControl page in frm.Pages)
                        Assert.False(page.IsModified, page.GetType().Name + " differs from what it saved");
                    var browser = frm.Pages.OfType<ctlObjectBrowser>().Single();
                    Assert.Equal(!showSchema, ((CheckBox)ToolsSetup.Get(browser, "chkShowSchema")).Checked);
                    ((CheckBox)ToolsSetup.Get(browser, "chkShowSchema")).Checked = showSchema;
                    // Closing without OK must leave the flipped setting as saved, although the
                    // checkbox was set back.
                    frm.Show();
                    frm.Close();
                    Assert.Equal(!showSchema, Config.Cfg.QAShowSchema);
                }
            }
            finally
            {
                // Restores both values and saves them, so later tests in the collection see the
                // original configuration.
                BaseConfig.TargetApp = app;
                Config.Cfg.QAShowSchema = showSchema;
                Config.Cfg.Save();
            }
        }
    }
}

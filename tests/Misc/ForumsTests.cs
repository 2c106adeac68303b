using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ForumsStandIn;
using Nordemex.MPP.Common;
using Nordemex.MPP.Workbench.Forums;
using Xunit;

namespace Nordemex.MPP.Tests.Misc
{
    /// <summary>The forums window (Help > Forums) over the ForumsService client, against the stand-in service at the configured address.</summary>
    [Collection("Registry")]
    public class ForumsTests
    {
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Pump(Func<bool> done)
        {
            for (DateTime until = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < until; Thread.Sleep(10))
                Application.DoEvents();
            Assert.True(done());
        }

        /// <summary>The program's own Config as BaseConfig.Cfg (the windows read Config.Cfg), in place of the tests' one.</summary>
        internal static void UseWorkbenchConfig()
        {
            TestSettings.Init();
            if (!(BaseConfig.Cfg is Nordemex.MPP.Workbench.Config))
                typeof(BaseConfig).GetField("cfg", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Assert.NotNull(Nordemex.MPP.Workbench.Config.Cfg);
        }

        [Fact]
        public void TopicIsCreatedRepliedToAndFound()
        {
            UseWorkbenchConfig();
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) Environment.SetEnvironmentVariable("DISPLAY", ":99");
            using (var service = new ForumsService())
            {
                service.Start(18731);   // the endpoint address in the .config
                service.AddUser("tester", "secret", "tester@example.com");
                service.AddForum("General", "Anything about the workbench");
                ConnectionsConfig.Cfg.Credentials["forums"] = new CredentialsInfo { UserID = "tester", Password = "secret" };
                // A message box (an error) is closed and its text kept, so the test fails instead of waiting.
                var messages = new System.Collections.Generic.List<string>();
                var boxes = new System.Windows.Forms.Timer { Interval = 100 };
                boxes.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        messages.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box));
                        box.Close();
                    }
                };
                boxes.Start();
                using (var main = new Nordemex.MPP.Workbench.frmMain(new string[0]))
                {
                    // Help > Forums, as a user opens it.
                    main.Show();
                    var help = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).Single(i => i.Name == "mnuForums");
                    help.PerformClick();
                    var frm = Application.OpenForms.OfType<frmForums>().Single();
                    var ds = Field<ForumSearchResultsDataSet>(frm, "ds");
                    Field<TabControl>(frm, "tabLeft").SelectedTab = Field<TabPage>(frm, "pageForums");
                    var forums = Field<TreeView>(frm, "trvForums");
                    Assert.Equal("General", forums.Nodes[0].Text);
                    forums.SelectedNode = forums.Nodes[0];

                    // The new topic's dialog is filled in as a user would and posted.
                    EventHandler fill = (s, e) =>
                    {
                        var dlg = Application.OpenForms.OfType<frmCreateTopic>().FirstOrDefault(f => f.Visible);
                        if (dlg == null) return;
                        dlg.Subject = "Distribution keys";
                        dlg.Body = "How do I choose a [b]distribution[/b] key?";
                        dlg.DialogResult = DialogResult.OK;
                    };
                    Application.Idle += fill;
                    Field<ToolStripButton>(frm, "btnCreateTopic").PerformClick();
                    Application.Idle -= fill;
                    var topic = ds.ForumTopics.Single();
                    Assert.Equal("Distribution keys", topic.Subject);
                    Assert.Equal("tester", topic.Author);

                    // A reply to the selected topic.
                    Assert.True(messages.Count == 0, string.Join(" | ", messages));
                    Field<ToolStripMenuItem>(frm, "mnuReply").PerformClick();
                    var editor = Field<ctlEditTopic>(frm, "ctlEditTopic1");
                    Assert.Equal("RE: Distribution keys", editor.Subject);
                    editor.Body = "One with many distinct values, used in joins.";
                    Field<Button>(editor, "btnPostReply").PerformClick();
                    Pump(() => ds.TopicReplies.Count == 1 || messages.Count > 0);
                    Assert.True(messages.Count == 0, string.Join(" | ", messages));
                    Assert.Equal(1, topic.ReplyCount);
                    Assert.Equal("One with many distinct values, used in joins.", ds.TopicReplies[0].Body);

                    // Searching: the topic and the reply both name distribution.
                    Field<ToolStripComboBox>(frm, "cbxKeywords").Text = "distribution";
                    Field<ToolStripButton>(frm, "btnSearch").PerformClick();
                    var status = Field<ToolStripStatusLabel>(frm, "lblStatusSearch");
                    Pump(() => status.Text.EndsWith("matches found.") || messages.Count > 0);
                    Assert.True(messages.Count == 0, string.Join(" | ", messages));
                    Assert.Equal("2 matches found.", status.Text);
                    Assert.Equal(new[] { "Distribution keys", "RE: Distribution keys" }, ds.RawResults.Select(r => r.Subject).OrderBy(x => x));
                    Assert.True(ds.RawResults.Single(r => !r.IsReplyIdNull()).TopicId == topic.TopicId);
                    Assert.True(messages.Count == 0, string.Join(" | ", messages));
                    // Each hit picked in the results shows in the preview, the topic's as well as the reply's.
                    var hits = Field<DataGridView>(frm, "gvSearch");
                    foreach (DataGridViewRow hit in hits.Rows)
                    {
                        hits.CurrentCell = hit.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                        Assert.Equal(((ForumSearchResultsDataSet.RawResultsRow)((System.Data.DataRowView)hit.DataBoundItem).Row).Subject, Field<Label>(frm, "lblSubject").Text);
                    }

                    // Its X hides it, and Help > Forums shows the same window again.
                    frm.Close();
                    Assert.False(frm.Visible || frm.IsDisposed);
                    help.PerformClick();
                    Assert.True(frm.Visible);
                    Assert.Same(main, frm.Owner);
                    Assert.Same(frm, Application.OpenForms.OfType<frmForums>().Single());

                    // The hidden or shown forums window does not hold up the main window's close (File > Exit).
                    main.Close();
                    Assert.True(main.IsDisposed);
                    frm.Dispose();
                }
            }
        }
    }
}

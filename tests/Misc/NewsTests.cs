/*
 * Starts a local NewsService on the port the program's config points at and adds two news items.
 * It opens Help > News from the main window and selects one item, then checks that only that item
 * is stored as read. The news window's private controls are reached by reflection, so renaming
 * lvNews or txtBody breaks this test.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NewsStandIn;
using Nordemex.MPP.Workbench;
using Nordemex.MPP.Workbench.News;
using Xunit;

namespace Nordemex.MPP.Tests.Misc
{
    /// <summary>Help > News over the news service's client, against the stand-in service at the configured address.</summary>
    [Collection("Registry")]
    public class NewsTests
    {
        [Fact]
        public void NewsAreFetchedListedAndOneReadStaysReadAfterARestart()
        {
            // This must run before frmMain is built, because the windows read Config.Cfg and this
            // call puts the workbench's own Config there.
            ForumsTests.UseWorkbenchConfig();
            long read, unread;
            // The variable is set only when it is missing, so a display the run already has is
            // kept; the windows need one to be shown.
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) Environment.SetEnvironmentVariable("DISPLAY", ":99");
            using (var service = new NewsService())
            {
                service.Start(18733);   // the endpoint address in the .config
                // The IDs that AddNews returns are used below both to find list items and to look
                // up rows in the stored news.
                read = service.AddNews("Release 9 is out", "<p>A new <b>analyzer</b>&amp;more</p>");
                unread = service.AddNews("Maintenance window", "<p>Sunday</p>");
                using (var main = new frmMain(new string[0]))
                {
                    main.Show();
                    main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).Single(i => i.Name == "mnuNews").PerformClick();
                    // The message loop gets one pass after the menu click before the MDI child is
                    // looked up.
                    Application.DoEvents();
                    frmNews frm = main.MdiChildren.OfType<frmNews>().Single();
                    Func<string, object> field = n => typeof(frmNews).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                    var items = ((ListView)field("lvNews")).Items.Cast<ListViewItem>().ToList();
                    // Each list item carries its NewsRow in Tag, and Single fails the test if an
                    // ID is listed twice or not at all.
                    Func<long, ListViewItem> item = id => items.Single(i => ((NewsDataSet.NewsRow)i.Tag).ID == id);
                    Assert.Equal("Maintenance window", item(unread).Text);
                    item(read).Selected = true;
                    // Selecting the item shows its body as plain text: the tags are dropped and
                    // &amp; becomes &.
                    Assert.Equal("A new analyzer&more", ((TextBox)field("txtBody")).Text);
                }
            }
            // The store is opened only after the service and the main window are disposed, so it
            // sees what the run left behind, as the next start would.
            using (var store = new NewsProvider())   // as the next start reads it
            {
                Assert.True(store.News.News.FindByID(read).IsRead);
                // The item that was never selected stays unread, so marking applies per item and
                // not to all fetched news.
                Assert.False(store.News.News.FindByID(unread).IsRead);
            }
        }
    }
}

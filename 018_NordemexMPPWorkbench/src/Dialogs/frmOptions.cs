using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// The global options: one page for each options control (IOptionsControl) the workbench has,
    /// listed on the left. OK accepts every page's changes and saves the configuration; a page
    /// whose values are not valid keeps the window open on it.
    /// </summary>
    public class frmOptions : Form
    {
        private readonly ListBox lstPages = new ListBox { Dock = DockStyle.Left, Width = 170, IntegralHeight = false };
        private readonly Panel pnlPage = new Panel { Dock = DockStyle.Fill };
        private readonly List<Control> pages = new List<Control>();

        public frmOptions() : this(DiscoverPages()) { }

        public frmOptions(IEnumerable<Control> optionPages)
        {
            Panel body = new Panel();
            body.Controls.Add(pnlPage);
            body.Controls.Add(lstPages);
            DialogLayout.Setup(this, "Options", 720, 480, body);
            foreach (Control page in optionPages)
            {
                page.Dock = DockStyle.Fill;
                page.Visible = false;
                pnlPage.Controls.Add(page);
                pages.Add(page);
                lstPages.Items.Add(PageTitle(page));
            }
            lstPages.SelectedIndexChanged += (s, e) => ShowPage(lstPages.SelectedIndex);
            if (pages.Count > 0)
                lstPages.SelectedIndex = 0;
            FormClosing += frmOptions_FormClosing;
        }

        public IList<Control> Pages { get { return pages; } }

        /// <summary>The options controls of the workbench's assembly (every public IOptionsControl with a default constructor).</summary>
        private static IEnumerable<Control> DiscoverPages()
        {
            return typeof(frmOptions).Assembly.GetTypes()
                .Where(t => typeof(IOptionsControl).IsAssignableFrom(t) && typeof(Control).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .OrderBy(t => t.Name)
                .Select(t => (Control)Activator.CreateInstance(t))
                .ToList();
        }

        private static string PageTitle(Control page)
        {
            if (!string.IsNullOrEmpty(page.Text))
                return page.Text;
            string name = page.GetType().Name;
            if (name.StartsWith("ctl"))
                name = name.Substring(3);
            return System.Text.RegularExpressions.Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " ");
        }

        private void ShowPage(int index)
        {
            for (int i = 0; i < pages.Count; i++)
                pages[i].Visible = i == index;
        }

        private void frmOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                for (int i = 0; i < pages.Count; i++)
                {
                    IOptionsControl page = (IOptionsControl)pages[i];
                    if (!page.IsValid)
                    {
                        lstPages.SelectedIndex = i;
                        page.ShowValidationError();
                        e.Cancel = true;
                        return;
                    }
                }
                foreach (IOptionsControl page in pages)
                    if (page.IsModified && !page.AcceptChanges())
                    {
                        e.Cancel = true;
                        return;
                    }
                Config.Cfg.Save();
            }
            else
            {
                foreach (IOptionsControl page in pages)
                    page.RejectChanges();
            }
        }
    }
}

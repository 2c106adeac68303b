using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench.News
{
    /// <summary>
    /// The news window: on opening, the news newer than the last synchronized version are fetched from the news
    /// service and kept by NewsProvider; the current ones are listed (unread in bold) with the chosen one's body.
    /// A news item shown is marked read in the store.
    /// </summary>
    public class frmNews : Form
    {
        private readonly ListView lvNews = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
        private readonly TextBox txtBody = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BackColor = SystemColors.Window };
        private readonly StatusStrip status = new StatusStrip();
        private readonly ToolStripStatusLabel lblStatus = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        private readonly NewsProvider provider = new NewsProvider();
        private NewsDataSet news;

        public frmNews()
        {
            Name = Features.NewsForm;
            Text = "News";
            ClientSize = new Size(640, 440);
            lvNews.Columns.Add("Caption", 330);
            lvNews.Columns.Add("Category", 120);
            lvNews.Columns.Add("Issued", 140);
            lvNews.SelectedIndexChanged += (s, e) => ShowSelected();
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, SplitterDistance = 180 };
            split.Panel1.Controls.Add(lvNews);
            split.Panel2.Controls.Add(txtBody);
            status.Items.Add(lblStatus);
            Controls.Add(split);
            Controls.Add(status);
            Load += (s, e) => { Fetch(); Bind(); };
            FormClosed += (s, e) => provider.Dispose();
        }

        /// <summary>Hands the service's news newer than the stored version to the store; a failure is shown, the stored news stay.</summary>
        private void Fetch()
        {
            try
            {
                using (var client = new NewsServiceSoapClient())
                    provider.NewsReceived(client.GetNews2(provider.LastSyncVersion, (int)BaseConfig.TargetApp));
                provider.RefreshNews();
                lblStatus.Text = string.Empty;
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                lblStatus.Text = "The news could not be fetched: " + ex.Message;
            }
        }

        private void Bind()
        {
            news = provider.News;
            lvNews.Items.Clear();
            if (news == null) return;
            foreach (NewsDataSet.NewsRow row in news.News)
            {
                var item = new ListViewItem(new[] { row.Caption, row.Category, row.IssuedOn.ToString("g") }) { Tag = row };
                SetReadFont(item);
                lvNews.Items.Add(item);
            }
            if (string.IsNullOrEmpty(lblStatus.Text))
                lblStatus.Text = string.Format("{0} news item(s)", lvNews.Items.Count);
        }

        private void SetReadFont(ListViewItem item)
        {
            item.Font = new Font(lvNews.Font, ((NewsDataSet.NewsRow)item.Tag).IsRead ? FontStyle.Regular : FontStyle.Bold);
        }

        private void ShowSelected()
        {
            if (lvNews.SelectedItems.Count == 0) { txtBody.Text = string.Empty; return; }
            ListViewItem item = lvNews.SelectedItems[0];
            var row = (NewsDataSet.NewsRow)item.Tag;
            // The body as text: tags dropped, paragraphs and breaks as new lines, entities decoded
            string text = Regex.Replace(row.HtmlBody, @"<\s*(br|/p|/div|/li)\b[^>]*>", "\r\n", RegexOptions.IgnoreCase);
            txtBody.Text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty)).Trim();
            if (!row.IsRead)
            {
                row.IsRead = true;
                provider.SaveChanges(news);
                SetReadFont(item);
            }
        }
    }
}

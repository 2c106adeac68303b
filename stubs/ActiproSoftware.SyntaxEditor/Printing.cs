// Stand-in for the ActiproSoftware SyntaxEditor library: printing the document (coloured by its
// language, with the title on every page) through a print preview whose Print button prints it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public partial class SyntaxEditor
    {
        private int printOffset, printPage, printSpan;
        private List<StyledSpan> printSpans;

        public void PrintPreview()
        {
            PrintDocument pd = PrintSettings.PrintDocument;
            pd.DocumentName = PrintSettings.DocumentTitle ?? string.Empty;
            pd.BeginPrint += BeginPrint;
            pd.PrintPage += PrintPage;
            try
            {
                using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = pd })
                {
                    // Mono's preview leaves its Print button (the tool bar button tagged 0) without work, and
                    // its preview controller on the document: the document goes to the chosen printer here,
                    // as the editor's own preview prints it
                    foreach (ToolBar bar in dialog.Controls.OfType<ToolBar>())
                        bar.ButtonClick += (s, e) =>
                        {
                            if (!Equals(e.Button.Tag, 0)) return;
                            pd.PrintController = new StandardPrintController();
                            pd.Print();
                        };
                    dialog.ShowDialog(FindForm());
                }
            }
            finally
            {
                pd.BeginPrint -= BeginPrint;
                pd.PrintPage -= PrintPage;
            }
        }

        private void BeginPrint(object sender, PrintEventArgs e)
        {
            printOffset = 0;
            printPage = 0;
            printSpan = 0;
            printSpans = SyntaxLanguage.GetStyledSpans(document.Language, document.Text);
        }

        /// <summary>Prints whole lines (wrapped at blanks when WordWrap is on, else cut at the margin).</summary>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle area = e.MarginBounds;
            StringFormat format = StringFormat.GenericTypographic;
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            float height = Font.GetHeight(g);
            float y = area.Top;
            printPage++;

            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                g.DrawString(PrintSettings.DocumentTitle ?? string.Empty, bold, Brushes.Black, area.Left, y, format);
                string page = "Page " + printPage;
                g.DrawString(page, Font, Brushes.Black, area.Right - g.MeasureString(page, Font, 1000, format).Width, y, format);
            }
            y += height * 2;
            g.SetClip(area);

            string text = document.Text;
            while (printOffset <= text.Length && y + height <= area.Bottom)
            {
                int lineEnd = text.IndexOf('\n', printOffset);
                if (lineEnd < 0) lineEnd = text.Length;
                int end = lineEnd;
                if (PrintSettings.WordWrap != WordWrapType.None && Measure(g, text, printOffset, end, format) > area.Width)
                {
                    int lo = printOffset + 1, hi = lineEnd;
                    while (lo < hi)
                    {
                        int mid = (lo + hi + 1) / 2;
                        if (Measure(g, text, printOffset, mid, format) <= area.Width) lo = mid; else hi = mid - 1;
                    }
                    int blank = text.LastIndexOf(' ', lo - 1, lo - printOffset);
                    end = (blank > printOffset) ? blank + 1 : lo;
                }
                PrintRun(g, text, printOffset, end, area.Left, y, format);
                y += height;
                printOffset = (end == lineEnd) ? lineEnd + 1 : end;
            }
            e.HasMorePages = printOffset <= text.Length;
        }

        private string Expand(string s)
        {
            return s.Replace("\t", new string(' ', Math.Max(1, document.TabSize)));
        }

        private float Measure(Graphics g, string text, int start, int end, StringFormat format)
        {
            return g.MeasureString(Expand(text.Substring(start, end - start)), Font, 100000, format).Width;
        }

        /// <summary>Draws text[start, end) piece by piece in the colours of the language's styles.</summary>
        private void PrintRun(Graphics g, string text, int start, int end, float x, float y, StringFormat format)
        {
            int pos = start;
            while (pos < end)
            {
                HighlightingStyle style = null;
                int next = end;
                while (printSpan < printSpans.Count && printSpans[printSpan].Start + printSpans[printSpan].Length <= pos)
                    printSpan++;
                if (printSpan < printSpans.Count)
                {
                    StyledSpan span = printSpans[printSpan];
                    if (span.Start <= pos) { style = span.Style; next = Math.Min(end, span.Start + span.Length); }
                    else next = Math.Min(end, span.Start);
                }
                string piece = Expand(text.Substring(pos, next - pos));
                Color color = (style != null && !style.ForeColor.IsEmpty) ? style.ForeColor : Color.Black;
                FontStyle fs = (style == null) ? FontStyle.Regular : (style.Bold ? FontStyle.Bold : 0) | (style.Italic ? FontStyle.Italic : 0);
                using (Font font = new Font(Font, fs))
                using (Brush brush = new SolidBrush(color))
                {
                    g.DrawString(piece, font, brush, x, y, format);
                    x += g.MeasureString(piece, font, 100000, format).Width;
                }
                pos = next;
            }
        }
    }
}

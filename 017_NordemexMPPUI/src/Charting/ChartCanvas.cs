/*
 * Callers fill Categories and SeriesList and then set Title and ShowLegend. Changing the lists
 * does not repaint the control. The same Paint routine serves on-screen painting and ToBitmap. It
 * draws the title, then a framed plot with five grid lines scaled to the non-secondary values,
 * always including zero. Bars are drawn side by side within each category slot, and lines pass
 * through the slot centres. Secondary lines use a fixed 0–100% axis on the right, and the legend
 * runs along the bottom.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Nordemex.MPP.UI.Charting
{
    /// <summary>
    /// Plain painted chart used by frmChart and ctlLoadTestChart: bars, lines over a category axis,
    /// an optional right-hand percent axis for lines, and a legend.
    /// </summary>
    public class ChartCanvas : Control
    {
        public class Series
        {
            public string Name;
            public Color Color;
            public bool IsLine;
            /// <summary>Lines on the secondary axis run from 0 to 100 (percent).</summary>
            public bool Secondary;
            /// <summary>
            /// Values are indexed by category. Values beyond Categories.Count are not drawn.
            /// </summary>
            public List<double> Values = new List<double>();
        }

        public string Title { get; set; }
        public List<string> Categories { get; private set; }
        public List<Series> SeriesList { get; private set; }
        public bool ShowLegend { get; set; }

        public ChartCanvas()
        {
            Categories = new List<string>();
            SeriesList = new List<Series>();
            ShowLegend = true;
            BackColor = Color.White;
            // Double buffering avoids flicker, and ResizeRedraw repaints the whole plot after
            // every resize.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public bool HasData
        {
            get { return Categories.Count > 0 && SeriesList.Any(s => s.Values.Count > 0); }
        }

        public Bitmap ToBitmap()
        {
            // The 200×150 minimum gives a usable plot even when the control is tiny or hidden.
            var bmp = new Bitmap(Math.Max(Width, 200), Math.Max(Height, 150));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Paint(g, new Rectangle(0, 0, bmp.Width, bmp.Height));
            }
            return bmp;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Paint(e.Graphics, ClientRectangle);
        }

        private void Paint(Graphics g, Rectangle r)
        {
            g.Clear(BackColor);
            float top = 4;
            if (!string.IsNullOrEmpty(Title))
            {
                g.DrawString(Title, Font, Brushes.Black, r.Left + 4, top);
                top += Font.Height + 4;
            }
            // The title is drawn even when there is no data.
            if (!HasData) return;
            float legendH = ShowLegend ? Font.Height + 6 : 0;
            // The margins leave 60 px on the left for axis labels, 50 px on the right for percent
            // labels, and 40 px plus the legend height at the bottom for category names.
            var plot = new RectangleF(r.Left + 60, r.Top + top + 4, r.Width - 110, r.Height - top - 40 - legendH);
            if (plot.Width < 10 || plot.Height < 10) return;

            double max = SeriesList.Where(s => !s.Secondary).SelectMany(s => s.Values).DefaultIfEmpty(0).Max();
            double min = Math.Min(0, SeriesList.Where(s => !s.Secondary).SelectMany(s => s.Values).DefaultIfEmpty(0).Min());
            if (max <= min) max = min + 1;
            g.DrawRectangle(Pens.Gray, plot.X, plot.Y, plot.Width, plot.Height);
            for (int i = 0; i <= 4; i++)
            {
                float y = plot.Bottom - plot.Height * i / 4;
                g.DrawLine(Pens.Gainsboro, plot.Left, y, plot.Right, y);
                g.DrawString((min + (max - min) * i / 4).ToString("G4"), Font, Brushes.Black, r.Left + 2, y - Font.Height / 2);
                if (SeriesList.Any(s => s.Secondary))
                    g.DrawString((25 * i) + "%", Font, Brushes.Black, plot.Right + 4, y - Font.Height / 2);
            }

            int n = Categories.Count;
            // n is above zero here because HasData passed.
            float slot = plot.Width / n;
            var bars = SeriesList.Where(s => !s.IsLine).ToList();
            // The bars share 80% of each slot, with a 10% gap before them. For a 50 px slot and 2
            // bar series, each bar is 20 px wide, at offsets 5 and 25.
            float barW = Math.Max(1, slot * 0.8f / Math.Max(1, bars.Count));
            // Each category label gets about 60 px. With 30 categories on a 600 px plot, every
            // third label is drawn.
            int labelStep = Math.Max(1, (int)Math.Ceiling(n * 60.0 / plot.Width));
            for (int i = 0; i < n; i += labelStep)
                g.DrawString(Categories[i], Font, Brushes.Black, plot.Left + slot * i, plot.Bottom + 2);

            for (int b = 0; b < bars.Count; b++)
                using (var br = new SolidBrush(bars[b].Color))
                    for (int i = 0; i < Math.Min(n, bars[b].Values.Count); i++)
                    {
                        float h = (float)((bars[b].Values[i] - min) / (max - min) * plot.Height);
                        g.FillRectangle(br, plot.Left + slot * i + slot * 0.1f + barW * b, plot.Bottom - h, barW, h);
                    }
            foreach (var s in SeriesList.Where(x => x.IsLine && x.Values.Count > 0))
            {
                var pts = new List<PointF>();
                for (int i = 0; i < Math.Min(n, s.Values.Count); i++)
                {
                    // Secondary values are read as percents, so 50 sits at half the plot height.
                    double v = s.Secondary ? s.Values[i] / 100.0 : (s.Values[i] - min) / (max - min);
                    pts.Add(new PointF(plot.Left + slot * i + slot / 2, plot.Bottom - (float)(v * plot.Height)));
                }
                using (var pen = new Pen(s.Color, 2))
                    if (pts.Count > 1) g.DrawLines(pen, pts.ToArray()); else g.DrawEllipse(pen, pts[0].X - 2, pts[0].Y - 2, 4, 4);
            }
            if (ShowLegend)
            {
                float x = plot.Left, y = r.Bottom - legendH;
                foreach (var s in SeriesList)
                {
                    using (var br = new SolidBrush(s.Color)) g.FillRectangle(br, x, y + 3, 10, 10);
                    g.DrawString(s.Name, Font, Brushes.Black, x + 14, y);
                    // Each legend entry takes a 10 px swatch, a 4 px gap, the name, and 10 px of
                    // spacing.
                    x += 24 + g.MeasureString(s.Name, Font).Width;
                }
            }
        }
    }
}

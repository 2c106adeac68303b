/*
 * Draws a stacked bar chart with one bar per entry of a dictionary of slice counts. Assigning
 * Counts stores the dictionary, recomputes the minimum and maximum of both Count and TotalCount,
 * and invalidates the control. The Paint handler then scales every bar by the largest TotalCount,
 * so the largest total fills the full height. Resizing forces an immediate repaint so the bars
 * follow Width and Height.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Nordemex.MPP.UI;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.UI
{
    public partial class ctlDistributionChart : UserControl
    {
        /// <summary>
        /// Held by reference as passed to the Counts setter. Painting reads it directly, but the
        /// extremes are recomputed only when Counts is assigned again.
        /// </summary>
        private Dictionary<long, DataSliceCountEntity> counts; 
        
        public ctlDistributionChart()
        {
            InitializeComponent();
        }

        private long maxValue;

        public bool SupportsDeletedCount { get; set; }

        private long minValue;
        private long maxTotal;
        private long minTotal;

        public long MaxValue { get { return maxValue; } }

        public long MinValue { get { return minValue; } }

        public long MaxTotal { get { return maxTotal; } }

        public long MinTotal { get { return minTotal; } }

        public Dictionary<long, DataSliceCountEntity> Counts
        {
            set
            {
                // Starting points for the scan. With a null or empty dictionary the loop is
                // skipped, so MaxValue and MaxTotal stay 0 and MinValue and MinTotal stay
                // Int64.MaxValue.
                maxValue = 0;
                minValue = Int64.MaxValue;
                maxTotal = 0;
                minTotal = Int64.MaxValue;
                counts = value;
                if (counts != null && counts.Count > 0)
                {
                    foreach (long key in counts.Keys)
                    {
                        if (counts[key].Count > maxValue) maxValue = counts[key].Count;
                        if (counts[key].Count < minValue) minValue = counts[key].Count;
                        if (counts[key].TotalCount > maxTotal) maxTotal = counts[key].TotalCount;
                        if (counts[key].TotalCount < minTotal) minTotal = counts[key].TotalCount;
                    }
                }
                Invalidate();
            }
        }

        private void ctlDistributionChart_Paint(object sender, PaintEventArgs e)
        {
            // maxTotal > 0 keeps the Height/maxTotal scale meaningful; a dictionary whose totals
            // are all zero draws nothing.
            if (counts != null && counts.Count > 0 && maxTotal>0)
            {
                var numItems = counts.Count;
                // Example: Width 200 with 4 entries gives 50-pixel bars, and Height 100 with
                // maxTotal 50 gives 2 pixels per unit.
                var stepWidth = Width*1.0/numItems;
                var multiplier = Height*1.0/maxTotal;
                var currl = 0.0;
                var r = new List<RectangleF>(numItems);
                var r1 = new List<RectangleF>(numItems);
                double c, d;
                RectangleF rectF, rectF1;
                // Bars go left to right in the order the dictionary enumerates; the key values
                // play no part in a bar's position.
                foreach (long key in counts.Keys)
                {
                    // With TotalCount 20, Count 5 and multiplier 2, c = 40 and d = 10. The red
                    // rectangle spans y 60 to 90 (height 30) and the blue one spans y 90 to 100,
                    // so together they reach the scaled total.
                    c = multiplier*counts[key].TotalCount;
                    d = multiplier*counts[key].Count;
                    rectF = new RectangleF((float)currl, (float)(Height - c),
                                                           (float)stepWidth, (float)(c - d));
                    r.Add(rectF);
                    rectF1 = new RectangleF((float)currl, (float)(Height-d),
                        (float)stepWidth, (float)d);

                    r1.Add(rectF1);
                    currl += stepWidth;
                }
                // All red rectangles are filled and outlined before the blue ones.
                var rArr = r.ToArray();
                e.Graphics.FillRectangles(Brushes.DarkRed, rArr);
                e.Graphics.DrawRectangles(Pens.Black, rArr);

                rArr = r1.ToArray();
                e.Graphics.FillRectangles(Brushes.DarkBlue, rArr);
                e.Graphics.DrawRectangles(Pens.Black, rArr);
            }
        }

        private void ctlDistributionChart_SizeChanged(object sender, EventArgs e)
        {
            // Refresh paints at once instead of waiting for the queued invalidation.
            Invalidate(); Refresh();
        }
    }
}

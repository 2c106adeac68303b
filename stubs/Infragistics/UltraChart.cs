// Stand-in for the Infragistics WinForms chart library (UltraChart): the appearance objects the callers
// configure, and a control that draws its numeric series itself as columns and lines over shared axes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Shared.Styles
{
    public enum ChartType { ColumnChart, LineChart, Composite }
    public enum PaintElementType { None, SolidFill, Gradient }
    public enum AxisLabelLayoutBehaviors { None, Auto }
    public enum TextOrientation { Horizontal, VerticalLeftFacing, VerticalRightFacing }
    public enum LineDrawStyle { Solid, Dash, Dot }
    public enum AxisTickStyle { Percentage, DataInterval, Smart }
    public enum AxisRangeType { Automatic, Custom }
    public enum ColorModels { CustomLinear }
    public enum AxisDataType { String, Numeric, Time }
    public enum LocationType { Pixels, Percentage }
    public enum AxisNumber { X_Axis, Y_Axis, Z_Axis, X2_Axis, Y2_Axis, Z2_Axis }
}

namespace Infragistics.UltraChart.Core.Layers
{
    public enum SetLabelAxisType { ContinuousData, GroupBySeries }
}

namespace Infragistics.UltraChart.Data.Series
{
    public interface ISeries
    {
        string Key { get; set; }
    }
}

namespace Infragistics.UltraChart.Resources.Appearance
{
    public class PaintElement
    {
        public PaintElementType ElementType { get; set; } = PaintElementType.SolidFill;
        public Color Fill { get; set; }
        public Color Stroke { get; set; }
    }

    public class LabelLayoutAppearance
    {
        public AxisLabelLayoutBehaviors Behavior { get; set; }
    }

    public class AxisSeriesLabelAppearance
    {
        public Font Font { get; set; }
        public Color FontColor { get; set; } = Color.Black;
        public string FormatString { get; set; }
        public StringAlignment HorizontalAlign { get; set; }
        public StringAlignment VerticalAlign { get; set; }
        public TextOrientation Orientation { get; set; }
        public LabelLayoutAppearance Layout { get; } = new LabelLayoutAppearance();
        public bool Visible { get; set; } = true;
    }

    /// <summary>Axis labels; ItemFormatString takes &lt;ITEM_LABEL&gt; and &lt;DATA_VALUE:format&gt;.</summary>
    public class AxisLabelAppearance : AxisSeriesLabelAppearance
    {
        public string ItemFormatString { get; set; }
        public AxisSeriesLabelAppearance SeriesLabels { get; } = new AxisSeriesLabelAppearance();
    }

    public class GridlinesAppearance
    {
        public byte AlphaLevel { get; set; } = 255;
        public Color Color { get; set; } = Color.Gainsboro;
        public LineDrawStyle DrawStyle { get; set; }
        public bool Visible { get; set; }
    }

    public class AxisMargin
    {
        public LocationType MarginType { get; set; }
        public double Value { get; set; }
    }

    public class AxisMarginsAppearance
    {
        public AxisMargin Far { get; } = new AxisMargin();
        public AxisMargin Near { get; } = new AxisMargin();
    }

    /// <summary>One axis: of the chart (Axis.X, Axis.Y, ...) or of a composite chart area, found by Key.</summary>
    public class AxisItem
    {
        public string Key { get; set; }
        public AxisDataType DataType { get; set; }
        public int Extent { get; set; }
        public AxisNumber OrientationType { get; set; }
        public SetLabelAxisType SetLabelAxisType { get; set; }
        public AxisLabelAppearance Labels { get; } = new AxisLabelAppearance();
        public int LineThickness { get; set; } = 1;
        public GridlinesAppearance MajorGridLines { get; } = new GridlinesAppearance();
        public GridlinesAppearance MinorGridLines { get; } = new GridlinesAppearance();
        public AxisMarginsAppearance Margin { get; } = new AxisMarginsAppearance();
        public AxisTickStyle TickmarkStyle { get; set; }
        public double TickmarkInterval { get; set; }
        public double RangeMax { get; set; }
        public AxisRangeType RangeType { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class AxisAppearance
    {
        public Color BackColor { get; set; }
        public PaintElement PE { get; set; }
        public AxisItem X { get; } = new AxisItem { OrientationType = AxisNumber.X_Axis };
        public AxisItem X2 { get; } = new AxisItem { OrientationType = AxisNumber.X2_Axis };
        public AxisItem Y { get; } = new AxisItem { OrientationType = AxisNumber.Y_Axis, DataType = AxisDataType.Numeric };
        public AxisItem Y2 { get; } = new AxisItem { OrientationType = AxisNumber.Y2_Axis, DataType = AxisDataType.Numeric };
        public AxisItem Z { get; } = new AxisItem { OrientationType = AxisNumber.Z_Axis };
        public AxisItem Z2 { get; } = new AxisItem { OrientationType = AxisNumber.Z2_Axis };
    }

    public class ChartArea
    {
        public List<AxisItem> Axes { get; } = new List<AxisItem>();
        public PaintElement GridPE { get; set; }
        public PaintElement PE { get; set; }
        public string Key { get; set; }
    }

    public class ColumnChartAppearance
    {
        public int ColumnSpacing { get; set; }
    }

    /// <summary>A layer draws the series named in SeriesList (comma separated) against the axes named by key.</summary>
    public class ChartLayerAppearance
    {
        public string AxisXKey { get; set; }
        public string AxisYKey { get; set; }
        public string ChartAreaKey { get; set; }
        public ChartType ChartType { get; set; }
        public object ChartTypeAppearance { get; set; }
        public string Key { get; set; }
        public string SeriesList { get; set; }
    }

    public class NumericDataPoint
    {
        public NumericDataPoint(double value, string label, bool empty)
        {
            Value = value;
            Label = label;
            Empty = empty;
        }
        public double Value { get; set; }
        public string Label { get; set; }
        /// <summary>
        /// OnPaint here never reads Empty, so an empty point is drawn with its Value, while
        /// UltraChart treats such a point as having no value.
        /// </summary>
        public bool Empty { get; set; }
    }

    public class NumericSeries : ISeries
    {
        public string Key { get; set; }
        public List<PaintElement> PEs { get; } = new List<PaintElement>();
        public List<NumericDataPoint> Points { get; } = new List<NumericDataPoint>();
    }

    public class GradientEffect
    {
    }

    public class CompositeChartAppearance
    {
        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();
        public List<ChartLayerAppearance> ChartLayers { get; } = new List<ChartLayerAppearance>();
        public List<ISeries> Series { get; } = new List<ISeries>();
    }

    public class ColorAppearance
    {
        public byte AlphaLevel { get; set; } = 255;
        public Color ColorBegin { get; set; } = Color.SteelBlue;
        public Color ColorEnd { get; set; } = Color.SteelBlue;
        public ColorModels ModelStyle { get; set; }
    }

    public class TitleAppearance
    {
        public bool Visible { get; set; }
        public Font Font { get; set; }
        public StringAlignment HorizontalAlign { get; set; }
        public StringAlignment VerticalAlign { get; set; }
        public string Text { get; set; }
    }

    public class TooltipsAppearance
    {
        public Color HighlightFillColor { get; set; }
        public Color HighlightOutlineColor { get; set; }
        public string FormatString { get; set; }
    }

    public class AnnotationsAppearance
    {
        public bool Visible { get; set; }
    }

    public class EffectsAppearance
    {
        public List<GradientEffect> Effects { get; } = new List<GradientEffect>();
    }
}

namespace Infragistics.Win.UltraWinChart
{
    public class UltraChart : Control
    {
        public UltraChart()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public ChartType ChartType { get; set; }
        /// <summary>
        /// Annotations, Effects and Tooltips are kept but never read by OnPaint here, so this
        /// control shows no tooltips or annotations, unlike UltraChart.
        /// </summary>
        public AnnotationsAppearance Annotations { get; } = new AnnotationsAppearance();
        public AxisAppearance Axis { get; } = new AxisAppearance();
        public ColorAppearance ColorModel { get; } = new ColorAppearance();
        public CompositeChartAppearance CompositeChart { get; } = new CompositeChartAppearance();
        public EffectsAppearance Effects { get; } = new EffectsAppearance();
        public string EmptyChartText { get; set; }
        public TitleAppearance TitleTop { get; } = new TitleAppearance();
        public TitleAppearance TitleBottom { get; } = new TitleAppearance();
        public TitleAppearance TitleLeft { get; } = new TitleAppearance();
        public TitleAppearance TitleRight { get; } = new TitleAppearance();
        public TooltipsAppearance Tooltips { get; } = new TooltipsAppearance();

        /// <summary>The layers to draw: the composite layers, or one layer of ChartType over all series.</summary>
        IEnumerable<Tuple<ChartLayerAppearance, List<NumericSeries>>> Layers()
        {
            List<NumericSeries> all = CompositeChart.Series.OfType<NumericSeries>().ToList();
            if (ChartType != ChartType.Composite)
            {
                yield return Tuple.Create(new ChartLayerAppearance { ChartType = ChartType }, all);
                yield break;
            }
            foreach (ChartLayerAppearance layer in CompositeChart.ChartLayers)
            {
                string[] keys = (layer.SeriesList ?? string.Empty).Split(',').Select(k => k.Trim()).ToArray();
                yield return Tuple.Create(layer, all.Where(s => keys.Contains(s.Key)).ToList());
            }
        }

        AxisItem FindAxis(string key, AxisItem fallback)
        {
            return CompositeChart.ChartAreas.SelectMany(a => a.Axes).FirstOrDefault(a => a.Key == key) ?? fallback;
        }

        static string FormatLabel(string format, string label, double value)
        {
            if (string.IsNullOrEmpty(format))
                return string.Empty;
            string s = format.Replace("<ITEM_LABEL>", label ?? string.Empty);
            return Regex.Replace(s, "<DATA_VALUE(?::([^>]*))?>", m => value.ToString(m.Groups[1].Success ? m.Groups[1].Value : "G"));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            var layers = Layers().Where(l => l.Item2.Any(s => s.Points.Count > 0)).ToList();
            if (layers.Count == 0)
            {
                TextRenderer.DrawText(g, EmptyChartText, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                return;
            }
            Rectangle plot = Rectangle.FromLTRB(TitleLeft.Visible ? 60 : 40, TitleTop.Visible ? 30 : 10, Width - (TitleRight.Visible ? 60 : 40), Height - 40);
            if (plot.Width <= 0 || plot.Height <= 0)
                return;
            // Only the Fill of Axis.PE is used, and only as a solid colour; ElementType is not
            // read, so a Gradient is drawn flat here, unlike UltraChart.
            Color back = Axis.PE != null && !Axis.PE.Fill.IsEmpty ? Axis.PE.Fill : Axis.BackColor;
            if (!back.IsEmpty)
                using (var b = new SolidBrush(back))
                    g.FillRectangle(b, plot);
            DrawTitle(g, TitleTop, new Rectangle(0, 0, Width, plot.Top), 0);
            DrawTitle(g, TitleBottom, new Rectangle(0, Height - 20, Width, 20), 0);
            DrawTitle(g, TitleLeft, new Rectangle(0, plot.Top, 20, plot.Height), -90);
            DrawTitle(g, TitleRight, new Rectangle(Width - 20, plot.Top, 20, plot.Height), 90);
            bool gridDrawn = false;
            foreach (var layer in layers)
            {
                // Only Axis.X and Axis.Y, or the area axes the layer names by key, are used; X2,
                // Y2, Z and Z2 set on Axis are never drawn here.
                AxisItem ax = FindAxis(layer.Item1.AxisXKey, Axis.X), ay = FindAxis(layer.Item1.AxisYKey, Axis.Y);
                List<NumericDataPoint> points = layer.Item2.SelectMany(s => s.Points).ToList();
                // Only RangeMax is kept, so the axis always starts at zero here; yOf clamps values
                // below zero to the bottom edge and values above max to the top, where UltraChart
                // also has a range minimum and draws negative values below zero.
                double max = ay.RangeType == AxisRangeType.Custom ? ay.RangeMax : Math.Max(points.Max(p => p.Value), 1e-9);
                double near = plot.Width * (ax.Margin.Near.MarginType == LocationType.Percentage ? ax.Margin.Near.Value / 100 : 0);
                double far = plot.Width * (ax.Margin.Far.MarginType == LocationType.Percentage ? ax.Margin.Far.Value / 100 : 0);
                double slot = (plot.Width - near - far) / Math.Max(1, points.Count);
                Func<double, float> yOf = v => (float)(plot.Bottom - Math.Max(0, Math.Min(v, max)) / max * plot.Height);
                // Y axis labels are drawn only together with major gridlines, once for the first
                // layer that shows them, and Labels.Visible is not read; UltraChart draws axis
                // labels apart from its gridlines.
                if (!gridDrawn && ay.MajorGridLines.Visible)
                {
                    gridDrawn = true;
                    double step = ay.TickmarkInterval > 0 && max / ay.TickmarkInterval <= 20 ? ay.TickmarkInterval : max / 5;
                    using (var pen = new Pen(Color.FromArgb(ay.MajorGridLines.AlphaLevel, ay.MajorGridLines.Color)) { DashStyle = (DashStyle)ay.MajorGridLines.DrawStyle })
                        for (double v = 0; v <= max + 1e-9; v += step)
                        {
                            g.DrawLine(pen, plot.Left, yOf(v), plot.Right, yOf(v));
                            string text = FormatLabel(ay.Labels.ItemFormatString, null, v);
                            TextRenderer.DrawText(g, text, ay.Labels.Font ?? Font, new Rectangle(0, (int)yOf(v) - 7, plot.Left - 2, 14), ay.Labels.FontColor, TextFormatFlags.Right);
                        }
                }
                if (layer.Item1.ChartType == ChartType.ColumnChart)
                {
                    int spacing = (layer.Item1.ChartTypeAppearance as ColumnChartAppearance)?.ColumnSpacing ?? 0;
                    for (int i = 0; i < points.Count; i++)
                    {
                        float t = points.Count > 1 ? (float)i / (points.Count - 1) : 0;
                        Color c1 = ColorModel.ColorBegin, c2 = ColorModel.ColorEnd;
                        Color fill = Color.FromArgb(ColorModel.AlphaLevel, (int)(c1.R + (c2.R - c1.R) * t), (int)(c1.G + (c2.G - c1.G) * t), (int)(c1.B + (c2.B - c1.B) * t));
                        float x = (float)(plot.Left + near + i * slot) + spacing;
                        float top = yOf(points[i].Value);
                        using (var b = new SolidBrush(fill))
                            g.FillRectangle(b, x, top, Math.Max(1f, (float)slot - 2 * spacing), plot.Bottom - top);
                        string label = FormatLabel(ax.Labels.ItemFormatString, points[i].Label, points[i].Value);
                        TextRenderer.DrawText(g, label, ax.Labels.Font ?? Font, new Rectangle((int)x, plot.Bottom + 2, (int)Math.Max(slot, 30), 16), ax.Labels.FontColor, TextFormatFlags.Left);
                    }
                }
                else
                {
                    // All series of a line layer are joined into one line in the first series'
                    // stroke colour, where UltraChart draws one line per series.
                    NumericSeries series = layer.Item2.FirstOrDefault();
                    PaintElement pe = series != null && series.PEs.Count > 0 ? series.PEs[0] : null;
                    PointF[] line = points.Select((p, i) => new PointF((float)(plot.Left + near + (i + 0.5) * slot), yOf(p.Value))).ToArray();
                    using (var pen = new Pen(pe != null && !pe.Stroke.IsEmpty ? pe.Stroke : Color.SteelBlue, Math.Max(1, ay.LineThickness)))
                        if (line.Length > 1)
                            g.DrawLines(pen, line);
                        else
                            g.DrawEllipse(pen, line[0].X - 2, line[0].Y - 2, 4, 4);
                }
            }
            g.DrawRectangle(SystemPens.ControlDark, plot);
        }

        void DrawTitle(Graphics g, TitleAppearance title, Rectangle r, float angle)
        {
            if (!title.Visible || string.IsNullOrEmpty(title.Text))
                return;
            GraphicsState state = g.Save();
            g.TranslateTransform(r.X + r.Width / 2f, r.Y + r.Height / 2f);
            g.RotateTransform(angle);
            using (var b = new SolidBrush(ForeColor))
            using (var f = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                float w = angle == 0 ? r.Width : r.Height, h = angle == 0 ? r.Height : r.Width;
                g.DrawString(title.Text, title.Font ?? Font, b, new RectangleF(-w / 2, -h / 2, w, h), f);
            }
            g.Restore(state);
        }
    }
}

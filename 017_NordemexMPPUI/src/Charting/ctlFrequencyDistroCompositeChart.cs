/*
 * Builds a Windows Forms chart control on the Infragistics UltraChart that overlays a column layer
 * and a line layer in one composite chart area. All setup happens in the constructor, which first
 * styles the default axes and then builds four keyed axis items, one chart area, two layers and
 * two numeric series. Everything is linked by string keys. Each layer names its X and Y axis items
 * through AxisXKey and AxisYKey, names the area through ChartAreaKey, and names its series through
 * SeriesList, so renaming any key means changing every place that names it. The column layer plots
 * "barsSerie" against a numeric Y axis. The line layer plots "lineSerie" against a secondary Y
 * axis capped at 100 with percent labels. Both series are created with no points, so nothing plots
 * until data is added to them.
 */
using System;
using System.Collections.Generic;
using Infragistics.UltraChart.Shared.Styles;
using System.Drawing;

namespace Nordemex.MPP.UI.Charting
{
	/// <summary>
	/// Summary description for ctlFrequencyDistroCompositeChart.
	/// </summary>
	public class ctlFrequencyDistroCompositeChart : Infragistics.Win.UltraWinChart.UltraChart
	{
		/// <summary>
		/// The whole layout is applied when the control is constructed, so every instance starts
		/// identical, and any property a host sets afterwards replaces the value set here.
		/// </summary>
		public ctlFrequencyDistroCompositeChart() : base()
		{
			// Composite mode makes the chart draw from the CompositeChart areas, layers and series
			// built further down, and each layer then picks its own ChartType (columns or line)
			// inside that composite.
			this.ChartType = ChartType.Composite;
			Annotations.Visible = false;
			// The same cream color is set twice, as the axis BackColor and as the fill of a paint
			// element whose ElementType is None, so a new background color has to be written in
			// both places to keep them matching.
			Axis.BackColor = System.Drawing.Color.FromArgb(255, 248, 220);
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement11 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			paintElement11.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
			paintElement11.Fill = System.Drawing.Color.FromArgb(255, 248, 220);
			this.Axis.PE = paintElement11;
			// The default Axis.X through Axis.Z2 blocks that follow share one pattern: 7-point
			// Verdana labels, dotted Gainsboro major grid lines shown, light gray minor grid lines
			// hidden and Smart tick marks; the secondary axes X2, Y2 and Z2 use Gray instead of
			// DimGray and hide their labels, and only X and Y are left visible.
			this.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			this.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
			this.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			// ITEM_LABEL prints each category's own label text, which fits a category (string) X
			// axis.
			this.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
			this.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			this.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			this.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
			this.Axis.X.Labels.SeriesLabels.FormatString = string.Empty;
			this.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			this.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.Axis.X.LineThickness = 1;
			this.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
			this.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.Axis.X.MajorGridLines.Visible = true;
			this.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
			this.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.Axis.X.MinorGridLines.Visible = false;
			this.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			this.Axis.X.Visible = true;
			this.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			this.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
			this.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			this.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
			this.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			this.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			this.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
			this.Axis.X2.Labels.SeriesLabels.FormatString = "";
			this.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			this.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			this.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			// X2 stays fully configured but hidden, both its labels here and the axis itself
			// further down.
			this.Axis.X2.Labels.Visible = false;
			this.Axis.X2.LineThickness = 1;
			this.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
			this.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.Axis.X2.MajorGridLines.Visible = true;
			this.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
			this.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.Axis.X2.MinorGridLines.Visible = false;
			this.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			this.Axis.X2.Visible = false;
			this.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			this.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
			this.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			// The 0.## pattern prints at most two decimals and drops trailing zeros: 7 prints as
			// "7", 2.5 as "2.5" and 3.14159 as "3.14".
			this.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:0.##>";
			this.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			// Value labels on the vertical axes are turned to read bottom to top, along the axis,
			// rather than horizontally.
			this.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			this.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
			this.Axis.Y.Labels.SeriesLabels.FormatString = string.Empty;
			this.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			this.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.Axis.Y.LineThickness = 1;
			this.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
			this.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.Axis.Y.MajorGridLines.Visible = true;
			this.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
			this.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.Axis.Y.MinorGridLines.Visible = false;
			this.Axis.Y.TickmarkInterval = 10;
			this.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			this.Axis.Y.Visible = true;
			this.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			this.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
			this.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:0.##>";
			this.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			this.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
			this.Axis.Y2.Labels.SeriesLabels.FormatString = "";
			this.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			// Y2 is hidden along with its labels; its range settings below still give it a fixed
			// top of 100.
			this.Axis.Y2.Labels.Visible = false;
			this.Axis.Y2.LineThickness = 1;
			this.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
			this.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.Axis.Y2.MajorGridLines.Visible = true;
			this.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
			this.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.Axis.Y2.MinorGridLines.Visible = false;
			// Only RangeMax is set in this custom range, so the lower end stays at the library
			// default; the same cap of 100 is repeated on the "lineY" axis item, which is the
			// secondary axis the line layer names.
			this.Axis.Y2.RangeMax = 100;
			this.Axis.Y2.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
			this.Axis.Y2.TickmarkInterval = 10;
			this.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			this.Axis.Y2.Visible = false;
			this.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			this.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
			this.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.Axis.Z.Labels.ItemFormatString = "";
			this.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			this.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
			this.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.Axis.Z.LineThickness = 1;
			this.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
			this.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.Axis.Z.MajorGridLines.Visible = true;
			this.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
			this.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.Axis.Z.MinorGridLines.Visible = false;
			this.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			// The Z and Z2 axes are styled like the others but hidden, since both layers built
			// below are two-dimensional column and line charts.
			this.Axis.Z.Visible = false;
			this.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
			this.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
			this.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.Axis.Z2.Labels.ItemFormatString = "";
			this.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
			this.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
			this.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
			this.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.Axis.Z2.Labels.Visible = false;
			this.Axis.Z2.LineThickness = 1;
			this.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
			this.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.Axis.Z2.MajorGridLines.Visible = true;
			this.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
			this.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.Axis.Z2.MinorGridLines.Visible = false;
			this.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			this.Axis.Z2.Visible = false;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			// An AlphaLevel of 150 out of 255 draws fills at about 59 percent opacity, so grid
			// lines behind the columns stay faintly visible.
			this.ColorModel.AlphaLevel = ((byte)(150));
			this.ColorModel.ColorBegin = System.Drawing.Color.Pink;
			this.ColorModel.ColorEnd = System.Drawing.Color.DarkRed;
			// The custom linear model grades colors from Pink to DarkRed; barsSerie gets no paint
			// elements of its own, unlike lineSerie, so its column colors come from this model.
			this.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
			// chrHistogram
			Infragistics.UltraChart.Resources.Appearance.AxisItem axisItem18 = new Infragistics.UltraChart.Resources.Appearance.AxisItem();
			axisItem18.DataType = Infragistics.UltraChart.Shared.Styles.AxisDataType.String;
			// An extent of 10 keeps this X axis band narrow, against 50 on the two numeric Y axis
			// items.
			axisItem18.Extent = 10;
			axisItem18.Key = "barX";
			axisItem18.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			axisItem18.Labels.ItemFormatString = "<ITEM_LABEL>";
			// Category labels are turned to read vertically, which lets many narrow frequency bins
			// sit side by side without their labels overlapping.
			axisItem18.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			axisItem18.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
			axisItem18.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			axisItem18.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			axisItem18.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			axisItem18.LineThickness = 1;
			axisItem18.MajorGridLines.AlphaLevel = ((byte)(255));
			axisItem18.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			axisItem18.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			axisItem18.MajorGridLines.Visible = true;
			// Percentage margins of 5 at the near and far ends pad both sides of the category
			// axis, so the first and last columns do not touch the edges of the plot area.
			axisItem18.Margin.Far.MarginType = Infragistics.UltraChart.Shared.Styles.LocationType.Percentage;
			axisItem18.Margin.Far.Value = 5D;
			axisItem18.Margin.Near.MarginType = Infragistics.UltraChart.Shared.Styles.LocationType.Percentage;
			axisItem18.Margin.Near.Value = 5D;
			axisItem18.MinorGridLines.AlphaLevel = ((byte)(255));
			axisItem18.MinorGridLines.Color = System.Drawing.Color.LightGray;
			axisItem18.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			axisItem18.MinorGridLines.Visible = false;
			axisItem18.OrientationType = Infragistics.UltraChart.Shared.Styles.AxisNumber.X_Axis;
			axisItem18.SetLabelAxisType = Infragistics.UltraChart.Core.Layers.SetLabelAxisType.GroupBySeries;
			// A tick interval of 1 gives a tick for every category, so each bin gets its own label
			// when space allows.
			axisItem18.TickmarkInterval = 1D;
			axisItem18.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;

			// "barY" is the vertical value axis of the column layer, numeric and continuous, with
			// no RangeType set, so its range follows the bar data.
			Infragistics.UltraChart.Resources.Appearance.AxisItem axisItem19 = new Infragistics.UltraChart.Resources.Appearance.AxisItem();
			axisItem19.DataType = Infragistics.UltraChart.Shared.Styles.AxisDataType.Numeric;
			axisItem19.Extent = 50;
			axisItem19.Key = "barY";
			axisItem19.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			axisItem19.Labels.ItemFormatString = "<DATA_VALUE:0.##>";
			axisItem19.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			axisItem19.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
			axisItem19.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			axisItem19.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			axisItem19.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			axisItem19.LineThickness = 1;
			axisItem19.MajorGridLines.AlphaLevel = ((byte)(255));
			axisItem19.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			axisItem19.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			axisItem19.MajorGridLines.Visible = true;
			axisItem19.MinorGridLines.AlphaLevel = ((byte)(255));
			axisItem19.MinorGridLines.Color = System.Drawing.Color.LightGray;
			axisItem19.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			axisItem19.MinorGridLines.Visible = false;
			axisItem19.OrientationType = Infragistics.UltraChart.Shared.Styles.AxisNumber.Y_Axis;
			axisItem19.SetLabelAxisType = Infragistics.UltraChart.Core.Layers.SetLabelAxisType.ContinuousData;
			// Ticks are asked for every 0.5 units, which suits small counts; with values up to 3,
			// for example, that is seven ticks, at 0, 0.5, 1, 1.5, 2, 2.5 and 3.
			axisItem19.TickmarkInterval = 0.5D;
			axisItem19.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;

			// "lineY" is the value axis of the line layer and sits on the secondary (right-hand) Y
			// position, so the line has its own scale, independent of the bar counts.
			Infragistics.UltraChart.Resources.Appearance.AxisItem axisItem22 = new Infragistics.UltraChart.Resources.Appearance.AxisItem();
			axisItem22.DataType = Infragistics.UltraChart.Shared.Styles.AxisDataType.Numeric;
			axisItem22.Extent = 50;
			axisItem22.Key = "lineY";
			axisItem22.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			// The format adds a literal percent sign after the value, so 42.5 prints as "42.5%";
			// the data is expected to be in percent units already, because a fraction such as 0.42
			// would print as "0.42%" and sit near the bottom.
			axisItem22.Labels.ItemFormatString = "<DATA_VALUE:0.##>%";
			axisItem22.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			axisItem22.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
			axisItem22.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			axisItem22.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			axisItem22.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			axisItem22.LineThickness = 1;
			axisItem22.MajorGridLines.AlphaLevel = ((byte)(255));
			axisItem22.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			axisItem22.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			// Major grid lines are off on this axis, so the horizontal grid follows barY's ticks
			// alone rather than two unrelated sets of lines.
			axisItem22.MajorGridLines.Visible = false;
			axisItem22.MinorGridLines.AlphaLevel = ((byte)(255));
			axisItem22.MinorGridLines.Color = System.Drawing.Color.LightGray;
			axisItem22.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			axisItem22.MinorGridLines.Visible = false;
			axisItem22.OrientationType = Infragistics.UltraChart.Shared.Styles.AxisNumber.Y2_Axis;
			// The custom range fixes the top of the line scale at 100, which matches a running
			// total that ends at 100 percent; points above 100 are outside the set range.
			axisItem22.RangeMax = 100;
			axisItem22.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
			axisItem22.SetLabelAxisType = Infragistics.UltraChart.Core.Layers.SetLabelAxisType.ContinuousData;

			// "lineX" is a second X axis used only by the line layer, so the line is placed by its
			// own continuous axis rather than by the bar categories.
			Infragistics.UltraChart.Resources.Appearance.AxisItem axisItem23 = new Infragistics.UltraChart.Resources.Appearance.AxisItem();
			axisItem23.DataType = Infragistics.UltraChart.Shared.Styles.AxisDataType.String;
			axisItem23.Extent = 10;
			axisItem23.Key = "lineX";
			axisItem23.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			axisItem23.Labels.ItemFormatString = "";
			axisItem23.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			axisItem23.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
			axisItem23.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			axisItem23.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			axisItem23.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			axisItem23.LineThickness = 1;
			axisItem23.MajorGridLines.AlphaLevel = ((byte)(255));
			axisItem23.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			axisItem23.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			axisItem23.MajorGridLines.Visible = false;
			axisItem23.Margin.Far.MarginType = Infragistics.UltraChart.Shared.Styles.LocationType.Percentage;
			// Its margins are 1 percent against 5 percent on barX, so the two X axes span slightly
			// different widths, and changing either margin shifts the line points relative to the
			// columns.
			axisItem23.Margin.Far.Value = 1D;
			axisItem23.Margin.Near.MarginType = Infragistics.UltraChart.Shared.Styles.LocationType.Percentage;
			axisItem23.Margin.Near.Value = 1D;
			axisItem23.MinorGridLines.AlphaLevel = ((byte)(255));
			axisItem23.MinorGridLines.Color = System.Drawing.Color.LightGray;
			axisItem23.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			axisItem23.MinorGridLines.Visible = false;
			axisItem23.OrientationType = Infragistics.UltraChart.Shared.Styles.AxisNumber.X_Axis;
			// This axis uses ContinuousData, unlike barX, which groups by series. Its empty item
			// format gives it blank labels, so only barX prints category text.
			axisItem23.SetLabelAxisType = Infragistics.UltraChart.Core.Layers.SetLabelAxisType.ContinuousData;
			// The area holds all four axis items; a layer finds its axes here by Key, so every key
			// a layer names must be added to this area.
			Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea1 = new Infragistics.UltraChart.Resources.Appearance.ChartArea();
			chartArea1.Axes.Add(axisItem18);
			chartArea1.Axes.Add(axisItem19);
			chartArea1.Axes.Add(axisItem22);
			chartArea1.Axes.Add(axisItem23);
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement12 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement13 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			// The grid paint element uses ElementType None, and the area's own paint element is
			// left at its defaults.
			paintElement12.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
			chartArea1.GridPE = paintElement12;
			// "area1" is the key both layers name in ChartAreaKey, so the two layers draw in this
			// one area.
			chartArea1.Key = "area1";
			chartArea1.PE = paintElement13;
			// The area is added to the composite chart before the layers that point at it by key.
			this.CompositeChart.ChartAreas.Add(chartArea1);
			Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance chartLayerAppearance11 = new Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance();
			// The column layer pairs the "barX" categories with the "barY" values, so it never
			// touches the line's axes.
			chartLayerAppearance11.AxisXKey = "barX";
			chartLayerAppearance11.AxisYKey = "barY";
			chartLayerAppearance11.ChartAreaKey = "area1";
			chartLayerAppearance11.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.ColumnChart;
			Infragistics.UltraChart.Resources.Appearance.ColumnChartAppearance columnChartAppearance11 = new Infragistics.UltraChart.Resources.Appearance.ColumnChartAppearance();
			// A ColumnSpacing of 1 leaves a small gap between adjacent columns; a larger value
			// widens the gaps, and the columns narrow to make room.
			columnChartAppearance11.ColumnSpacing = 1;
			chartLayerAppearance11.ChartTypeAppearance = columnChartAppearance11;
			chartLayerAppearance11.Key = "chartLayer1";
			// SeriesList names the series by key, and it must equal numericSeries11.Key, set to
			// "barsSerie" below, or the layer gets no data.
			chartLayerAppearance11.SeriesList = "barsSerie";
			// The line layer gets no ChartTypeAppearance, so line style and point markers fall
			// back to the library defaults.
			Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance chartLayerAppearance12 = new Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance();
			chartLayerAppearance12.AxisXKey = "lineX";
			chartLayerAppearance12.AxisYKey = "lineY";
			chartLayerAppearance12.ChartAreaKey = "area1";
			chartLayerAppearance12.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.LineChart;
			chartLayerAppearance12.Key = "chartLayer2";
			// "lineSerie" must match numericSeries12.Key below for the line layer to find its
			// data.
			chartLayerAppearance12.SeriesList = "lineSerie";

			// Both layers are registered together, the column layer first and the line layer
			// second.
			this.CompositeChart.ChartLayers.AddRange(new Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance[] {
													 chartLayerAppearance11,
													 chartLayerAppearance12});
			// The two series are created empty and identified only by Key; data has to be added to
			// them, found by these keys, before anything is drawn.
			Infragistics.UltraChart.Resources.Appearance.NumericSeries numericSeries11 = new Infragistics.UltraChart.Resources.Appearance.NumericSeries();
			Infragistics.UltraChart.Resources.Appearance.NumericSeries numericSeries12 = new Infragistics.UltraChart.Resources.Appearance.NumericSeries();
			numericSeries11.Key = "barsSerie";
			numericSeries12.Key = "lineSerie";
			// The line series gets an explicit SteelBlue fill and stroke, which sets it apart from
			// the Pink to DarkRed color model used for the bars.
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement14 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			paintElement14.Fill = System.Drawing.Color.SteelBlue;
			paintElement14.Stroke = System.Drawing.Color.SteelBlue;
			numericSeries12.PEs.AddRange(new Infragistics.UltraChart.Resources.Appearance.PaintElement[] {
												paintElement14});
			// The series are added to CompositeChart.Series, where each layer looks up its series
			// through its SeriesList key.
			this.CompositeChart.Series.AddRange(new Infragistics.UltraChart.Data.Series.ISeries[] {
													numericSeries11,
													numericSeries12});
			// A default gradient effect is added to the chart's effect list and applies to the
			// drawn chart elements.
			Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect11 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
			this.Effects.Effects.Add(gradientEffect11);
			// The chart shows this text whenever it has no data to draw, for example before the
			// series are filled.
			this.EmptyChartText = "Data Not Available";
			// Location, Name, Size and TabIndex are fixed here, so each instance starts at (3,
			// 20), 532 by 125 pixels, named "chrHistogram"; a host form can move or resize it
			// after construction.
			this.Location = new System.Drawing.Point(3, 20);
			this.Name = "chrHistogram";
			this.Size = new System.Drawing.Size(532, 125);
			this.TabIndex = 3;
			// The bottom and top titles are hidden, leaving only the side titles, one for each
			// scale.
			this.TitleBottom.Visible = false;
			this.TitleLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.TitleLeft.HorizontalAlign = System.Drawing.StringAlignment.Center;
			// The left title labels the bar scale, because barY is the Y axis item on the left.
			this.TitleLeft.Text = "Frequency Distribution (bars)";
			this.TitleLeft.VerticalAlign = System.Drawing.StringAlignment.Near;
			this.TitleLeft.Visible = true;
			this.TitleRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.TitleRight.HorizontalAlign = System.Drawing.StringAlignment.Center;
			// The right title labels the line scale, because lineY sits on the secondary Y
			// position on the right.
			this.TitleRight.Text = "Running Total (line)";
			this.TitleRight.VerticalAlign = System.Drawing.StringAlignment.Near;
			this.TitleRight.Visible = true;
			this.TitleTop.Visible = false;
			this.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
			this.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
			// Tooltips use the same two-decimal pattern without the percent sign, so a line point
			// of 42.5 shows as "42.5" in its tooltip while its axis label reads "42.5%".
			this.Tooltips.FormatString = "<DATA_VALUE:0.##>";
		}
	}
}

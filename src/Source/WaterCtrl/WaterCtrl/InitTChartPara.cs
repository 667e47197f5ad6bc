/*
 * Configures Steema TeeChart chart controls and fills them with time-series lines built from
 * DataTable rows. A caller first passes a chart to TChartSetDefaultParameter to give it a fixed
 * look and fixed mouse behavior. It then calls AddTimeDataToChart (instance) or CheckRedDot
 * (static) once per table; each call appends one new Line series and leaves earlier series on the
 * chart. Both loaders take a row's time from the RecTime column and its value from DataValue, skip
 * rows where either is DBNull, and start the series with a zero-valued point at the time in column
 * 1 of the first row. FullScreen, Print, Preview and Export act on an already styled chart, and
 * the only state kept between calls is the instance field IsCheckRedDot.
 */
using System;
using Steema.TeeChart;
using System.Windows.Forms;
using System.Data;
namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// Holds one piece of state, IsCheckRedDot, and only AddTimeDataToChart reads it. Every other
    /// member works only on the chart and table passed in, so the static helpers need no instance,
    /// and one instance can style and fill any number of charts.
    /// </summary>
    class InitTChartPara
    {
        /// <summary>
        /// Decides whether AddTimeDataToChart shows pointer markers on the points it adds. It
        /// starts false and no member of this class assigns it again, so series from that method
        /// draw as a bare line. CheckRedDot shows markers whatever this field holds.
        /// </summary>
        private bool IsCheckRedDot = false;
        /// <summary>
        /// Does no setup of its own. The field keeps its initializer value of false, so a new
        /// instance loads series without pointer markers.
        /// </summary>
        public InitTChartPara()
        { 
        
        }

        /// <summary>
        /// Applies a fixed appearance and interaction profile to the given chart by assigning
        /// properties one after another; it adds no series and reads nothing back from the chart.
        /// The assignments run top to bottom, so where a property is written twice the later value
        /// is the one that stays, as with the legend alignment and header visibility at the end. A
        /// null chart throws NullReferenceException on the first assignment, and nothing in this
        /// method catches it. The method does not check whether the chart was styled before, so
        /// calling it again rewrites the same values.
        /// </summary>
        public void TChartSetDefaultParameter(Steema.TeeChart.TChart pTChart)
        {
            // Palette and theme are chosen by index before any other property. Every explicit
            // color, pen and font assignment below therefore comes after them and is the last
            // value written to its element.
            pTChart.Aspect.ColorPaletteIndex = -1;
            // HighSpeed smoothing draws without antialiasing, trading smooth edges for drawing
            // speed, which matters when a series holds many points. Text uses the system's default
            // rendering hint.
            pTChart.Aspect.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            pTChart.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            pTChart.Aspect.ThemeIndex = 7;
            // Keeps the chart flat. The Depth and DepthTop axis blocks and the wall sizes below
            // are still written even though View3D is off here.
            pTChart.Aspect.View3D = false;
            // Bottom axis block: a 1-wide axis line, a solid gray major grid, black major ticks of
            // length 2, and hidden minor and inner ticks. The Left, Right and Top blocks repeat
            // exactly these values, so changing the look of one axis means editing all four if
            // they are to keep matching.
            pTChart.Axes.Bottom.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Bottom.AxisPen.Width = 1;
            pTChart.Axes.Bottom.Grid.Color = System.Drawing.Color.Gray;
            pTChart.Axes.Bottom.Grid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            // Labels and Title of every axis, and Header, SubHeader, Footer and SubFooter, each
            // get the same sub-object values: vertical clamped gradients, backward-diagonal hatch
            // style, flat dash caps, stretch image mode, no inner bevel and a rectangle shape. A
            // change to label or caption styling has to be repeated in each of those blocks to
            // stay consistent.
            pTChart.Axes.Bottom.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            pTChart.Axes.Bottom.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.Axes.Bottom.Labels.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Bottom.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Bottom.Labels.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Bottom.Labels.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Bottom.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Bottom.Labels.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Bottom.Labels.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Bottom.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Bottom.Labels.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Bottom.Labels.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Bottom.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Bottom.Labels.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Bottom.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            // Stretch image mode applies to any background image set on the label element; this
            // method assigns no image itself.
            pTChart.Axes.Bottom.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Axes.Bottom.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Bottom.Labels.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Bottom.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Bottom.Labels.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Bottom.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            // Auto label style with default alignment leaves the choice of label text to the
            // chart, based on the series later bound to the axis.
            pTChart.Axes.Bottom.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            pTChart.Axes.Bottom.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Bottom.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            // Hiding minor ticks here, and inner ticks a few lines below, leaves only the short
            // outer major ticks on this axis.
            pTChart.Axes.Bottom.MinorTicks.Visible = false;
            // Axis position is measured in percent of the chart area rather than pixels, so any
            // position offset given to this axis scales with the control's size.
            pTChart.Axes.Bottom.PositionUnits = PositionUnits.Percent;
            // Tick color and length are set only for Bottom, Depth, Left, Right and Top; DepthTop
            // keeps whatever tick color and length the chart already had.
            pTChart.Axes.Bottom.Ticks.Color = System.Drawing.Color.Black;
            pTChart.Axes.Bottom.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Bottom.Ticks.Length = 2;
            pTChart.Axes.Bottom.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Bottom.TicksInner.Visible = false;
            // Axis title styling only. No title text is given to the bottom axis anywhere in this
            // file, while CheckRedDot writes the left axis title text.
            pTChart.Axes.Bottom.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.Axes.Bottom.Title.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Bottom.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Bottom.Title.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Bottom.Title.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Bottom.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Bottom.Title.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Bottom.Title.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Bottom.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Bottom.Title.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Bottom.Title.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Bottom.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Bottom.Title.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Bottom.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            // Stretch image mode and rectangle shape for the title match the label settings above,
            // so label and title boxes render the same way if a fill or image is later turned on.
            pTChart.Axes.Bottom.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Axes.Bottom.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Bottom.Title.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Bottom.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Bottom.Title.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Bottom.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            // The Depth axis block mirrors the Bottom block value for value, even though View3D
            // was turned off above.
            pTChart.Axes.Depth.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Depth.AxisPen.Width = 1;
            pTChart.Axes.Depth.Grid.Color = System.Drawing.Color.Gray;
            pTChart.Axes.Depth.Grid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Depth.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            pTChart.Axes.Depth.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            pTChart.Axes.Depth.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.Axes.Depth.Labels.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Depth.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Depth.Labels.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Depth.Labels.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Depth.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Depth.Labels.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Depth.Labels.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Depth.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Depth.Labels.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Depth.Labels.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Depth.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Depth.Labels.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Depth.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Depth.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Axes.Depth.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Depth.Labels.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Depth.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Depth.Labels.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Depth.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            // Same Auto label style as the other axes, keeping label generation consistent if the
            // chart is ever switched to 3D.
            pTChart.Axes.Depth.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            pTChart.Axes.Depth.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Depth.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Depth.MinorTicks.Visible = false;
            pTChart.Axes.Depth.PositionUnits = PositionUnits.Percent;
            pTChart.Axes.Depth.Ticks.Color = System.Drawing.Color.Black;
            pTChart.Axes.Depth.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Depth.Ticks.Length = 2;
            pTChart.Axes.Depth.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Depth.TicksInner.Visible = false;
            pTChart.Axes.Depth.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.Axes.Depth.Title.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Depth.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Depth.Title.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Depth.Title.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Depth.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Depth.Title.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Depth.Title.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Depth.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Depth.Title.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Depth.Title.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Depth.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Depth.Title.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Depth.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Depth.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Axes.Depth.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Depth.Title.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Depth.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Depth.Title.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Depth.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            // DepthTop gets a lighter set than the other five axes. No axis pen width, grid color,
            // tick color, tick length or tick visibility is assigned, so those stay at the chart's
            // current values.
            pTChart.Axes.DepthTop.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.DepthTop.Grid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            // Dot is the only non-solid grid style assigned in this method; the other five axes
            // all get Solid.
            pTChart.Axes.DepthTop.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            pTChart.Axes.DepthTop.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            pTChart.Axes.DepthTop.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.Axes.DepthTop.Labels.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.DepthTop.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.DepthTop.Labels.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.DepthTop.Labels.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.DepthTop.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.DepthTop.Labels.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.DepthTop.Labels.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.DepthTop.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.DepthTop.Labels.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.DepthTop.Labels.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.DepthTop.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.DepthTop.Labels.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.DepthTop.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.DepthTop.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Axes.DepthTop.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.DepthTop.Labels.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.DepthTop.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.DepthTop.Labels.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.DepthTop.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            pTChart.Axes.DepthTop.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            pTChart.Axes.DepthTop.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.DepthTop.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            // Percent position units, as on every other axis, so all six axes measure their
            // position the same way.
            pTChart.Axes.DepthTop.PositionUnits = PositionUnits.Percent;
            pTChart.Axes.DepthTop.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.DepthTop.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.DepthTop.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.Axes.DepthTop.Title.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.DepthTop.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.DepthTop.Title.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.DepthTop.Title.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.DepthTop.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.DepthTop.Title.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.DepthTop.Title.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.DepthTop.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.DepthTop.Title.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.DepthTop.Title.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.DepthTop.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.DepthTop.Title.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.DepthTop.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.DepthTop.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Axes.DepthTop.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.DepthTop.Title.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.DepthTop.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.DepthTop.Title.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.DepthTop.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            // Left axis block with the same values as Bottom. Its range is not fixed here:
            // Automatic is switched on at the end of this method, and FullScreen switches it on
            // again, so the range follows the loaded data.
            pTChart.Axes.Left.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Left.AxisPen.Width = 1;
            // Gray grid lines from both the Left and Bottom axes cross the plot, forming the
            // background grid behind the series.
            pTChart.Axes.Left.Grid.Color = System.Drawing.Color.Gray;
            pTChart.Axes.Left.Grid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Left.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            pTChart.Axes.Left.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            pTChart.Axes.Left.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.Axes.Left.Labels.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Left.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Left.Labels.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Left.Labels.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Left.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Left.Labels.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Left.Labels.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Left.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Left.Labels.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Left.Labels.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Left.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Left.Labels.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Left.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Left.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Axes.Left.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Left.Labels.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Left.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Left.Labels.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Left.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            // Auto style, as on Bottom, so the value labels of this axis are produced by the chart
            // from its current range.
            pTChart.Axes.Left.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            pTChart.Axes.Left.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Left.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Left.MinorTicks.Visible = false;
            pTChart.Axes.Left.PositionUnits = PositionUnits.Percent;
            pTChart.Axes.Left.Ticks.Color = System.Drawing.Color.Black;
            pTChart.Axes.Left.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Left.Ticks.Length = 2;
            pTChart.Axes.Left.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            // With inner and minor ticks hidden, only the outward major ticks mark the scale,
            // matching the bottom axis.
            pTChart.Axes.Left.TicksInner.Visible = false;
            pTChart.Axes.Left.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.Axes.Left.Title.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Left.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Left.Title.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Left.Title.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Left.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Left.Title.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Left.Title.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Left.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Left.Title.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Left.Title.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Left.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Left.Title.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Left.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Left.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Axes.Left.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Left.Title.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Left.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Left.Title.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Left.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            // The Right block repeats the Left values exactly, and the Top block below repeats
            // Bottom, so both sides of the plot share grid and tick styling.
            pTChart.Axes.Right.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Right.AxisPen.Width = 1;
            pTChart.Axes.Right.Grid.Color = System.Drawing.Color.Gray;
            pTChart.Axes.Right.Grid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Right.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            pTChart.Axes.Right.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            pTChart.Axes.Right.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.Axes.Right.Labels.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Right.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Right.Labels.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Right.Labels.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Right.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Right.Labels.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Right.Labels.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Right.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Right.Labels.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Right.Labels.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Right.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Right.Labels.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Right.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Right.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Axes.Right.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Right.Labels.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Right.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Right.Labels.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Right.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            pTChart.Axes.Right.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            pTChart.Axes.Right.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Right.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Right.MinorTicks.Visible = false;
            // Percent position units on the right axis as well, so no axis is measured in pixels.
            pTChart.Axes.Right.PositionUnits = PositionUnits.Percent;
            pTChart.Axes.Right.Ticks.Color = System.Drawing.Color.Black;
            pTChart.Axes.Right.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Right.Ticks.Length = 2;
            pTChart.Axes.Right.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Right.TicksInner.Visible = false;
            pTChart.Axes.Right.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.Axes.Right.Title.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Right.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Right.Title.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Right.Title.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Right.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Right.Title.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Right.Title.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Right.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Right.Title.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Right.Title.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Right.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Right.Title.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Right.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Right.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Axes.Right.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Right.Title.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Right.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Right.Title.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Right.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            // The Top axis block is a copy of the Bottom block, the last of the six axis sections
            // before control-level settings.
            pTChart.Axes.Top.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Top.AxisPen.Width = 1;
            pTChart.Axes.Top.Grid.Color = System.Drawing.Color.Gray;
            pTChart.Axes.Top.Grid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Top.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            pTChart.Axes.Top.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            pTChart.Axes.Top.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.Axes.Top.Labels.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Top.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Top.Labels.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Top.Labels.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Top.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Top.Labels.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Top.Labels.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Top.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Top.Labels.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Top.Labels.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Top.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Top.Labels.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Top.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Top.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Axes.Top.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Top.Labels.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Top.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Top.Labels.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Top.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            pTChart.Axes.Top.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            pTChart.Axes.Top.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Top.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Top.MinorTicks.Visible = false;
            // As on the other axes, the top axis position is measured in percent.
            pTChart.Axes.Top.PositionUnits = PositionUnits.Percent;
            pTChart.Axes.Top.Ticks.Color = System.Drawing.Color.Black;
            pTChart.Axes.Top.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Top.Ticks.Length = 2;
            pTChart.Axes.Top.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Top.TicksInner.Visible = false;
            pTChart.Axes.Top.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.Axes.Top.Title.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Top.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Top.Title.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Top.Title.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Top.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Top.Title.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Top.Title.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Top.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Top.Title.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Top.Title.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Top.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Top.Title.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Top.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Top.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Axes.Top.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Axes.Top.Title.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Axes.Top.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Axes.Top.Title.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Axes.Top.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            // Transparent back color for the control itself. The panel brush set further down
            // paints its own near-white fill over the chart area.
            pTChart.BackColor = System.Drawing.Color.Transparent;
            pTChart.Cursor = System.Windows.Forms.Cursors.Default;
            // With Dock set to Fill, WinForms sizes and places the chart to cover its parent's
            // client area. The Location and Size assigned further down are therefore replaced by
            // layout once the chart sits in a docking parent.
            pTChart.Dock = System.Windows.Forms.DockStyle.Fill;
            // Footer block: centered, with the shared fill settings. No footer text is assigned in
            // this method.
            pTChart.Footer.Alignment = System.Drawing.StringAlignment.Center;
            pTChart.Footer.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.Footer.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Footer.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Footer.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Footer.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Footer.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Footer.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Footer.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Footer.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Footer.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Footer.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Footer.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Footer.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Footer.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Footer.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Footer.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Footer.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Footer.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Footer.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Footer.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            // The header gets a visible vertical gradient from white to gray, black 12-point text
            // and the single line "TeeChart". Header.Visible = false at the end of this method
            // hides all of it, so it shows only if something sets Header.Visible back to true.
            pTChart.Header.Alignment = System.Drawing.StringAlignment.Center;
            pTChart.Header.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.Header.Brush.Color = System.Drawing.Color.White;
            pTChart.Header.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Header.Gradient.EndColor = System.Drawing.Color.Gray;
            // With MiddleColor left empty, the gradient runs straight from StartColor to EndColor
            // with no third color between them.
            pTChart.Header.Gradient.MiddleColor = System.Drawing.Color.Empty;
            pTChart.Header.Gradient.StartColor = System.Drawing.Color.White;
            pTChart.Header.Gradient.Visible = true;
            pTChart.Header.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Header.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            // Black header text keeps contrast against the white-to-gray gradient behind it.
            pTChart.Header.Font.Brush.Color = System.Drawing.Color.Black;
            pTChart.Header.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Header.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Header.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Header.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Header.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Header.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Header.Font.Size = 12;
            pTChart.Header.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Header.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Header.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Header.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Header.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            // Header.Lines holds one string per header line; a one-element array gives a
            // single-line header.
            pTChart.Header.Lines = new string[] {
        "TeeChart"};
            pTChart.Header.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Header.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Header.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Header.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Header.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            // Legend alignment is set to Right here and overwritten with Bottom at the end of the
            // method, so the legend ends up below the plot.
            pTChart.Legend.Alignment = Steema.TeeChart.LegendAlignments.Right;
            // FromArgb takes alpha first, so this is black at alpha 254 of 255, almost fully
            // opaque. The legend shadow brush below uses the same color.
            pTChart.Legend.Bevel.ColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // Both bevels are lowered, giving the legend box an inset frame; the chart panel uses
            // the same pair of bevels further down.
            pTChart.Legend.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.Lowered;
            pTChart.Legend.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.Lowered;
            pTChart.Legend.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Legend.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Legend.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Legend.DividingLines.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            // Dividing lines between legend entries get width 2 and flat caps; their visibility is
            // not set here.
            pTChart.Legend.DividingLines.Width = 2;
            pTChart.Legend.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Legend.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Legend.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Legend.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Legend.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Legend.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            // A 10-point legend font, smaller than the 12-point header font set above.
            pTChart.Legend.Font.Size = 10;
            pTChart.Legend.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Legend.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Legend.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Legend.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Legend.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Auto;
            pTChart.Legend.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            // The near-opaque black shadow brush is paired with a zero shadow height and width
            // below.
            pTChart.Legend.Shadow.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            pTChart.Legend.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Legend.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Legend.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            // A zero shadow width and height leave no offset shadow area, so the legend shadow
            // brush has nothing visible to fill.
            pTChart.Legend.Shadow.Height = 0;
            pTChart.Legend.Shadow.Width = 0;
            pTChart.Legend.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            pTChart.Legend.Symbol.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            // Legend symbols sit to the left of the entry text, and their width is measured in
            // percent rather than pixels.
            pTChart.Legend.Symbol.Position = Steema.TeeChart.LegendSymbolPosition.Left;
            pTChart.Legend.Symbol.WidthUnits = Steema.TeeChart.LegendSymbolSize.Percent;
            pTChart.Legend.TextStyle = Steema.TeeChart.LegendTextStyles.LeftValue;
            // A transparent legend draws no background fill of its own, so the panel shows through
            // behind the entries.
            pTChart.Legend.Transparent = true;
            pTChart.Legend.VertSpacing = 1;
            // The Name is a fixed string, so every chart styled by this method gets the same Name
            // value, whatever it was called before.
            pTChart.Location = new System.Drawing.Point(0, 0);
            pTChart.Name = "TCSensorDataDrawing";
            // Panel, the outer chart area: lowered inner and outer bevels, a brush of alpha 254
            // white with a dim gray foreground, a visible border pen, and margins in percent. Its
            // gradient runs from white to yellow, but this method does not set
            // Panel.Gradient.Visible, so whether that gradient is painted depends on the chart's
            // existing state.
            pTChart.Panel.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.Lowered;
            pTChart.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.Lowered;
            pTChart.Panel.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            pTChart.Panel.Brush.ForegroundColor = System.Drawing.Color.DimGray;
            pTChart.Panel.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Panel.Gradient.EndColor = System.Drawing.Color.Yellow;
            pTChart.Panel.Gradient.MiddleColor = System.Drawing.Color.Empty;
            pTChart.Panel.Gradient.StartColor = System.Drawing.Color.White;
            pTChart.Panel.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Panel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Panel.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Panel.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Panel.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Panel.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Panel.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            // Panel margins are read as percent of the chart size, so the plot keeps its
            // proportions when Fill docking resizes the control.
            pTChart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Percent;
            pTChart.Panel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Panel.Pen.Visible = true;
            pTChart.Panel.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Panel.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Panel.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            // The panel shadow is zero by zero, as for the legend, so no panel shadow is drawn.
            pTChart.Panel.Shadow.Height = 0;
            pTChart.Panel.Shadow.Width = 0;
            // Panning in both directions is bound to the right mouse button, while zoom (set
            // further down) uses the left button with no modifier key. Keeping them on different
            // buttons means a left drag always zooms and a right drag always pans.
            pTChart.Panning.Allow = Steema.TeeChart.ScrollModes.Both;
            pTChart.Panning.MouseButton = System.Windows.Forms.MouseButtons.Right;
            // Print margins are in percent too; Print and Preview below use this printer object.
            pTChart.Printer.MarginUnits = Steema.TeeChart.PrintMarginUnits.Percent;
            // Location (0, 0) and size 676 by 366 are design values, and Fill docking overrides
            // them once the chart has a parent.
            pTChart.Size = new System.Drawing.Size(676, 366);
            // SubFooter block: centered with a white brush color. Like the footer, it gets no text
            // here.
            pTChart.SubFooter.Alignment = System.Drawing.StringAlignment.Center;
            pTChart.SubFooter.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.SubFooter.Brush.Color = System.Drawing.Color.White;
            pTChart.SubFooter.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.SubFooter.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.SubFooter.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.SubFooter.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.SubFooter.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.SubFooter.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.SubFooter.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.SubFooter.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.SubFooter.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.SubFooter.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.SubFooter.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.SubFooter.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.SubFooter.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.SubFooter.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.SubFooter.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.SubFooter.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.SubFooter.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.SubFooter.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.SubFooter.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            // SubHeader block with the shared settings and no text of its own.
            pTChart.SubHeader.Alignment = System.Drawing.StringAlignment.Center;
            pTChart.SubHeader.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.SubHeader.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.SubHeader.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.SubHeader.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.SubHeader.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.SubHeader.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.SubHeader.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.SubHeader.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.SubHeader.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.SubHeader.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.SubHeader.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.SubHeader.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.SubHeader.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.SubHeader.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.SubHeader.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.SubHeader.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.SubHeader.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.SubHeader.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.SubHeader.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.SubHeader.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            // A fixed tab order position; every chart styled here gets the same TabIndex.
            pTChart.TabIndex = 13;
            // Walls: the back wall is opaque white, the left wall is white at alpha 254, the
            // bottom wall is only sized, and the right wall is hidden. All four are size 8, and
            // ApplyDark is off on each.
            pTChart.Walls.Back.ApplyDark = false;
            pTChart.Walls.Back.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.Walls.Back.Brush.Color = System.Drawing.Color.White;
            pTChart.Walls.Back.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Walls.Back.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Walls.Back.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Walls.Back.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Walls.Back.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Walls.Back.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Walls.Back.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Walls.Back.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Walls.Back.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Walls.Back.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Walls.Back.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Walls.Back.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            // An explicit non-transparent back wall ensures the white wall color is painted behind
            // the series.
            pTChart.Walls.Back.Size = 8;
            pTChart.Walls.Back.Transparent = false;
            pTChart.Walls.Bottom.ApplyDark = false;
            pTChart.Walls.Bottom.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.Walls.Bottom.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Walls.Bottom.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Walls.Bottom.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Walls.Bottom.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Walls.Bottom.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Walls.Bottom.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Walls.Bottom.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Walls.Bottom.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Walls.Bottom.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Walls.Bottom.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Walls.Bottom.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Walls.Bottom.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Walls.Bottom.Size = 8;
            pTChart.Walls.Left.ApplyDark = false;
            pTChart.Walls.Left.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            // The left wall uses the same alpha-254 white as the panel brush.
            pTChart.Walls.Left.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            pTChart.Walls.Left.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Walls.Left.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Walls.Left.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Walls.Left.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Walls.Left.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Walls.Left.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Walls.Left.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Walls.Left.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Walls.Left.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Walls.Left.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Walls.Left.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Walls.Left.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Walls.Left.Size = 8;
            pTChart.Walls.Right.ApplyDark = false;
            pTChart.Walls.Right.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            pTChart.Walls.Right.Brush.Color = System.Drawing.Color.White;
            pTChart.Walls.Right.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Walls.Right.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Walls.Right.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Walls.Right.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Walls.Right.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Walls.Right.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Walls.Right.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Walls.Right.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            pTChart.Walls.Right.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            pTChart.Walls.Right.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Walls.Right.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Walls.Right.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Walls.Right.Size = 8;
            // Of the four walls, only the right one is turned off.
            pTChart.Walls.Right.Visible = false;
            // The zoom rectangle uses the shared brush settings. Zoom works both horizontally and
            // vertically with the left button, and KeyShift None means no modifier key has to be
            // held during the drag.
            pTChart.Zoom.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pTChart.Zoom.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            pTChart.Zoom.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            pTChart.Zoom.Direction = Steema.TeeChart.ZoomDirections.Both;
            pTChart.Zoom.KeyShift = System.Windows.Forms.Keys.None;
            pTChart.Zoom.MouseButton = System.Windows.Forms.MouseButtons.Left;
            pTChart.Zoom.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;

            // These last assignments overwrite earlier ones: the header styled above is hidden,
            // and the legend gets a check box per entry and moves from Right to Bottom.
            pTChart.Header.Visible = false;
            pTChart.Legend.CheckBoxes = true;
            pTChart.Legend.Alignment = Steema.TeeChart.LegendAlignments.Bottom; 
            // Automatic scaling on the left and bottom axes makes their ranges follow the loaded
            // points. FullScreen resets exactly these two flags.
            pTChart.Axes.Left.Automatic = true;
            pTChart.Axes.Bottom.Automatic = true;
        }
     

        /// <summary>
        /// Resizes nothing and changes no window. It only turns automatic scaling back on for the
        /// left and bottom axes, so after a zoom or pan their ranges follow the full data again.
        /// Top, Right and the depth axes are left as they are, and no Refresh is called here.
        /// </summary>
        public static void FullScreen(Steema.TeeChart.TChart pTChart)
        {
            pTChart.Axes.Left.Automatic = true;
            pTChart.Axes.Bottom.Automatic = true;
        }
        /// <summary>
        /// Sends the chart to print through TeeChart's printer object, using the percent margins
        /// set in TChartSetDefaultParameter. Any exception, whatever its cause, becomes the same
        /// fixed message box and is not rethrown, so callers get no signal that printing failed.
        /// </summary>
        public static void Print(Steema.TeeChart.TChart pTChart)
        {
            try
            {
                pTChart.Printer.Print();
            }
            catch (System.Exception exp)
            {
                // The exception object is neither shown nor logged; only this fixed text appears,
                // for any kind of failure.
                MessageBox.Show("无法联接到打印机");
            }
        }
        /// <summary>
        /// Opens TeeChart's print preview for the chart, with the same error handling as Print: any
        /// exception shows the same fixed message and is not passed on.
        /// </summary>
        public static void Preview(Steema.TeeChart.TChart pTChart)
        {
            try
            {
                pTChart.Printer.Preview();
            }
            catch (System.Exception exp)
            {
                MessageBox.Show("无法联接到打印机");
            }
        }
        /// <summary>
        /// Opens TeeChart's export dialog for the chart. An exception from the dialog is caught and
        /// dropped without any message, unlike Print and Preview, so the user sees nothing if it
        /// fails.
        /// </summary>
        public static void Export(Steema.TeeChart.TChart pTChart)
        {
            try
            {
                pTChart.Export.ShowExportDialog();
            }
            catch (System.Exception exp)
            {

            }
        }


        /// <summary>
        /// Builds one Line series from pTable, always with pointer markers, appends it to the chart
        /// and sets the left axis title. The first point is an anchor at the time in column 1 of
        /// row 0, with value 0 and a transparent color. Each row then adds (RecTime, DataValue)
        /// unless either is DBNull. Example, if column 1 is RecTime: rows (08:00, 5), (08:05,
        /// DBNull), (08:10, 7.5) give points (08:00, 0), (08:00, 5), (08:10, 7.5).
        /// </summary>
        public static void CheckRedDot(Steema.TeeChart.TChart pTChart, DataTable pTable)
        {
            try
            {
                // A new series is created on every call, so loading several tables gives one line
                // per table, each with its own legend entry and check box.
                Steema.TeeChart.Styles.Line pLines = new Steema.TeeChart.Styles.Line();
                System.DateTime rectime;
                double value;
                pLines.Active = true;
                // The legend shows the table name for this series. A null table throws
                // NullReferenceException here, and the catch below wraps it.
                pLines.Title = pTable.TableName;
                // Pointers are always on in this method, whereas AddTimeDataToChart takes this
                // setting from IsCheckRedDot.
                pLines.Pointer.Visible = true;

                // The left axis title is overwritten on every call, so after several tables are
                // loaded it still holds this one fixed text.
                pTChart.Axes.Left.Title.Lines = new string[] { "Y轴单位:QQ" };
               System.DateTime  minTime;
                // The anchor is added only when the table has a row and that row's second column
                // (index 1) is not DBNull. The column is taken by position, not by name, so a
                // table with fewer than two columns throws IndexOutOfRangeException here, which
                // the catch rewraps. With its value of 0 and an automatic left axis, the anchor
                // also pulls the value range out to include 0.
                if (pTable.Rows.Count > 0 && pTable.Rows[0][1] != System.DBNull.Value)
                {
                    // The cell goes through ToString and back through ToDateTime, both using the
                    // current culture. A DateTime cell round-trips, but the default general format
                    // carries no fraction of a second, so 08:00:00.750 comes back as 08:00:00.
                    // Text in another format throws FormatException.
                    minTime = System.Convert.ToDateTime(pTable.Rows[0][1].ToString());
                    // This overload gives the point its own color; a transparent color keeps the
                    // anchor from standing out while it still takes part in axis scaling.
                    pLines.Add(minTime, 0, System.Drawing.Color.Transparent);
                }
                for(int i=0;i< pTable.Rows.Count;i++)
                {
                   DataRow row = pTable.Rows[i];
                    // A row without a time is skipped before its value is read, so a value with no
                    // time contributes nothing.
                    if (row["RecTime"] != System.DBNull.Value)
                       rectime = System.Convert.ToDateTime(row["RecTime"].ToString());
                    else continue;
                    // A row with a time but no value is skipped as well. No null point is added,
                    // so the line simply joins the neighbouring points across the gap.
                    if (row["DataValue"] == System.DBNull.Value) continue;
                    value = System.Convert.ToDouble(row["DataValue"]);
                    // Points are appended in row order, and this method does no sorting of its
                    // own. Two rows with the same RecTime become two points at the same x.
                    pLines.Add(rectime, value);
                }
                pLines.ClickableLine = true;
                // The series is attached only after every point is added, so an exception during
                // the loop leaves no partial series on the chart.
                pTChart.Series.Add(pLines);
                // Refresh repaints the chart at once so the new series appears without waiting for
                // the next paint.
                pTChart.Refresh();
            }
            catch (Exception exp)
            {

                // Rethrows as a plain Exception with the same message and the original exception
                // as InnerException. Callers must catch Exception and read InnerException to learn
                // the actual type, for example a FormatException from a date cell.
                throw new Exception(exp.Message, exp);
            }

        }
        /// <summary>
        /// Performs the same steps as CheckRedDot, but as an instance method: one Line series per
        /// call titled with the table name, a zero-valued transparent anchor at the time in column
        /// 1 of row 0, and one point per row whose RecTime and DataValue are both set. The series
        /// is then appended and the chart repainted. This method leaves the left axis title
        /// untouched and takes pointer visibility from IsCheckRedDot, so while that field is false
        /// the line shows no markers.
        /// </summary>
        public void AddTimeDataToChart(Steema.TeeChart.TChart pTChart, DataTable pTable)
        {
            try
            {
                Steema.TeeChart.Styles.Line pLines = new Steema.TeeChart.Styles.Line();
                System.DateTime rectime;
                double value;
                pLines.Active = true;
                pLines.Title = pTable.TableName;
                // IsCheckRedDot is read when the series is built; changing the field later does
                // not affect series that were already added.
                pLines.Pointer.Visible = this.IsCheckRedDot;
                System.DateTime minTime;
                // An empty table fails this check, so no anchor is added and the loop runs zero
                // times. An empty series titled with the table name is still added to the chart.
                if (pTable.Rows.Count > 0 && pTable.Rows[0][1] != System.DBNull.Value)
                {
                    // Only row 0 is checked for the anchor. If row 0's column 1 is null but later
                    // rows have times, the series starts at its first real point with no zero
                    // anchor.
                    minTime = System.Convert.ToDateTime(pTable.Rows[0][1].ToString());
                    pLines.Add(minTime, 0, System.Drawing.Color.Transparent);
                }
                for (int i = 0; i < pTable.Rows.Count; i++)
                {
                    System.Data.DataRow row = pTable.Rows[i];
                    // As in CheckRedDot, the time is parsed from its string form with the current
                    // culture, so fractions of a second are dropped.
                    if (row["RecTime"] != System.DBNull.Value)
                        rectime = System.Convert.ToDateTime(row["RecTime"].ToString());
                    else continue;
                    // Rows missing either field are skipped rather than plotted as zero, so only
                    // the anchor point ever has the value 0 without it coming from the data.
                    if (row["DataValue"] == System.DBNull.Value) continue;
                    // A DataValue that cannot be converted throws here; the exception leaves the
                    // loop, skips Series.Add, and is wrapped by the catch below.
                    value = System.Convert.ToDouble(row["DataValue"]);
                    // Points are appended in row order. Two rows with the same time become two
                    // points at one x, drawn as a vertical segment of the line.
                    pLines.Add(rectime, value);
                }
                pLines.ClickableLine = true;
                // This series is added alongside any series already on the chart; nothing here
                // removes earlier ones, so repeated calls with the same table draw the same line
                // again.
                pTChart.Series.Add(pLines);
                pTChart.Refresh();
            }
            catch (Exception exp)
            {

                // Wraps the failure like CheckRedDot does: same message, original exception kept
                // as InnerException.
                throw new Exception(exp.Message, exp);
            }
        }
       }
      

    }

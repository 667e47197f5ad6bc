/*
 * Builds a Windows Forms TeeChart control that plots indicator lines and raises a click event
 * carrying the clicked point's coordinates. Construction runs a long fixed style setup, then wires
 * the library's series-click event to a private handler. That handler finds the point under the
 * mouse and forwards its X, Y and the chart's relation ID to subscribers. Two loaders each build a
 * new Line series and a matching DataTable, one keyed by cumulative driving length and one by
 * gather time, then add the series to the chart. Both loaders store the line and table in fields
 * exposed through read-only properties. Every load adds another series, while the fields keep only
 * the most recent line and table.
 */
using System;
using System.Collections.Generic;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Text;
using IXVOTEC.MSRP.MetadataLib;

namespace IXVOTEC.MSRP.WFPClient
{
    //===================================================================
    //
    //
    //                   GuiChart绘图控件类
    //               
    //
    //
    //===================================================================

    public class GuiDrawingChart : Steema.TeeChart.TChart
    {
        /// <summary>
        /// Backing delegate for ON_ChartSeriseClicked. FunOnLineSeriesClieck invokes it with the
        /// clicked point's X and Y and with m_RelationGuiID once a point has been found under the
        /// mouse.
        /// </summary>
        private EVENT_GuiChartLineVerticClieck m_SeriesClickedHandler;

        /// <summary>
        /// Identifier given to the first constructor and passed unchanged to every click subscriber
        /// as the third argument, so subscribers can tell charts apart. The deserialization
        /// constructor never assigns it, so a chart built that way reports 0.
        /// </summary>
        protected Int32 m_RelationGuiID = 0;
        /// <summary>
        /// Holds the series built by the most recent successful load. Both loaders assign it only
        /// after the series is complete, so it stays null until one of them finishes.
        /// </summary>
        protected Line m_GuiLine;    //线
        /// <summary>
        /// Table built alongside m_GuiLine with one row per accepted data point. The synthetic
        /// starting point each loader adds to the series has no row here, so the row count is one
        /// less than the series point count.
        /// </summary>
        protected System.Data.DataTable m_GuiTable;
        /// <summary>
        /// Returns the stored series object itself rather than a copy, so changes made through it
        /// show on the chart after the next redraw.
        /// </summary>
        public Line ProGetGuiLine
        {
            get
            {
                return m_GuiLine;
            }
        }
        /// <summary>
        /// Null until FunAddGuiDugInfoToChart or FunAddTimeDataToChart completes. Each later
        /// successful load replaces it, while earlier tables are no longer reachable through this
        /// property.
        /// </summary>
        public System.Data.DataTable ProGuiTable
        {
            get
            {
                return m_GuiTable;
            }
        }
        /// <summary>
        /// 采区折线事件
        /// </summary>
        public event EVENT_GuiChartLineVerticClieck ON_ChartSeriseClicked
        {
            // Wrapping value in a new delegate of the same type copies its invocation list. Adding
            // and removing the same method therefore pair up, and removal still finds the matching
            // entry.
            add{this.m_SeriesClickedHandler += new EVENT_GuiChartLineVerticClieck(value);}
            // Mirrors the add accessor, so the remove only succeeds for a delegate with the same
            // target and method as one that was added.
            remove{this.m_SeriesClickedHandler -= new EVENT_GuiChartLineVerticClieck(value);}
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public GuiDrawingChart(Int32 RelationGuiID)
        {
            // Stored for the click event. The handler reads this field at click time, not when it
            // is registered, so the value assigned here is what subscribers receive.
            m_RelationGuiID = RelationGuiID;
            // Applies the fixed appearance and registers the series-click handler. Neither loader
            // can be used meaningfully before this has run, because the axes and legend they rely
            // on are configured here.
            FunInitControl();
        }
        /// <summary>
        /// Deserialization path. The base constructor restores the saved state first, then
        /// FunInitControl reapplies every default below, so any restored setting that the defaults
        /// also touch is overwritten. m_RelationGuiID is not set on this path.
        /// </summary>
        public GuiDrawingChart(System.Runtime.Serialization.SerializationInfo pSeri, System.Runtime.Serialization.StreamingContext Context)
            : base(pSeri, Context)
        {
            // Runs after the base restoration, because the base(...) call completes before the
            // constructor body starts.
            FunInitControl();
        }
        /// <summary>
        /// 函数：初始化图形控件
        /// </summary>
        private void FunInitControl()
        {
            // Must finish before Refresh, so the first redraw already uses the configured axes,
            // legend and panel.
            FunSetDefaultParameter();   //DO 图形控件参数初始化
            // Redraws the configured but still empty chart. No series exist until a loader is
            // called.
            this.Refresh();
        }
        /// <summary>
        /// 函数：图形控件参数初始化
        /// </summary>
        private void FunSetDefaultParameter()
        {
            #region TeeChartParameterSetting


            #region Aspect
            // Aspect settings: a 2D view, fast smoothing and system default text rendering.
            // ColorPaletteIndex and ThemeIndex take the values shown as given.
            base.Aspect.ColorPaletteIndex = -1;
            base.Aspect.SmoothingMode = SmoothingMode.HighSpeed;
            base.Aspect.TextRenderingHint = TextRenderingHint.SystemDefault;
            base.Aspect.ThemeIndex = 7;
            // Turning off the 3D view applies to every series the loaders add later, since they
            // never change Aspect.
            base.Aspect.View3D = false;
            #endregion


            #region Axes
            #region Axes.Bottom
            // The bottom axis is the horizontal axis the loaders plot against (driving length or
            // gather time). It gets a solid gray grid, a 1-pixel axis pen, black ticks of length
            // 2, and hidden minor and inner ticks. Most remaining lines in each axis block set
            // flat dash caps, vertical clamped gradients and backward-diagonal hatch styles on
            // label and title parts.
            base.Axes.Bottom.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Bottom.AxisPen.Width = 1;
            base.Axes.Bottom.Grid.Color = System.Drawing.Color.Gray;
            base.Axes.Bottom.Grid.DashCap = DashCap.Flat;
            base.Axes.Bottom.Grid.Style = DashStyle.Solid;
            base.Axes.Bottom.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            base.Axes.Bottom.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Axes.Bottom.Labels.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Bottom.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Bottom.Labels.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Bottom.Labels.Font.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Bottom.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Bottom.Labels.Font.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Bottom.Labels.Font.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Bottom.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Bottom.Labels.Font.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Bottom.Labels.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Bottom.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Bottom.Labels.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Bottom.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Bottom.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.Axes.Bottom.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Bottom.Labels.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Bottom.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Bottom.Labels.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Bottom.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            // Auto label style lets the chart choose between value and text labels from the series
            // data, so time-based X values can still be labelled.
            base.Axes.Bottom.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            base.Axes.Bottom.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Bottom.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            // Hiding the minor ticks leaves only the major ticks, each 2 units long as set below.
            base.Axes.Bottom.MinorTicks.Visible = false;
            // Percent units mean the axis position offsets are read as percentages of the chart
            // rather than as pixels.
            base.Axes.Bottom.PositionUnits = Steema.TeeChart.PositionUnits.Percent;
            base.Axes.Bottom.Ticks.Color = System.Drawing.Color.Black;
            base.Axes.Bottom.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Bottom.Ticks.Length = 2;
            base.Axes.Bottom.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            // Inner ticks are hidden, so tick marks are drawn only on the outer side of the axis
            // line.
            base.Axes.Bottom.TicksInner.Visible = false;
            base.Axes.Bottom.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Axes.Bottom.Title.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Bottom.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Bottom.Title.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Bottom.Title.Font.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Bottom.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Bottom.Title.Font.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Bottom.Title.Font.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Bottom.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Bottom.Title.Font.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Bottom.Title.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Bottom.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Bottom.Title.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Bottom.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Bottom.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.Axes.Bottom.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Bottom.Title.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Bottom.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Bottom.Title.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Bottom.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            #endregion
            #region Axes.Depth
            // The Depth axis block repeats the Bottom block value for value.
            base.Axes.Depth.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Depth.AxisPen.Width = 1;
            base.Axes.Depth.Grid.Color = System.Drawing.Color.Gray;
            base.Axes.Depth.Grid.DashCap = DashCap.Flat;
            base.Axes.Depth.Grid.Style = DashStyle.Solid;
            base.Axes.Depth.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            base.Axes.Depth.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Axes.Depth.Labels.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Depth.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Depth.Labels.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Depth.Labels.Font.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Depth.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Depth.Labels.Font.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Depth.Labels.Font.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Depth.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Depth.Labels.Font.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Depth.Labels.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Depth.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Depth.Labels.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Depth.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Depth.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.Axes.Depth.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Depth.Labels.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Depth.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Depth.Labels.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Depth.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            base.Axes.Depth.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            base.Axes.Depth.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Depth.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Depth.MinorTicks.Visible = false;
            base.Axes.Depth.PositionUnits = Steema.TeeChart.PositionUnits.Percent;
            base.Axes.Depth.Ticks.Color = System.Drawing.Color.Black;
            base.Axes.Depth.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Depth.Ticks.Length = 2;
            base.Axes.Depth.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Depth.TicksInner.Visible = false;
            base.Axes.Depth.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Axes.Depth.Title.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Depth.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Depth.Title.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Depth.Title.Font.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Depth.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Depth.Title.Font.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Depth.Title.Font.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Depth.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Depth.Title.Font.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Depth.Title.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Depth.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Depth.Title.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Depth.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Depth.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.Axes.Depth.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Depth.Title.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Depth.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Depth.Title.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Depth.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            #endregion
            #region Axes.DepthTop
            // DepthTop differs from the other axes. Its grid is dotted, and it leaves the axis pen
            // width, grid color, tick color, tick length and minor/inner tick visibility at the
            // library's own defaults.
            base.Axes.DepthTop.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.DepthTop.Grid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.DepthTop.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            base.Axes.DepthTop.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            base.Axes.DepthTop.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Axes.DepthTop.Labels.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.DepthTop.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.DepthTop.Labels.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.DepthTop.Labels.Font.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.DepthTop.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.DepthTop.Labels.Font.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.DepthTop.Labels.Font.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.DepthTop.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.DepthTop.Labels.Font.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.DepthTop.Labels.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.DepthTop.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.DepthTop.Labels.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.DepthTop.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.DepthTop.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.Axes.DepthTop.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.DepthTop.Labels.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.DepthTop.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.DepthTop.Labels.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.DepthTop.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            base.Axes.DepthTop.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            base.Axes.DepthTop.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.DepthTop.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.DepthTop.PositionUnits = Steema.TeeChart.PositionUnits.Percent;
            base.Axes.DepthTop.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.DepthTop.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.DepthTop.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Axes.DepthTop.Title.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.DepthTop.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.DepthTop.Title.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.DepthTop.Title.Font.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.DepthTop.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.DepthTop.Title.Font.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.DepthTop.Title.Font.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.DepthTop.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.DepthTop.Title.Font.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.DepthTop.Title.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.DepthTop.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.DepthTop.Title.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.DepthTop.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.DepthTop.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.Axes.DepthTop.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.DepthTop.Title.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.DepthTop.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.DepthTop.Title.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.DepthTop.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            #endregion
            #region Axes.Left
            // The left axis carries the indicator values. Both loaders overwrite its title text on
            // every load, so only the styling set here persists from one load to the next.
            base.Axes.Left.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Left.AxisPen.Width = 1;
            base.Axes.Left.Grid.Color = System.Drawing.Color.Gray;
            base.Axes.Left.Grid.DashCap = DashCap.Flat;
            base.Axes.Left.Grid.Style = DashStyle.Solid;
            base.Axes.Left.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            base.Axes.Left.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Axes.Left.Labels.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Left.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Left.Labels.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Left.Labels.Font.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Left.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Left.Labels.Font.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Left.Labels.Font.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Left.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Left.Labels.Font.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Left.Labels.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Left.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Left.Labels.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Left.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Left.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.Axes.Left.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Left.Labels.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Left.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Left.Labels.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Left.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            base.Axes.Left.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            base.Axes.Left.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Left.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            // As on the bottom axis, only major ticks remain, with inner ticks hidden below.
            base.Axes.Left.MinorTicks.Visible = false;
            base.Axes.Left.PositionUnits = Steema.TeeChart.PositionUnits.Percent;
            base.Axes.Left.Ticks.Color = System.Drawing.Color.Black;
            base.Axes.Left.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Left.Ticks.Length = 2;
            base.Axes.Left.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Left.TicksInner.Visible = false;
            base.Axes.Left.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Axes.Left.Title.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Left.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Left.Title.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Left.Title.Font.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Left.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Left.Title.Font.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Left.Title.Font.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Left.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Left.Title.Font.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Left.Title.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Left.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Left.Title.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Left.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Left.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.Axes.Left.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Left.Title.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Left.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Left.Title.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Left.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            #endregion
            #region Axes.Right
            // The Right and Top axes receive the same styling as Left and Bottom. The loaders in
            // this class set titles only on Left and Bottom.
            base.Axes.Right.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Right.AxisPen.Width = 1;
            base.Axes.Right.Grid.Color = System.Drawing.Color.Gray;
            base.Axes.Right.Grid.DashCap = DashCap.Flat;
            base.Axes.Right.Grid.Style = DashStyle.Solid;
            base.Axes.Right.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            base.Axes.Right.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Axes.Right.Labels.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Right.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Right.Labels.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Right.Labels.Font.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Right.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Right.Labels.Font.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Right.Labels.Font.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Right.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Right.Labels.Font.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Right.Labels.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Right.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Right.Labels.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Right.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Right.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.Axes.Right.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Right.Labels.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Right.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Right.Labels.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Right.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            base.Axes.Right.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            base.Axes.Right.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Right.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Right.MinorTicks.Visible = false;
            base.Axes.Right.PositionUnits = Steema.TeeChart.PositionUnits.Percent;
            base.Axes.Right.Ticks.Color = System.Drawing.Color.Black;
            base.Axes.Right.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Right.Ticks.Length = 2;
            base.Axes.Right.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Right.TicksInner.Visible = false;
            base.Axes.Right.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Axes.Right.Title.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Right.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Right.Title.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Right.Title.Font.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Right.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Right.Title.Font.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Right.Title.Font.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Right.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Right.Title.Font.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Right.Title.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Right.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Right.Title.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Right.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Right.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.Axes.Right.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Right.Title.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Right.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Right.Title.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Right.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            #endregion
            #region Axes.Top
            // The Top axis block repeats the Right block exactly.
            base.Axes.Top.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Top.AxisPen.Width = 1;
            base.Axes.Top.Grid.Color = System.Drawing.Color.Gray;
            base.Axes.Top.Grid.DashCap = DashCap.Flat;
            base.Axes.Top.Grid.Style = DashStyle.Solid;
            base.Axes.Top.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            base.Axes.Top.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Axes.Top.Labels.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Top.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Top.Labels.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Top.Labels.Font.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Top.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Top.Labels.Font.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Top.Labels.Font.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Top.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Top.Labels.Font.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Top.Labels.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Top.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Top.Labels.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Top.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Top.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.Axes.Top.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Top.Labels.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Top.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Top.Labels.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Top.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            base.Axes.Top.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            base.Axes.Top.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Top.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Top.MinorTicks.Visible = false;
            base.Axes.Top.PositionUnits = Steema.TeeChart.PositionUnits.Percent;
            base.Axes.Top.Ticks.Color = System.Drawing.Color.Black;
            base.Axes.Top.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Top.Ticks.Length = 2;
            base.Axes.Top.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Top.TicksInner.Visible = false;
            base.Axes.Top.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Axes.Top.Title.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Top.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Top.Title.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Top.Title.Font.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Top.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Top.Title.Font.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Top.Title.Font.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Top.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Top.Title.Font.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Top.Title.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Top.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Top.Title.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Top.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Top.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.Axes.Top.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Axes.Top.Title.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Axes.Top.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Axes.Top.Title.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Axes.Top.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            #endregion
            #endregion


            #region Tools controls
            // The background is transparent; the business note after this region records that
            // requirement.
            base.BackColor = Color.Transparent;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            // Docking with Fill makes the parent container size and place the chart. The Location
            // and Size assigned further down are then replaced once the control sits in a parent.
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            // Footer and, further below, SubFooter and SubHeader are only styled and centred here.
            // No text is assigned to them in this class.
            base.Footer.Alignment = StringAlignment.Center;
            base.Footer.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Footer.Gradient.Direction = LinearGradientMode.Vertical;
            base.Footer.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Footer.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Footer.Font.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Footer.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Footer.Font.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Footer.Font.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Footer.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Footer.Font.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Footer.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Footer.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Footer.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Footer.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Footer.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.Footer.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Footer.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Footer.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Footer.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Footer.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            // The header is styled with a white-to-gray visible gradient, black 12-point text and
            // a placeholder line. It is hidden at the end of this method, so none of this shows
            // unless Header.Visible is turned back on.
            base.Header.Alignment = StringAlignment.Center;
            base.Header.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Header.Brush.Color = Color.White;
            base.Header.Gradient.Direction = LinearGradientMode.Vertical;
            base.Header.Gradient.EndColor = Color.Gray;
            base.Header.Gradient.MiddleColor = Color.Empty;
            base.Header.Gradient.StartColor = Color.White;
            base.Header.Gradient.Visible = true;
            base.Header.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Header.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Header.Font.Brush.Color = Color.Black;
            base.Header.Font.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Header.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Header.Font.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Header.Font.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Header.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Header.Font.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Header.Font.Size = 12;
            base.Header.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Header.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Header.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Header.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Header.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            // This placeholder title is never displayed while Header.Visible stays false, as set
            // below.
            base.Header.Lines = new string[] { 
        "TeeChart"};
            base.Header.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Header.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Header.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Header.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Header.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            // This Right alignment is overridden by the Bottom alignment assigned near the end of
            // this method. The later assignment wins.
            base.Legend.Alignment = Steema.TeeChart.LegendAlignments.Right;
            // An alpha of 254 makes these colors almost, but not fully, opaque. The same value is
            // used for the legend shadow, panel brush and left wall.
            base.Legend.Bevel.ColorOne = Color.FromArgb(254, 0, 0, 0);
            base.Legend.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.Lowered;
            base.Legend.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.Lowered;
            base.Legend.Gradient.Direction = LinearGradientMode.Vertical;
            base.Legend.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Legend.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Legend.DividingLines.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            // Legend dividing lines use a 2-pixel pen, with flat caps like the other pens here.
            base.Legend.DividingLines.Width = 2;
            base.Legend.Font.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Legend.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Legend.Font.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Legend.Font.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Legend.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Legend.Font.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            // The legend font is 10 points, smaller than the 12-point header font set above.
            base.Legend.Font.Size = 10;
            base.Legend.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Legend.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Legend.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Legend.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Legend.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            // Auto legend style lets the chart decide whether to list series or values, based on
            // how many series are present.
            base.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Auto;
            base.Legend.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Legend.Shadow.Brush.Color = Color.FromArgb(254, 0, 0, 0);
            base.Legend.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Legend.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Legend.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            // Zero height and width give the legend no shadow offset, so the shadow brush set
            // above does not show.
            base.Legend.Shadow.Height = 0;
            base.Legend.Shadow.Width = 0;
            base.Legend.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            base.Legend.Symbol.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            // The color symbol is placed left of each legend entry, and its width is measured in
            // percent as the next line sets.
            base.Legend.Symbol.Position = Steema.TeeChart.LegendSymbolPosition.Left;
            base.Legend.Symbol.WidthUnits = Steema.TeeChart.LegendSymbolSize.Percent;
            base.Legend.TextStyle = Steema.TeeChart.LegendTextStyles.LeftValue;
            // A transparent legend draws no background fill, so the bevel and brush settings above
            // affect only its border and text.
            base.Legend.Transparent = true;
            base.Legend.VertSpacing = 1;
            // Location is a design value only; Dock Fill above governs placement once the chart is
            // parented.
            base.Location = new Point(0, 0);
            // Control name assigned here. It is not referenced anywhere else in this class.
            base.Name = "TCSensorDataDrawing";
            // Panel: lowered inner and outer bevels, a near-opaque white brush with a dim gray
            // hatch foreground, a white-to-yellow gradient definition, a visible border pen and no
            // shadow.
            base.Panel.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.Lowered;
            base.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.Lowered;
            base.Panel.Brush.Color = Color.FromArgb(254, 255, 255, 255);
            base.Panel.Brush.ForegroundColor = Color.DimGray;
            base.Panel.Gradient.Direction = LinearGradientMode.Vertical;
            base.Panel.Gradient.EndColor = Color.Yellow;
            base.Panel.Gradient.MiddleColor = Color.Empty;
            base.Panel.Gradient.StartColor = Color.White;
            base.Panel.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Panel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Panel.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Panel.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Panel.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Panel.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Panel.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            // Panel margins are measured in percent of the chart size rather than in pixels.
            base.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Percent;
            base.Panel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            // The panel border pen is shown explicitly, drawing a frame around the control area.
            base.Panel.Pen.Visible = true;
            base.Panel.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Panel.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Panel.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Panel.Shadow.Height = 0;
            base.Panel.Shadow.Width = 0;
            // Panning works on both axes with the right mouse button, while zoom below uses the
            // left button. The two drag gestures therefore stay on separate buttons.
            base.Panning.Allow = Steema.TeeChart.ScrollModes.Both;
            base.Panning.MouseButton = System.Windows.Forms.MouseButtons.Right;
            // Printer margins are measured in millimetres.
            base.Printer.MarginUnits = Steema.TeeChart.PrintMarginUnits.Millimeters;
            // Design size only; Dock Fill replaces it with the parent's client area.
            base.Size = new Size(676, 366);
            base.SubFooter.Alignment = StringAlignment.Center;
            base.SubFooter.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.SubFooter.Brush.Color = Color.White;
            base.SubFooter.Gradient.Direction = LinearGradientMode.Vertical;
            base.SubFooter.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.SubFooter.Brush.Style = HatchStyle.BackwardDiagonal;
            base.SubFooter.Font.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.SubFooter.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.SubFooter.Font.Brush.Style = HatchStyle.BackwardDiagonal;
            base.SubFooter.Font.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.SubFooter.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.SubFooter.Font.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.SubFooter.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.SubFooter.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.SubFooter.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.SubFooter.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.SubFooter.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.SubFooter.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.SubFooter.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.SubFooter.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.SubFooter.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.SubFooter.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            base.SubHeader.Alignment = StringAlignment.Center;
            base.SubHeader.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.SubHeader.Gradient.Direction = LinearGradientMode.Vertical;
            base.SubHeader.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.SubHeader.Brush.Style = HatchStyle.BackwardDiagonal;
            base.SubHeader.Font.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.SubHeader.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.SubHeader.Font.Brush.Style = HatchStyle.BackwardDiagonal;
            base.SubHeader.Font.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.SubHeader.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.SubHeader.Font.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.SubHeader.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.SubHeader.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.SubHeader.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.SubHeader.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.SubHeader.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.SubHeader.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.SubHeader.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.SubHeader.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.SubHeader.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.SubHeader.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            // Position of this control in the parent's tab order.
            base.TabIndex = 13;
            // Walls: the back and left walls are white (the left at alpha 254), each wall is 8 in
            // size, the back wall is opaque and the right wall is hidden. ApplyDark is off on each
            // wall, so their colors are not shaded.
            base.Walls.Back.ApplyDark = false;
            base.Walls.Back.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Walls.Back.Brush.Color = Color.White;
            base.Walls.Back.Gradient.Direction = LinearGradientMode.Vertical;
            base.Walls.Back.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Walls.Back.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Walls.Back.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Walls.Back.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Walls.Back.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Walls.Back.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Walls.Back.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.Walls.Back.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Walls.Back.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Walls.Back.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Walls.Back.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Walls.Back.Size = 8;
            // An opaque back wall paints a solid white area behind the plotted lines.
            base.Walls.Back.Transparent = false;
            base.Walls.Bottom.ApplyDark = false;
            base.Walls.Bottom.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Walls.Bottom.Gradient.Direction = LinearGradientMode.Vertical;
            base.Walls.Bottom.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Walls.Bottom.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Walls.Bottom.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Walls.Bottom.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Walls.Bottom.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Walls.Bottom.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Walls.Bottom.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.Walls.Bottom.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Walls.Bottom.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Walls.Bottom.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Walls.Bottom.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Walls.Bottom.Size = 8;
            base.Walls.Left.ApplyDark = false;
            base.Walls.Left.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Walls.Left.Brush.Color = Color.FromArgb(254, 255, 255, 255);
            base.Walls.Left.Gradient.Direction = LinearGradientMode.Vertical;
            base.Walls.Left.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Walls.Left.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Walls.Left.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Walls.Left.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Walls.Left.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Walls.Left.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Walls.Left.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.Walls.Left.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Walls.Left.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Walls.Left.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Walls.Left.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Walls.Left.Size = 8;
            base.Walls.Right.ApplyDark = false;
            base.Walls.Right.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            base.Walls.Right.Brush.Color = Color.White;
            base.Walls.Right.Gradient.Direction = LinearGradientMode.Vertical;
            base.Walls.Right.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Walls.Right.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Walls.Right.ImageBevel.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Walls.Right.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Walls.Right.ImageBevel.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Walls.Right.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Walls.Right.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            base.Walls.Right.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            base.Walls.Right.Shadow.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Walls.Right.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Walls.Right.Shadow.Brush.Style = HatchStyle.BackwardDiagonal;
            base.Walls.Right.Size = 8;
            // Only the right wall is hidden. The back, bottom and left walls keep their default
            // visibility.
            base.Walls.Right.Visible = false;
            base.Zoom.Brush.Gradient.Direction = LinearGradientMode.Vertical;
            base.Zoom.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            base.Zoom.Brush.Style = HatchStyle.BackwardDiagonal;
            // Rectangle zoom works on both axes with the left mouse button. No modifier key is
            // required, since KeyShift is None.
            base.Zoom.Direction = Steema.TeeChart.ZoomDirections.Both;
            base.Zoom.KeyShift = System.Windows.Forms.Keys.None;
            base.Zoom.MouseButton = System.Windows.Forms.MouseButtons.Left;
            base.Zoom.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            #endregion   //整个图形控件参数信息

            //注:注意，对于color业务要求属性背景色为透明色

            //添加control属性,设置图形控件对应的参数
            base.Header.Visible = false;//标题不可见
            // Legend check boxes let the user toggle individual series. This matters because each
            // load adds another series to the same chart.
            base.Legend.CheckBoxes = true;      //设置存在选择按钮
            // Overrides the Right alignment set earlier, placing the legend under the plot.
            base.Legend.Alignment = Steema.TeeChart.LegendAlignments.Bottom;


            #endregion

            // Registered once per construction, since each constructor calls this method once.
            // Each click on a series then reaches FunOnLineSeriesClieck with the clicked series
            // and the mouse position.
            this.ClickSeries += new SeriesEventHandler(FunOnLineSeriesClieck);
        }

        /// <summary>
        /// 函数：点击周期事件
        /// </summary>
        /// <param name="sender"></param>
        private void FunOnLineSeriesClieck(object sender, Steema.TeeChart.Styles.Series s, int valueIndex, System.Windows.Forms.MouseEventArgs e)
        {
            // The try wraps all of the forwarding, so nothing thrown here escapes into the chart's
            // mouse handling. That includes exceptions thrown by a subscriber, which the empty
            // catch also absorbs.
            try
            {
                // Recomputes the hit index from the mouse coordinates instead of using valueIndex.
                // A result of -1 means no point was found, and the next check handles it.
                int i = s.Clicked(e.X, e.Y);
                if (i == -1)
                {
                    // No point lies under the mouse, so no event is raised.
                    return;
                }
                // Holds the driving length in metres or, for a series built by
                // FunAddTimeDataToChart, the date as stored by the chart in double form. Which one
                // depends on the loader that built the series.
                double X = s.XValues[i];//巷道进尺
                // The Y value is the indicator value plotted for that point, which is the same
                // number stored in the table's value column.
                double Y = s.YValues[i];//指标值
                // Subscribers receive raw doubles and this chart's m_RelationGuiID. For a
                // time-based series, X arrives in the chart's numeric date form, not as a
                // DateTime.
                m_SeriesClickedHandler(X, Y, m_RelationGuiID);
            }
            catch { }
        }
        //====================================
        //函数：加载界面LogCol采区进尺展示绘图控件
        //====================================
        public System.Data.DataTable FunAddGuiDugInfoToChart(WKFaceRelationGuidInfo pGuiInfo, System.Collections.SortedList DugLogCol)
        {
            // Any exception during the build is swallowed and reported as a null return. The
            // series collection, m_GuiLine and m_GuiTable change only at the end, so they stay as
            // they were. The axis titles, however, may already have been replaced.
            try
            {
                System.Data.DataTable GuiTable;
                // This local shares the field's name and hides it within this method. The field
                // receives it only after the loop succeeds, so a failed build never replaces the
                // stored series.
                Line m_GuiLine = new Line();
                double GuiValue = 0;
                IGuiDugInfo Dugloginfo;
                // An active series is drawn. It starts active here, and the legend check boxes can
                // toggle it later.
                m_GuiLine.Active = true;
                m_GuiLine.Title = pGuiInfo.GuiChName;//采区名称
                m_GuiLine.Pointer.Visible = true;   //显示标记
                // The table is named after GuiID. Its two double columns hold the indicator value
                // and the driving distance.
                GuiTable = new System.Data.DataTable(pGuiInfo.GuiID.ToString());
                GuiTable.Columns.Add("指标值", typeof(double));
                GuiTable.Columns.Add("掘进距离", typeof(double));
                System.Data.DataRow dr = GuiTable.NewRow();
                //Y轴显示名称
                this.Axes.Left.Title.Lines = new string[] { "Y:" + pGuiInfo.GuiEnName };
                //x轴显示名称
                this.Axes.Bottom.Title.Lines = new string[] { "巷道进尺:(米)" };
                // Seeds the series with a transparent point at (0,0), so the line visibly starts
                // from the origin. This point gets no table row.
                m_GuiLine.Add(0, 0, Color.Transparent);
                //获取掘出日志总表中截止为当前日期的有效掘进干线在巷道中长
                for (int i = 0; i < DugLogCol.Count; i++)
                {
                    // SortedList.GetByIndex walks entries in key order, so points are added in the
                    // list's sorted key order, not in insertion order. An entry that is not an
                    // IGuiDugInfo throws InvalidCastException here, which ends in a null return.
                    Dugloginfo = (IGuiDugInfo)DugLogCol.GetByIndex(i);
                    #region 获取表生产发布数据
                    //获取指标最大值
                    GuiValue = pGuiInfo.FunGetMaxGuiValue(Dugloginfo.ProDugStartTime, Dugloginfo.ProDugEndTime);

                    //根据采区状态确认图形与表添加的采区信息
                    if (!(GuiValue >= 0)) continue;
                    // Reaching this line means GuiValue passed the check above. Negative values,
                    // and NaN (for which >= 0 is false), are skipped with no point and no row.
                    // Both branches add the same point; the property type only matters after the
                    // loop.
                    if (pGuiInfo.GuiPropertyType == IXVOTEC.MSRP.MetadataLib.EnumGuiPropertyType.DYNAMIC)
                    {
                        m_GuiLine.Add(Dugloginfo.TotalLength, GuiValue);
                    }
                    else
                    {
                        //添加图表数据
                        m_GuiLine.Add(Dugloginfo.TotalLength, GuiValue);
                    }
                    //是否显示标校显示点
                    m_GuiLine.Marks.Visible = true;
                    //添加表数据
                    dr = GuiTable.NewRow();
                    // Example: entries with TotalLength 10 and 25 whose maxima are 3.2 and -1 give
                    // the series points (0,0) and (10,3.2), and a single table row {3.2, 10}.
                    dr["指标值"] = GuiValue;
                    dr["掘进距离"] = Dugloginfo.TotalLength;
                    // Exactly one row is added per accepted entry, in the same order as the series
                    // points after the origin.
                    GuiTable.Rows.Add(dr);
                    #endregion
                }
                // For STATIC, the line is drawn as steps. Each value is held flat until the next X
                // instead of sloping between points.
                if (pGuiInfo.GuiPropertyType == IXVOTEC.MSRP.MetadataLib.EnumGuiPropertyType.STATIC)
                {
                    m_GuiLine.Stairs = true;
                }
                // The fields are replaced only here, after the loop has succeeded. A second
                // successful call overwrites both fields, while the first series stays on the
                // chart.
                m_GuiTable = GuiTable;
                // Makes the line itself respond to clicks, so ClickSeries and then
                // FunOnLineSeriesClieck can fire for this series.
                m_GuiLine.ClickableLine = true;
                this.m_GuiLine = m_GuiLine;
                // Adding the line to Series is what attaches it to this chart. Until now the line
                // existed only in the local variable.
                this.Series.Add(m_GuiLine);
                // Redraws so the new series and the updated axis titles appear at once.
                this.Refresh();
                // Returns the same table object stored in m_GuiTable, so edits by the caller are
                // visible through ProGuiTable.
                return GuiTable;
            }
            catch (System.Exception)
            {
                // Null signals failure to the caller. FunAddTimeDataToChart, by contrast,
                // rethrows.
                return null;
            }

        }

        /// <summary>
        /// 加载采区时间展示绘图控件
        /// </summary>
        /// <param name="pGuiInfo"></param>
        public void FunAddTimeDataToChart(WKFaceRelationGuidInfo pGuiInfo)
        {
            // Errors are wrapped and rethrown rather than returned, so callers must catch them. As
            // in the other loader, the fields and the series collection change only after a
            // complete build.
            try
            {
                // The same name-hiding local as in FunAddGuiDugInfoToChart. The field is assigned
                // only once the series is finished.
                Line m_GuiLine = new Line();
                m_GuiLine.Active = true;
                m_GuiLine.Title = pGuiInfo.GuiChName;//采区名称
                m_GuiLine.Pointer.Visible = true;   //显示标记

                //填写动态表数据（初始数据）
                System.Data.DataTable GuiTable = new System.Data.DataTable(pGuiInfo.GuiID.ToString());
                // Same layout as the distance table, except that the second column is a DateTime
                // instead of a distance.
                GuiTable.Columns.Add("指标值", typeof(double));
                GuiTable.Columns.Add("时间", typeof(System.DateTime));
                System.Data.DataRow dr;

                //Y轴显示名称
                this.Axes.Left.Title.Lines = new string[] { "Y轴单位:" + pGuiInfo.GuiUnit };
                //图表起点
                m_GuiLine.Add(pGuiInfo.ProDugStartDate, 0, System.Drawing.Color.Transparent);
                // By this point the series holds its seed point, ProDugStartDate with value 0 in a
                // transparent color. That point has no table row.
                double GuiValue;
                DateTime GuiTime;
                // Rows are read in ProGuiData's existing order and passed to the series as they
                // are; no sorting happens here.
                for (int i = 0; i < pGuiInfo.ProGuiData.Rows.Count; i++)
                {
                    // dr first refers to the source row. It is reassigned to a new output row
                    // below, and the source row itself is never modified.
                    dr = pGuiInfo.ProGuiData.Rows[i];
                    // Rows whose GuiGatherTime is DBNull are skipped entirely, adding neither a
                    // point nor a table row.
                    if (dr["GuiGatherTime"] != DBNull.Value)
                    {
                        // The value goes through its string form before conversion, so parsing
                        // follows the current culture's date format.
                        GuiTime = System.Convert.ToDateTime(dr["GuiGatherTime"].ToString());
                    }
                    else
                    {
                        continue;
                    }
                    // This is an unboxing cast. It succeeds only when the cell holds a double;
                    // DBNull or any other stored type throws InvalidCastException. The catch wraps
                    // and rethrows that exception, abandoning the whole load.
                    GuiValue = (double)dr["GuiDestValue"];
                    //添加图表数据
                    m_GuiLine.Add(GuiTime, GuiValue);
                    //添加表数据
                    dr = GuiTable.NewRow();
                    // Example: a source row with a gather time T and GuiDestValue 1.5 yields a
                    // series point (T, 1.5) and a table row {1.5, T}.
                    dr["指标值"] = GuiValue;
                    dr["时间"] = GuiTime;
                    // One row is added per accepted source row, matching the series points after
                    // the start point.
                    GuiTable.Rows.Add(dr);
                }
                // For STATIC, the points are connected as steps, as in the distance loader.
                if (pGuiInfo.GuiPropertyType == EnumGuiPropertyType.STATIC)
                {
                    m_GuiLine.Stairs = true;
                }

                // Makes clicks on the line reach FunOnLineSeriesClieck, which reports X in the
                // chart's numeric date form for this series.
                m_GuiLine.ClickableLine = true;
                // Both fields are replaced together at the end, so ProGetGuiLine and ProGuiTable
                // always describe the same load.
                m_GuiTable = GuiTable;
                this.m_GuiLine = m_GuiLine;
                // The new series is added next to any earlier ones, none of which is removed.
                this.Series.Add(m_GuiLine);
                // Redraws so the new series and the updated left-axis title appear.
                this.Refresh();

            }
            catch (System.Exception ex)
            {
                // The new exception keeps the original message and carries the original exception
                // as InnerException.
                throw (new System.Exception(ex.Message, ex));
            }

        }
    }
}

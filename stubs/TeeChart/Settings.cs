// Stand-in for Steema TeeChart (not available here): only the members the WFP client calls.
// The chart's settings objects. Most of them only keep the values the callers assign;
// the painter (ChartPainter.cs) reads the ones that shape the drawing.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Drawing
{
    public enum BevelStyles { None, Lowered }
    public enum ImageMode { Stretch }
    public enum TextShapeStyle { Rectangle }

    public class Gradient
    {
        public LinearGradientMode Direction { get; set; }
        public WrapMode WrapMode { get; set; }
        public Color StartColor { get; set; }
        public Color MiddleColor { get; set; }
        public Color EndColor { get; set; }
        public bool Visible { get; set; }
    }

    public class ChartBrush
    {
        public ChartBrush() { Color = Color.White; }
        public Color Color { get; set; }
        public Color ForegroundColor { get; set; }
        public HatchStyle Style { get; set; }
        public Gradient Gradient { get; } = new Gradient();
    }

    public class ChartPen
    {
        public ChartPen(Color color) { Color = color; Width = 1; Visible = true; }
        public Color Color { get; set; }
        public DashCap DashCap { get; set; }
        public DashStyle Style { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
    }

    public class Shadow
    {
        public ChartBrush Brush { get; } = new ChartBrush();
        public int Height { get; set; }
        public int Width { get; set; }
    }

    public class ChartFont
    {
        public ChartFont(int size) { Size = size; Brush.Color = Color.Black; }
        public ChartBrush Brush { get; } = new ChartBrush();
        public Shadow Shadow { get; } = new Shadow();
        public int Size { get; set; }
    }

    public class Bevel
    {
        public BevelStyles Inner { get; set; }
        public BevelStyles Outer { get; set; }
        public Color ColorOne { get; set; }
    }

    public class ImageBevel
    {
        public ChartBrush Brush { get; } = new ChartBrush();
        public ChartPen Pen { get; } = new ChartPen(Color.Black);
    }

    /// <summary>A filled, bordered area of the chart.</summary>
    public class Shape
    {
        public Shape() { Visible = true; }
        public Bevel Bevel { get; } = new Bevel();
        public ChartBrush Brush { get; } = new ChartBrush();
        public Gradient Gradient { get; } = new Gradient();
        public ImageBevel ImageBevel { get; } = new ImageBevel();
        public ImageMode ImageMode { get; set; }
        public ChartPen Pen { get; } = new ChartPen(Color.Black);
        public Shadow Shadow { get; } = new Shadow();
        public bool Transparent { get; set; }
        public bool Visible { get; set; }
    }

    /// <summary>A shape holding text.</summary>
    public class TextShape : Shape
    {
        public ChartFont Font { get; } = new ChartFont(8);
        public TextShapeStyle ShapeStyle { get; set; }
    }
}

namespace Steema.TeeChart
{
    public enum AxisLabelAlign { Default }
    public enum AxisLabelStyle { Auto }
    public enum PositionUnits { Percent }
    public enum LegendAlignments { Right, Bottom }
    public enum LegendStyles { Auto }
    public enum LegendSymbolPosition { Left }
    public enum LegendSymbolSize { Percent }
    public enum LegendTextStyles { LeftValue }
    public enum PanelMarginUnits { Percent }
    public enum ScrollModes { Both }
    public enum PrintMarginUnits { Percent, Millimeters }
    public enum ZoomDirections { Both }

    public class Aspect
    {
        public Aspect() { SmoothingMode = SmoothingMode.AntiAlias; }
        public int ColorPaletteIndex { get; set; }
        public SmoothingMode SmoothingMode { get; set; }
        public TextRenderingHint TextRenderingHint { get; set; }
        public int ThemeIndex { get; set; }
        public bool View3D { get; set; }
    }

    /// <summary>Header, footers and axis titles: lines of text.</summary>
    public class ChartTitle : TextShape
    {
        public ChartTitle() { Lines = new string[0]; Alignment = StringAlignment.Center; Transparent = true; }
        public StringAlignment Alignment { get; set; }
        public string[] Lines { get; set; }
    }

    public class AxisLabels : TextShape
    {
        public AxisLabelAlign Align { get; set; }
        public AxisLabelStyle Style { get; set; }
    }

    public class AxisTicks : ChartPen
    {
        public AxisTicks() : base(Color.Black) { Length = 4; }
        public int Length { get; set; }
    }

    public class Axis
    {
        private readonly Control owner;
        private bool automatic = true;
        internal double Minimum, Maximum;   // the range last drawn, or set by zoom / pan

        internal Axis(Control owner) { this.owner = owner; }

        /// <summary>True: the range follows the points; false: it keeps the zoomed / panned range.</summary>
        public bool Automatic
        {
            get { return automatic; }
            set { automatic = value; owner.Invalidate(); }
        }
        public ChartPen AxisPen { get; } = new ChartPen(Color.Black);
        public ChartPen Grid { get; } = new ChartPen(Color.LightGray);
        public AxisLabels Labels { get; } = new AxisLabels();
        public ChartPen MinorGrid { get; } = new ChartPen(Color.LightGray);
        public ChartPen MinorTicks { get; } = new ChartPen(Color.Black);
        public PositionUnits PositionUnits { get; set; }
        public AxisTicks Ticks { get; } = new AxisTicks();
        public ChartPen TicksInner { get; } = new ChartPen(Color.Black);
        public ChartTitle Title { get; } = new ChartTitle();
    }

    public class Axes
    {
        internal Axes(Control owner)
        {
            Bottom = new Axis(owner); Left = new Axis(owner); Right = new Axis(owner);
            Top = new Axis(owner); Depth = new Axis(owner); DepthTop = new Axis(owner);
        }
        public Axis Bottom { get; private set; }
        public Axis Left { get; private set; }
        public Axis Right { get; private set; }
        public Axis Top { get; private set; }
        public Axis Depth { get; private set; }
        public Axis DepthTop { get; private set; }
    }

    public class LegendSymbol
    {
        public ChartPen Pen { get; } = new ChartPen(Color.Black);
        public LegendSymbolPosition Position { get; set; }
        public LegendSymbolSize WidthUnits { get; set; }
    }

    public class Legend : TextShape
    {
        public Legend() { Alignment = LegendAlignments.Right; }
        public LegendAlignments Alignment { get; set; }
        /// <summary>Each legend item shows a check box; clicking the item shows / hides its series.</summary>
        public bool CheckBoxes { get; set; }
        public ChartPen DividingLines { get; } = new ChartPen(Color.Black);
        public LegendStyles LegendStyle { get; set; }
        public LegendSymbol Symbol { get; } = new LegendSymbol();
        public LegendTextStyles TextStyle { get; set; }
        public int VertSpacing { get; set; }
    }

    public class ChartPanel : Shape
    {
        public ChartPanel() { Brush.Color = Color.Empty; Pen.Visible = false; }
        public PanelMarginUnits MarginUnits { get; set; }
    }

    public class Wall : Shape
    {
        public bool ApplyDark { get; set; }
        public int Size { get; set; }
    }

    public class Walls
    {
        public Wall Back { get; } = new Wall();
        public Wall Bottom { get; } = new Wall();
        public Wall Left { get; } = new Wall();
        public Wall Right { get; } = new Wall();
    }
}

namespace Steema.TeeChart.Tools
{
    /// <summary>Zoom by dragging a rectangle with MouseButton (drag leftwards to undo).</summary>
    public class Zoom
    {
        public Zoom() { MouseButton = MouseButtons.Left; }
        public ChartBrush Brush { get; } = new ChartBrush();
        public ZoomDirections Direction { get; set; }
        public Keys KeyShift { get; set; }
        public MouseButtons MouseButton { get; set; }
        public ChartPen Pen { get; } = new ChartPen(Color.Black);
    }

    /// <summary>Scroll both axes by dragging with MouseButton.</summary>
    public class Panning
    {
        public Panning() { MouseButton = MouseButtons.Right; }
        public ScrollModes Allow { get; set; }
        public MouseButtons MouseButton { get; set; }
    }
}

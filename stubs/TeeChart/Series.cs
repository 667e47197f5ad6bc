// Stand-in for Steema TeeChart (not available here): only the members the WFP client calls.
// Series and their points.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Steema.TeeChart.Styles
{
    /// <summary>The X or the Y values of a series' points.</summary>
    public class ValueList
    {
        internal readonly List<double> Items = new List<double>();
        public double this[int index] { get { return Items[index]; } }
    }

    public class SeriesPointer
    {
        public bool Visible { get; set; }
    }

    public class SeriesMarks
    {
        public bool Visible { get; set; }
    }

    /// <summary>A series of points (X, Y), each with its own colour (Color.Empty: the series' colour).</summary>
    public class Series
    {
        internal TChart Owner;
        internal Color Color = Color.Empty;
        internal bool XIsDateTime;
        internal readonly List<Color> Colors = new List<Color>();

        public Series() { Active = true; Title = ""; }

        public bool Active { get; set; }
        public string Title { get; set; }
        public SeriesPointer Pointer { get; } = new SeriesPointer();
        public SeriesMarks Marks { get; } = new SeriesMarks();
        public ValueList XValues { get; } = new ValueList();
        public ValueList YValues { get; } = new ValueList();

        internal int Count { get { return XValues.Items.Count; } }

        public int Add(double x, double y) { return Add(x, y, Color.Empty); }
        public int Add(double x, double y, Color color)
        {
            XValues.Items.Add(x);
            YValues.Items.Add(y);
            Colors.Add(color);
            return Count - 1;
        }
        public int Add(DateTime x, double y) { return Add(x, y, Color.Empty); }
        public int Add(DateTime x, double y, Color color)
        {
            XIsDateTime = true;
            return Add(x.ToOADate(), y, color);
        }

        internal Color PointColor(int index)
        {
            return Colors[index].IsEmpty ? Color : Colors[index];
        }

        /// <summary>A point of a see-through colour is not drawn, nor are the segments touching it.</summary>
        internal bool Hidden(int index)
        {
            return PointColor(index).A == 0;
        }

        /// <summary>Index of the point drawn within a few pixels of (x, y) on the screen, or -1.</summary>
        public virtual int Clicked(int x, int y)
        {
            if (Owner == null || Owner.Layout == null) return -1;
            int best = -1;
            double bestDist = 5;
            for (int i = 0; i < Count; i++)
            {
                if (Hidden(i)) continue;
                PointF p = Owner.Layout.ToPixel(XValues[i], YValues[i]);
                double d = Math.Sqrt((p.X - x) * (p.X - x) + (p.Y - y) * (p.Y - y));
                if (d <= bestDist) { bestDist = d; best = i; }
            }
            return best;
        }
    }

    public class Line : Series
    {
        public Line() { }
        /// <summary>A line added to the chart's series.</summary>
        public Line(Chart chart) { chart.Owner.Series.Add(this); }

        /// <summary>Draw each step as a horizontal then a vertical segment.</summary>
        public bool Stairs { get; set; }
        /// <summary>Clicking on a segment, not only on a point, counts as clicking the series.</summary>
        public bool ClickableLine { get; set; }

        /// <summary>A point near (x, y), or with ClickableLine the nearer end of a segment near it; -1 if none.</summary>
        public override int Clicked(int x, int y)
        {
            int index = base.Clicked(x, y);
            if (index >= 0 || !ClickableLine || Owner == null || Owner.Layout == null) return index;
            PointF click = new PointF(x, y);
            for (int i = 1; i < Count; i++)
            {
                if (Hidden(i - 1) || Hidden(i)) continue;
                PointF a = Owner.Layout.ToPixel(XValues[i - 1], YValues[i - 1]);
                PointF b = Owner.Layout.ToPixel(XValues[i], YValues[i]);
                bool near = Stairs
                    ? Distance(click, a, new PointF(b.X, a.Y)) <= 4 || Distance(click, new PointF(b.X, a.Y), b) <= 4
                    : Distance(click, a, b) <= 4;
                if (near) return Math.Abs(x - a.X) <= Math.Abs(x - b.X) ? i - 1 : i;
            }
            return -1;
        }

        private static double Distance(PointF p, PointF a, PointF b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
            double cx = a.X + t * dx - p.X, cy = a.Y + t * dy - p.Y;
            return Math.Sqrt(cx * cx + cy * cy);
        }
    }
}

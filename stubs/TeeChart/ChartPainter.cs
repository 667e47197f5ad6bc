// Stand-in for Steema TeeChart (not available here): only the members the WFP client calls.
// The painting code (internal; it sits in namespace TeeChart, which one caller imports):
// titles, legend with check boxes, left and bottom axes with grid, ticks, labels and titles,
// and the series as lines (or stairs) with pointers and value marks.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace TeeChart
{
    /// <summary>Where a chart was painted: the plot area, the axis ranges and the legend items.</summary>
    internal class ChartLayout
    {
        public RectangleF Plot;
        public double XMin, XMax, YMin, YMax;
        public readonly List<RectangleF> LegendItems = new List<RectangleF>();
        public readonly List<Series> LegendSeries = new List<Series>();

        public PointF ToPixel(double x, double y)
        {
            double px = Plot.Left + (x - XMin) / (XMax - XMin) * Plot.Width;
            double py = Plot.Bottom - (y - YMin) / (YMax - YMin) * Plot.Height;
            return new PointF((float)Math.Max(-1e6, Math.Min(1e6, px)), (float)Math.Max(-1e6, Math.Min(1e6, py)));
        }
        public double XValue(float px) { return XMin + (px - Plot.Left) / Plot.Width * (XMax - XMin); }
        public double YValue(float py) { return YMin + (Plot.Bottom - py) / Plot.Height * (YMax - YMin); }
    }

    internal static class ChartPainter
    {
        private static readonly double[] TimeSteps = { 1 / 86400.0, 5 / 86400.0, 10 / 86400.0, 30 / 86400.0,
            1 / 1440.0, 5 / 1440.0, 10 / 1440.0, 30 / 1440.0, 1 / 24.0, 2 / 24.0, 6 / 24.0, 12 / 24.0,
            1, 2, 7, 14, 30, 91, 182, 365 };

        /// <summary>The chart drawn on a white bitmap of the control's size (640 x 480 if it has none).</summary>
        public static Bitmap Render(TChart c, out ChartLayout layout)
        {
            Bitmap bmp = new Bitmap(c.Width > 0 ? c.Width : 640, c.Height > 0 ? c.Height : 480);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                layout = Draw(c, g, new Rectangle(0, 0, bmp.Width, bmp.Height));
            }
            return bmp;
        }

        /// <summary>Draws the chart into bounds; null if there is no room for a plot.</summary>
        public static ChartLayout Draw(TChart c, Graphics g, Rectangle bounds)
        {
            ChartLayout l = new ChartLayout();
            g.SmoothingMode = c.Aspect.SmoothingMode;
            g.TextRenderingHint = c.Aspect.TextRenderingHint;
            FillShape(g, c.Panel, bounds);
            RectangleF r = bounds;
            r.Inflate(-6, -6);
            DrawTitle(g, c, c.Header, ref r, true);
            DrawTitle(g, c, c.SubHeader, ref r, true);
            DrawTitle(g, c, c.Footer, ref r, false);
            DrawTitle(g, c, c.SubFooter, ref r, false);
            DrawLegend(g, c, l, ref r);

            // axis ranges: from the points of the visible series, or as zoomed / panned
            bool dates = false, marks = false;
            double xMin = double.MaxValue, xMax = double.MinValue, yMin = double.MaxValue, yMax = double.MinValue;
            foreach (Series s in c.Series.Items)
            {
                if (!s.Active) continue;
                dates |= s.XIsDateTime;
                marks |= s.Marks.Visible;
                for (int i = 0; i < s.Count; i++)
                {
                    xMin = Math.Min(xMin, s.XValues[i]); xMax = Math.Max(xMax, s.XValues[i]);
                    yMin = Math.Min(yMin, s.YValues[i]); yMax = Math.Max(yMax, s.YValues[i]);
                }
            }
            // Only the left and bottom axes are painted; the right and top axes that TeeChart also
            // offers are never drawn by this stub.
            Axis bottom = c.Axes.Bottom, left = c.Axes.Left;
            if (bottom.Automatic) { Widen(ref xMin, ref xMax); bottom.Minimum = xMin; bottom.Maximum = xMax; }
            if (left.Automatic) { Widen(ref yMin, ref yMax); left.Minimum = yMin; left.Maximum = yMax; }
            l.XMin = bottom.Minimum; l.XMax = bottom.Maximum; l.YMin = left.Minimum; l.YMax = left.Maximum;

            using (Font font = MakeFont(c, left.Labels.Font))
            using (Font titleFont = MakeFont(c, left.Title.Font))
            using (Brush textBrush = new SolidBrush(left.Labels.Font.Brush.Color))
            {
                float fh = font.GetHeight(g), th = titleFont.GetHeight(g);
                string leftTitle = string.Join(" ", left.Title.Lines), bottomTitle = string.Join(" ", bottom.Title.Lines);
                float top = r.Top + fh / 2 + (marks ? fh + 6 : 0);   // room for the marks above the highest points
                float plotBottom = r.Bottom - bottom.Ticks.Length - fh - 2 - (bottomTitle.Length > 0 ? th + 2 : 0);
                double yStep = NumericStep(l.YMax - l.YMin, Math.Max(2, (int)((plotBottom - top) / (fh * 2.5f))));
                List<double> yTicks = Ticks(l.YMin, l.YMax, yStep);
                float labelW = 0;
                foreach (double v in yTicks) labelW = Math.Max(labelW, g.MeasureString(Format(v, yStep, false), font).Width);
                float plotLeft = r.Left + (leftTitle.Length > 0 ? th + 4 : 0) + labelW + left.Ticks.Length + 2;
                l.Plot = RectangleF.FromLTRB(plotLeft, top, r.Right - 12, plotBottom);
                if (l.Plot.Width < 10 || l.Plot.Height < 10) return null;

                float sampleW = g.MeasureString(Format(l.XMax, dates ? 1 / 1440.0 : NumericStep(l.XMax - l.XMin, 10), dates), font).Width;
                int xCount = Math.Max(2, (int)(l.Plot.Width / (sampleW + 20)));
                double xStep = dates ? DateStep(l.XMax - l.XMin, xCount) : NumericStep(l.XMax - l.XMin, xCount);

                FillShape(g, c.Walls.Back, l.Plot);
                using (StringFormat center = new StringFormat())
                using (StringFormat right = new StringFormat())
                {
                    center.Alignment = StringAlignment.Center;
                    right.Alignment = StringAlignment.Far;
                    right.LineAlignment = StringAlignment.Center;
                    foreach (double v in Ticks(l.XMin, l.XMax, xStep))
                    {
                        float x = l.ToPixel(v, l.YMin).X;
                        DrawTick(g, bottom, new PointF(x, l.Plot.Top), new PointF(x, l.Plot.Bottom),
                            new PointF(x, l.Plot.Bottom + bottom.Ticks.Length));
                        g.DrawString(Format(v, xStep, dates), font, textBrush, x, l.Plot.Bottom + bottom.Ticks.Length + 1, center);
                    }
                    foreach (double v in yTicks)
                    {
                        float y = l.ToPixel(l.XMin, v).Y;
                        DrawTick(g, left, new PointF(l.Plot.Right, y), new PointF(l.Plot.Left, y),
                            new PointF(l.Plot.Left - left.Ticks.Length, y));
                        g.DrawString(Format(v, yStep, false), font, textBrush, l.Plot.Left - left.Ticks.Length - 1, y, right);
                    }
                    if (bottomTitle.Length > 0)
                        g.DrawString(bottomTitle, titleFont, textBrush, (l.Plot.Left + l.Plot.Right) / 2, r.Bottom - th, center);
                    if (leftTitle.Length > 0)
                    {
                        GraphicsState state = g.Save();
                        g.TranslateTransform(r.Left, (l.Plot.Top + l.Plot.Bottom) / 2);
                        g.RotateTransform(-90);
                        g.DrawString(leftTitle, titleFont, textBrush, 0, 0, center);
                        g.Restore(state);
                    }
                }
                using (Pen axisPen = MakePen(left.AxisPen)) g.DrawLine(axisPen, l.Plot.Left, l.Plot.Top, l.Plot.Left, l.Plot.Bottom);
                using (Pen axisPen = MakePen(bottom.AxisPen)) g.DrawLine(axisPen, l.Plot.Left, l.Plot.Bottom, l.Plot.Right, l.Plot.Bottom);

                GraphicsState clip = g.Save();
                g.SetClip(l.Plot, CombineMode.Intersect);
                foreach (Series s in c.Series.Items)
                    if (s.Active) DrawLines(g, l, s);
                g.Restore(clip);
                foreach (Series s in c.Series.Items)
                    if (s.Active) DrawPoints(g, l, s, font);
            }
            if (!c.ZoomRectangle.IsEmpty)
                using (Pen p = MakePen(c.Zoom.Pen)) { p.DashStyle = DashStyle.Dash; g.DrawRectangle(p, c.ZoomRectangle); }
            return l;
        }

        private static void DrawLines(Graphics g, ChartLayout l, Series s)
        {
            Line line = s as Line;
            bool stairs = line != null && line.Stairs;
            for (int i = 1; i < s.Count; i++)
            {
                if (s.Hidden(i - 1) || s.Hidden(i)) continue;
                PointF a = l.ToPixel(s.XValues[i - 1], s.YValues[i - 1]), b = l.ToPixel(s.XValues[i], s.YValues[i]);
                // Lines are always 2 pixels wide in the point's colour. TeeChart takes the width
                // and style of a line series from its line pen.
                using (Pen p = new Pen(s.PointColor(i), 2))
                {
                    if (stairs) g.DrawLines(p, new PointF[] { a, new PointF(b.X, a.Y), b });
                    else g.DrawLine(p, a, b);
                }
            }
        }

        private static void DrawPoints(Graphics g, ChartLayout l, Series s, Font font)
        {
            for (int i = 0; i < s.Count; i++)
            {
                if (s.Hidden(i)) continue;
                PointF p = l.ToPixel(s.XValues[i], s.YValues[i]);
                if (!RectangleF.Inflate(l.Plot, 1, 1).Contains(p)) continue;   // zoomed or panned out of sight
                if (s.Pointer.Visible)
                {
                    // Every pointer is a 6 x 6 filled square with a black border, whatever pointer
                    // style and size the series has. TeeChart draws the style and size set on the
                    // pointer.
                    using (Brush b = new SolidBrush(s.PointColor(i))) g.FillRectangle(b, p.X - 3, p.Y - 3, 6, 6);
                    g.DrawRectangle(Pens.Black, p.X - 3, p.Y - 3, 6, 6);
                }
                if (s.Marks.Visible)
                {
                    // The mark text is always the Y value with up to three decimals, shown in a
                    // light yellow box. The mark style and formatting that TeeChart offers are not
                    // consulted.
                    string text = s.YValues[i].ToString("0.###");
                    SizeF size = g.MeasureString(text, font);
                    RectangleF box = new RectangleF(p.X - size.Width / 2, p.Y - size.Height - 6, size.Width, size.Height);
                    g.FillRectangle(Brushes.LightYellow, box);
                    g.DrawRectangle(Pens.Gray, box.X, box.Y, box.Width, box.Height);
                    g.DrawString(text, font, Brushes.Black, box.Location);
                }
            }
        }

        private static void DrawLegend(Graphics g, TChart c, ChartLayout l, ref RectangleF r)
        {
            List<Series> items = c.Series.Items;
            if (items.Count == 0) return;
            Legend legend = c.Legend;
            bool atRight = legend.Alignment == LegendAlignments.Right;
            using (Font font = MakeFont(c, legend.Font))
            using (Brush textBrush = new SolidBrush(legend.Font.Brush.Color))
            {
                float rowH = font.GetHeight(g) + legend.VertSpacing + 2, box = rowH - 6, symbol = 16;
                List<PointF> at = new List<PointF>();
                List<float> widths = new List<float>();
                float x = 0, y = 0, maxW = 0;
                for (int i = 0; i < items.Count; i++)
                {
                    float w = (legend.CheckBoxes ? box + 4 : 0) + symbol + 4 + g.MeasureString(Text(items, i), font).Width + 8;
                    if (atRight) { at.Add(new PointF(0, y)); y += rowH; maxW = Math.Max(maxW, w); }
                    else
                    {
                        if (x > 0 && x + w > r.Width - 8) { x = 0; y += rowH; }
                        at.Add(new PointF(x, y)); x += w; maxW = Math.Max(maxW, x);
                    }
                    widths.Add(w);
                }
                float legH = (atRight ? y : y + rowH) + 6, legW = maxW + 8;
                RectangleF lr = atRight ? new RectangleF(r.Right - legW, r.Top, legW, legH)
                                        : new RectangleF(r.Left + (r.Width - legW) / 2, r.Bottom - legH, legW, legH);
                if (atRight) r.Width -= legW + 6; else r.Height -= legH + 4;
                FillShape(g, legend, lr);
                for (int i = 0; i < items.Count; i++)
                {
                    Series s = items[i];
                    RectangleF item = new RectangleF(lr.X + 4 + at[i].X, lr.Y + 3 + at[i].Y, atRight ? legW - 8 : widths[i], rowH);
                    float ix = item.X, mid = item.Y + rowH / 2;
                    if (legend.CheckBoxes)
                    {
                        g.DrawRectangle(Pens.Black, ix, mid - box / 2, box, box);
                        if (s.Active)
                            g.DrawLines(Pens.Black, new PointF[] { new PointF(ix + 2, mid), new PointF(ix + box / 2, mid + box / 2 - 2),
                                new PointF(ix + box - 2, mid - box / 2 + 2) });
                        ix += box + 4;
                    }
                    using (Pen p = new Pen(s.Color, 2)) g.DrawLine(p, ix, mid, ix + symbol, mid);
                    g.DrawString(Text(items, i), font, textBrush, ix + symbol + 4, item.Y + 1);
                    l.LegendItems.Add(item);
                    l.LegendSeries.Add(s);
                }
            }
        }

        private static string Text(List<Series> items, int index)
        {
            return string.IsNullOrEmpty(items[index].Title) ? "Series" + (index + 1) : items[index].Title;
        }

        private static void DrawTitle(Graphics g, TChart c, ChartTitle t, ref RectangleF r, bool atTop)
        {
            if (!t.Visible || t.Lines == null || t.Lines.Length == 0) return;
            string text = string.Join("\n", t.Lines);
            using (Font font = MakeFont(c, t.Font))
            using (Brush b = new SolidBrush(t.Font.Brush.Color))
            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = t.Alignment;
                float h = g.MeasureString(text, font).Height;
                RectangleF tr = new RectangleF(r.Left, atTop ? r.Top : r.Bottom - h, r.Width, h);
                FillShape(g, t, tr);
                g.DrawString(text, font, b, tr, sf);
                if (atTop) r.Y += h + 4;
                r.Height -= h + 4;
            }
        }

        /// <summary>A grid line from far to axis, and a tick from axis outwards to tick.</summary>
        private static void DrawTick(Graphics g, Axis a, PointF far, PointF axis, PointF tick)
        {
            if (a.Grid.Visible) using (Pen p = MakePen(a.Grid)) g.DrawLine(p, far, axis);
            if (a.Ticks.Visible) using (Pen p = MakePen(a.Ticks)) g.DrawLine(p, axis, tick);
        }

        private static void FillShape(Graphics g, Shape s, RectangleF r)
        {
            if (!s.Visible) return;
            if (!s.Transparent && !s.Brush.Color.IsEmpty)
                using (Brush b = new SolidBrush(s.Brush.Color)) g.FillRectangle(b, r);
            if (s.Pen.Visible && !(s is ChartTitle))
                using (Pen p = MakePen(s.Pen)) g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
        }

        private static Pen MakePen(ChartPen cp)
        {
            Pen p = new Pen(cp.Color, Math.Max(1, cp.Width));
            p.DashStyle = cp.Style;
            p.DashCap = cp.DashCap;
            return p;
        }

        private static Font MakeFont(TChart c, ChartFont f)
        {
            // Only the size of the ChartFont is used, at 8 if it has none, with the chart
            // control's font family. Bold, italic and font name are ignored, while TeeChart draws
            // each text in the font set for it.
            return new Font(c.Font.FontFamily, f.Size > 0 ? f.Size : 8);
        }

        private static void Widen(ref double min, ref double max)
        {
            if (min > max) { min = 0; max = 1; }
            else if (max - min < 1e-10) { min -= 1; max += 1; }
        }

        private static double NumericStep(double range, int count)
        {
            double raw = range / count, mag = Math.Pow(10, Math.Floor(Math.Log10(raw))), n = raw / mag;
            return (n <= 1 ? 1 : n <= 2 ? 2 : n <= 5 ? 5 : 10) * mag;
        }

        private static double DateStep(double days, int count)
        {
            foreach (double step in TimeSteps) if (step >= days / count) return step;
            return 365 * NumericStep(days / 365, count);
        }

        private static List<double> Ticks(double min, double max, double step)
        {
            List<double> ticks = new List<double>();
            for (double v = Math.Ceiling(min / step - 1e-9) * step; v <= max + step * 1e-9; v += step)
                ticks.Add(Math.Abs(v) < step * 1e-9 ? 0 : v);
            return ticks;
        }

        private static string Format(double v, double step, bool date)
        {
            if (date)
                return DateTime.FromOADate(v).ToString(step < 1 / 1440.0 ? "HH:mm:ss" : step < 1 ? "MM-dd HH:mm" : "yyyy-MM-dd");
            int decimals = step >= 1 ? 0 : (int)Math.Ceiling(-Math.Log10(step) - 1e-9);
            return v.ToString("F" + decimals);
        }
    }
}

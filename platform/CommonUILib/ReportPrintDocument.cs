/*
 * Prints a ReportTable as a bordered table over as many pages as needed. The title appears only at
 * the top of the first page, and the header row repeats on every page. m_NextRow carries the
 * position from one PrintPage call to the next, and OnBeginPrint resets it so the same document
 * can be printed or previewed again from the first row.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using IXVOTEC.MSRP.MSRPCommonUI.Common;

namespace IXVOTEC.MSRP.CommonUILib
{
    /// <summary>
    /// 把报表打印成带标题、表头和网格线的表格，按页续排
    /// </summary>
    public class ReportPrintDocument : PrintDocument
    {
        private ReportTable m_Report;
        private int m_NextRow = 0;
        private Font m_Font = new Font(SystemFonts.DefaultFont.FontFamily, 9);
        private Font m_TitleFont = new Font(SystemFonts.DefaultFont.FontFamily, 14, FontStyle.Bold);

        public ReportPrintDocument(ReportTable Report)
        {
            m_Report = Report;
            DocumentName = Report.Title;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            m_NextRow = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Graphics g = e.Graphics;
            Rectangle area = e.MarginBounds;
            float y = area.Top;
            if (m_NextRow == 0)
            {
                SizeF size = g.MeasureString(m_Report.Title, m_TitleFont);
                g.DrawString(m_Report.Title, m_TitleFont, Brushes.Black, area.Left + (area.Width - size.Width) / 2, y);
                y += size.Height + 8;
            }

            //列宽按各列最长文字分配
            int n = m_Report.Headers.Count;
            // Each width is the widest measured text among a column's header and cells, plus one
            // unit, so each row needs at least as many cells as there are headers. DrawRow scales
            // the widths to fit the margin. For example, widths 100 and 50 on a 600-wide area give
            // 101*600/152 and 51*600/152, about 399 and 201.
            float[] widths = new float[n];
            float total = 0;
            for (int i = 0; i < n; i++)
            {
                widths[i] = g.MeasureString(m_Report.Headers[i], m_Font).Width;
                foreach (string[] row in m_Report.Rows)
                    widths[i] = Math.Max(widths[i], g.MeasureString(row[i], m_Font).Width);
                total += widths[i] + 1;
            }
            float rowHeight = m_Font.GetHeight(g) + 4;

            y = DrawRow(g, m_Report.Headers.ToArray(), widths, total, area, y, rowHeight);
            // Rows are drawn until the next one would cross the bottom margin. Any rows left over
            // set HasMorePages, so OnPrintPage is called again for another page.
            while (m_NextRow < m_Report.Rows.Count && y + rowHeight <= area.Bottom)
                y = DrawRow(g, m_Report.Rows[m_NextRow++], widths, total, area, y, rowHeight);
            e.HasMorePages = m_NextRow < m_Report.Rows.Count;
        }

        private float DrawRow(Graphics g, string[] cells, float[] widths, float total, Rectangle area, float y, float height)
        {
            float x = area.Left;
            for (int i = 0; i < cells.Length; i++)
            {
                float w = total <= 0 ? 0 : (widths[i] + 1) * area.Width / total;
                RectangleF cell = new RectangleF(x, y, w, height);
                g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
                g.DrawString(cells[i], m_Font, Brushes.Black, cell);
                x += w;
            }
            return y + height;
        }
    }
}

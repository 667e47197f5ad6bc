// Stand-in for the FlexCell grid control (not available here): printing and export.
// Pages show the data cells (not the header row/column) scaled down to the page width.
// Print and page setup use System.Drawing.Printing and need an installed printer; the preview
// and the PDF draw the same pages themselves.
// ExportToExcel/ExportToHTML write an HTML table (Excel opens it, with merges and colours);
// ExportToPDF writes a PDF holding one picture of each printed page.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace FlexCell
{
    public partial class Grid
    {
        private PrintDocument m_Document;
        private bool m_PageSetupDone;
        private int m_PrintRow;

        private PrintDocument Document
        {
            get
            {
                if (m_Document == null)
                {
                    m_Document = new PrintDocument();
                    m_Document.BeginPrint += delegate { m_PrintRow = 1; };
                    m_Document.PrintPage += delegate(object sender, PrintPageEventArgs e)
                    {
                        m_PrintRow = DrawPage(e.Graphics, e.MarginBounds, m_PrintRow);
                        e.HasMorePages = m_PrintRow < Rows;
                    };
                }
                return m_Document;
            }
        }

        /// <summary>
        /// The page and its printable area in hundredths of an inch: the printer's page settings
        /// (landscape for a sheet wider than high until the user sets it), or A4 with half-inch
        /// margins when no printer is installed.
        /// </summary>
        private Rectangle PageArea(out Size page)
        {
            bool wide = ColX(Cols) > RowY(Rows);
            if (!Document.PrinterSettings.IsValid)
            {
                page = wide ? new Size(1169, 827) : new Size(827, 1169);
                return new Rectangle(50, 50, page.Width - 100, page.Height - 100);
            }
            PageSettings ps = Document.DefaultPageSettings;
            if (!m_PageSetupDone) ps.Landscape = wide;
            page = ps.Landscape ? new Size(ps.PaperSize.Height, ps.PaperSize.Width) : new Size(ps.PaperSize.Width, ps.PaperSize.Height);
            Margins m = ps.Margins;
            return new Rectangle(m.Left, m.Top, page.Width - m.Left - m.Right, page.Height - m.Top - m.Bottom);
        }

        /// <summary>Pictures of the pages, zoom pixels per hundredth of an inch.</summary>
        private List<Bitmap> RenderPages(int zoom, out Size page)
        {
            Rectangle area = PageArea(out page);
            List<Bitmap> pages = new List<Bitmap>();
            int row = 1;
            do
            {
                Bitmap bmp = new Bitmap(page.Width * zoom, page.Height * zoom);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    g.ScaleTransform(zoom, zoom);
                    row = DrawPage(g, area, row);
                }
                pages.Add(bmp);
            } while (row < Rows);
            return pages;
        }

        /// <summary>Needs an installed printer (System.Drawing.Printing).</summary>
        public void ShowPageSetupDialog()
        {
            using (PageSetupDialog dlg = new PageSetupDialog())
            {
                dlg.Document = Document;
                if (dlg.ShowDialog(this) == DialogResult.OK) m_PageSetupDone = true;
            }
        }

        /// <summary>Needs an installed printer (System.Drawing.Printing).</summary>
        public void Print()
        {
            Size page;
            PageArea(out page);
            using (PrintDialog dlg = new PrintDialog())
            {
                dlg.Document = Document;
                if (dlg.ShowDialog(this) == DialogResult.OK) Document.Print();
            }
        }

        /// <summary>Shows the pages as they print, in a window of their own (works without a printer).</summary>
        public void PrintPreview()
        {
            Size page;
            List<Bitmap> pages = RenderPages(1, out page);
            using (Form dlg = new Form())
            {
                dlg.Text = FindForm() != null ? FindForm().Text : "";
                dlg.Size = new Size(Math.Min(page.Width + 60, 1000), 760);
                dlg.StartPosition = FormStartPosition.CenterParent;
                FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = SystemColors.AppWorkspace };
                foreach (Bitmap bmp in pages)
                    panel.Controls.Add(new PictureBox { Image = bmp, Size = bmp.Size, Margin = new Padding(10) });
                dlg.Controls.Add(panel);
                dlg.ShowDialog(this);
            }
            foreach (Bitmap bmp in pages) bmp.Dispose();
        }

        /// <summary>Draws the rows from firstRow on that fit into area; returns the next row to draw.</summary>
        private int DrawPage(Graphics g, Rectangle area, int firstRow)
        {
            if (firstRow >= Rows) return Rows;
            float scale = Math.Min(1f, area.Width / (float)Math.Max(1, ColX(Cols) - ColX(1)));
            int next = firstRow;
            float height = 0;
            while (next < Rows && (next == firstRow || height + RowHeight(next) * scale <= area.Height))
                height += RowHeight(next++) * scale;
            GraphicsState state = g.Save();
            g.TranslateTransform(area.X, area.Y);
            g.ScaleTransform(scale, scale);
            g.SetClip(new RectangleF(0, 0, area.Width / scale, height / scale + 1));
            DrawCells(g, firstRow, 1, next - 1, Cols - 1, 0, 0, false);
            g.Restore(state);
            return next;
        }

        /// <summary>Writes the cells as an HTML table that Excel opens; the flags add the header row / column.</summary>
        public void ExportToExcel(string fileName, bool exportFixedRow, bool exportFixedCol)
        {
            File.WriteAllText(fileName, HtmlTable(exportFixedRow ? 0 : 1, exportFixedCol ? 0 : 1), Encoding.UTF8);
        }

        public void ExportToHTML(string fileName)
        {
            File.WriteAllText(fileName, HtmlTable(1, 1), Encoding.UTF8);
        }

        private string HtmlTable(int firstRow, int firstCol)
        {
            StringBuilder sb = new StringBuilder("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head><body>\r\n");
            sb.Append("<table border=\"1\" cellspacing=\"0\" style=\"border-collapse:collapse\">\r\n");
            for (int r = firstRow; r < Rows; r++)
            {
                if (RowHeight(r) == 0) continue;
                sb.Append("<tr style=\"height:" + RowHeight(r) + "px\">");
                for (int c = firstCol; c < Cols; c++)
                {
                    int[] m = MergeAt(r, c) ?? new int[] { r, c, r, c };
                    if ((m[0] != r && r != firstRow) || (m[1] != c && c != firstCol) || ColWidth(c) == 0) continue;
                    CellData d = AnchorData(r, c);
                    sb.Append("<td");
                    if (m[2] > r) sb.Append(" rowspan=\"" + (m[2] - r + 1) + "\"");
                    if (m[3] > c) sb.Append(" colspan=\"" + (m[3] - c + 1) + "\"");
                    sb.Append(" style=\"width:" + ColWidth(c) + "px;background:" + ColorTranslator.ToHtml(d.BackColor)
                        + ";color:" + ColorTranslator.ToHtml(d.ForeColor)
                        + (d.Alignment == AlignmentEnum.LeftCenter ? "" : d.Alignment == AlignmentEnum.RightCenter ? ";text-align:right" : ";text-align:center")
                        + (d.Bold ? ";font-weight:bold" : "") + "\">");
                    sb.Append(d.Text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\r\n", "<br>").Replace("\n", "<br>"));
                    sb.Append("</td>");
                }
                sb.Append("</tr>\r\n");
            }
            sb.Append("</table></body></html>\r\n");
            return sb.ToString();
        }

        /// <summary>Writes a PDF whose pages are pictures of the printed pages.</summary>
        public void ExportToPDF(string fileName)
        {
            const int Zoom = 2;
            Size page;
            List<byte[]> jpegs = new List<byte[]>();
            foreach (Bitmap bmp in RenderPages(Zoom, out page))
                using (MemoryStream ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Jpeg);
                    bmp.Dispose();
                    jpegs.Add(ms.ToArray());
                }

            float w = page.Width * 0.72f, h = page.Height * 0.72f; // points
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                List<long> offsets = new List<long>();
                Action<string> write = delegate(string s) { byte[] b = Encoding.ASCII.GetBytes(s); fs.Write(b, 0, b.Length); };
                Action<int> begin = delegate(int id) { offsets.Add(fs.Position); write(id + " 0 obj\n"); };
                write("%PDF-1.4\n");
                begin(1); write("<</Type/Catalog/Pages 2 0 R>>\nendobj\n");
                StringBuilder kids = new StringBuilder();
                for (int i = 0; i < jpegs.Count; i++) kids.Append((3 + 3 * i) + " 0 R ");
                begin(2); write("<</Type/Pages/Kids[" + kids + "]/Count " + jpegs.Count + ">>\nendobj\n");
                string size = w.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + " "
                    + h.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
                for (int i = 0; i < jpegs.Count; i++)
                {
                    int id = 3 + 3 * i;
                    begin(id);
                    write("<</Type/Page/Parent 2 0 R/MediaBox[0 0 " + size + "]/Resources<</XObject<</Im0 " + (id + 2)
                        + " 0 R>>>>/Contents " + (id + 1) + " 0 R>>\nendobj\n");
                    string content = "q " + size.Replace(" ", " 0 0 ") + " 0 0 cm /Im0 Do Q";
                    begin(id + 1); write("<</Length " + content.Length + ">>\nstream\n" + content + "\nendstream\nendobj\n");
                    begin(id + 2);
                    write("<</Type/XObject/Subtype/Image/Width " + page.Width * Zoom + "/Height " + page.Height * Zoom
                        + "/ColorSpace/DeviceRGB/BitsPerComponent 8/Filter/DCTDecode/Length " + jpegs[i].Length + ">>\nstream\n");
                    fs.Write(jpegs[i], 0, jpegs[i].Length);
                    write("\nendstream\nendobj\n");
                }
                long xref = fs.Position;
                write("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long o in offsets) write(o.ToString("D10") + " 00000 n \n");
                write("trailer\n<</Size " + (offsets.Count + 1) + "/Root 1 0 R>>\nstartxref\n" + xref + "\n%%EOF\n");
            }
        }
    }
}

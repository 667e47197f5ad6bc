// Stand-in for Steema TeeChart (not available here): only the members the WFP client calls.
// Export of a chart's points (tab- or comma-separated text; "Excel" is tab-separated text)
// and of its picture (PNG, BMP, JPEG, TIFF, or VML polylines in an HTML page).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Steema.TeeChart.Styles;
using TeeChart;

namespace Steema.TeeChart.Export
{
    public class ChartExport
    {
        private readonly TChart chart;

        internal ChartExport(TChart chart)
        {
            this.chart = chart;
            Data = new DataExport(chart);
            Image = new ImageExport(chart);
        }

        public DataExport Data { get; private set; }
        public ImageExport Image { get; private set; }

        /// <summary>Asks for a file name and type, and writes the picture or the points there.</summary>
        public void ShowExportDialog()
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = "导出图表";
                dlg.Filter = "PNG图像(*.png)|*.png|位图(*.bmp)|*.bmp|JPEG图像(*.jpg)|*.jpg|文本文件(*.txt)|*.txt|CSV文件(*.csv)|*.csv|Excel文件(*.xls)|*.xls";
                if (dlg.ShowDialog(chart.FindForm()) != DialogResult.OK) return;
                switch (dlg.FilterIndex)
                {
                    case 1: Image.PNG.Save(dlg.FileName); break;
                    case 2: Image.Bitmap.Save(dlg.FileName); break;
                    case 3: Image.JPEG.Save(dlg.FileName); break;
                    case 4: new DataFormat(chart, '\t') { IncludeHeader = true }.Save(dlg.FileName); break;
                    case 5: new DataFormat(chart, ',') { IncludeHeader = true }.Save(dlg.FileName); break;
                    default: Data.Excel.Save(dlg.FileName); break;
                }
            }
        }
    }

    public class DataExport
    {
        internal DataExport(TChart chart)
        {
            // Excel export writes tab-separated text in this stub, while TeeChart's Excel format
            // writes a spreadsheet file.
            Excel = new DataFormat(chart, '\t') { IncludeHeader = true };
        }

        public DataFormat Excel { get; private set; }
    }

    /// <summary>One line per point: series title, X (a date and time for time series), Y.</summary>
    public class DataFormat
    {
        private readonly TChart chart;
        private readonly char separator;

        internal DataFormat(TChart chart, char separator)
        {
            this.chart = chart;
            this.separator = separator;
        }

        public bool IncludeHeader { get; set; }

        public void Save(string fileName)
        {
            using (StreamWriter w = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                if (IncludeHeader) w.WriteLine("Series" + separator + "X" + separator + "Y");
                foreach (Series s in chart.Series.Items)
                {
                    for (int i = 0; i < s.Count; i++)
                    {
                        string x = s.XIsDateTime ? DateTime.FromOADate(s.XValues[i]).ToString("yyyy-MM-dd HH:mm:ss")
                                                 : s.XValues[i].ToString(CultureInfo.InvariantCulture);
                        w.WriteLine(s.Title.Replace(separator, ' ') + separator + x + separator
                            + s.YValues[i].ToString(CultureInfo.InvariantCulture));
                    }
                }
            }
        }
    }

    public class ImageExport
    {
        internal ImageExport(TChart chart)
        {
            Bitmap = new ImageExportFormat(chart, ImageFormat.Bmp);
            JPEG = new ImageExportFormat(chart, ImageFormat.Jpeg);
            PNG = new ImageExportFormat(chart, ImageFormat.Png);
            TIFF = new ImageExportFormat(chart, ImageFormat.Tiff);
            VML = new ImageExportFormat(chart, null);
        }

        public ImageExportFormat Bitmap { get; private set; }
        public ImageExportFormat JPEG { get; private set; }
        public ImageExportFormat PNG { get; private set; }
        public ImageExportFormat TIFF { get; private set; }
        public ImageExportFormat VML { get; private set; }
    }

    public class ImageExportFormat
    {
        private readonly TChart chart;
        private readonly ImageFormat format;   // null: VML

        internal ImageExportFormat(TChart chart, ImageFormat format)
        {
            this.chart = chart;
            this.format = format;
        }

        public void Save(string fileName)
        {
            ChartLayout layout;
            using (System.Drawing.Bitmap bmp = ChartPainter.Render(chart, out layout))
            {
                if (format != null) { bmp.Save(fileName, format); return; }
                if (layout == null) throw new InvalidOperationException("The chart is too small to be drawn.");
                using (StreamWriter w = new StreamWriter(fileName, false, Encoding.UTF8))
                {
                    // Only the plot frame and one polyline per series are written here, with no
                    // axes, labels or legend, unlike TeeChart's VML export, which draws the whole
                    // chart.
                    w.WriteLine("<html xmlns:v=\"urn:schemas-microsoft-com:vml\"><head><style>v\\:* { behavior:url(#default#VML); }</style></head><body>");
                    w.WriteLine("<v:group style=\"position:absolute;width:{0}px;height:{1}px\" coordsize=\"{0},{1}\">", bmp.Width, bmp.Height);
                    RectangleF p = layout.Plot;
                    w.WriteLine("<v:rect style=\"position:absolute;left:{0};top:{1};width:{2};height:{3}\" filled=\"false\"/>",
                        (int)p.X, (int)p.Y, (int)p.Width, (int)p.Height);
                    foreach (Series s in chart.Series.Items)
                    {
                        if (!s.Active) continue;
                        StringBuilder points = new StringBuilder();
                        for (int i = 0; i < s.Count; i++)
                        {
                            if (s.Hidden(i)) continue;
                            PointF pt = layout.ToPixel(s.XValues[i], s.YValues[i]);
                            points.AppendFormat(CultureInfo.InvariantCulture, "{0:0},{1:0} ", pt.X, pt.Y);
                        }
                        w.WriteLine("<v:polyline points=\"{0}\" strokecolor=\"#{1:x6}\" strokeweight=\"2px\" filled=\"false\"/>",
                            points.ToString().Trim(), s.Color.ToArgb() & 0xFFFFFF);
                    }
                    w.WriteLine("</v:group></body></html>");
                }
            }
        }
    }
}

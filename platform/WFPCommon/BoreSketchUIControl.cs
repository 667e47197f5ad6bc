/*
 * Draws a workface's bore layout on screen or into PNG files, working from bore parameters only.
 * Bores arrive as a list sorted by bore number, either read from the database as the latest group
 * or supplied by the caller. BoreLines turns each bore into a start/end segment in metres for the
 * chosen sketch kind. DrawMap fits all segments into a rectangle and draws axes, lines, start dots
 * and names, both for OnPaint and for the off-screen bitmaps of the save methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using IXVOTEC.MSRP.MetadataLib;
using ESRI.ArcGIS.Carto;

//钻孔表单和突出预测表单都以 IXVOTEC.MSRP.WFPCommon.BoreSketchUIControl 引用此控件
namespace IXVOTEC.MSRP.WFPCommon
{
    /// <summary>
    /// 钻孔布置图：按钻孔的距中线、距底板、距巷道、孔间距、夹角、倾角和孔深绘制工作面一组钻孔。
    /// 掘进面画剖面图（自巷道看向掘进头，横向为距中线，纵向为距底板），采煤面画沿工作面的平面图。
    /// </summary>
    public class BoreSketchUIControl : UserControl
    {
        /// <summary>
        /// DugSection and CoalPlan are drawn on screen; DugPlan is only written to a file.
        /// </summary>
        private enum SketchKind { DugSection, DugPlan, CoalPlan }

        private WorkFaceBaseInfo m_WorkFace = null;
        private SortedList<int, WorkFaceBoreInfo> m_BoreList = new SortedList<int, WorkFaceBoreInfo>();

        public BoreSketchUIControl()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        /// <summary>
        /// 显示工作面最近一组钻孔；钻孔图按钻孔参数绘制，不读设计巷道图层
        /// </summary>
        public void InitBoreSketchUIControl(WorkFaceBaseInfo WorkFace, IFeatureLayer DesignTunnelLayer)
        {
            m_WorkFace = WorkFace;
            ReDrawMap();
        }

        /// <summary>
        /// 按给定的钻孔（键为孔号）重画
        /// </summary>
        public void ReDrawMap(SortedList<int, WorkFaceBoreInfo> BoreList)
        {
            // A null list is replaced by an empty one, so painting never meets a null list.
            m_BoreList = BoreList ?? new SortedList<int, WorkFaceBoreInfo>();
            Invalidate();
        }

        /// <summary>
        /// 从数据库重新读取工作面最近一组钻孔并重画
        /// </summary>
        public void ReDrawMap()
        {
            m_BoreList = m_WorkFace == null ? new SortedList<int, WorkFaceBoreInfo>() : LoadLatestGroup(m_WorkFace);
            Invalidate();
        }

        public void ClearBoreSketchMap()
        {
            m_WorkFace = null;
            m_BoreList = new SortedList<int, WorkFaceBoreInfo>();
            Invalidate();
        }

        /// <summary>
        /// 掘进面最近一组钻孔的剖面图和平面图存为PNG文件
        /// </summary>
        public void SaveDugFaceMapToFile(WorkFaceBaseInfo WorkFace, IFeatureLayer DesignTunnelLayer, int SectionWidth, int SectionHeight,
            int PlanWidth, int PlanHeight, string SectionFile, string PlanFile)
        {
            SortedList<int, WorkFaceBoreInfo> pBores = LoadLatestGroup(WorkFace);
            SaveMap(pBores, SketchKind.DugSection, SectionWidth, SectionHeight, SectionFile);
            SaveMap(pBores, SketchKind.DugPlan, PlanWidth, PlanHeight, PlanFile);
        }

        /// <summary>
        /// 采煤面最近一组钻孔的平面图存为PNG文件
        /// </summary>
        public void SaveCoalFaceMapToFile(WorkFaceBaseInfo WorkFace, int Width, int Height, string File)
        {
            SaveMap(LoadLatestGroup(WorkFace), SketchKind.CoalPlan, Width, Height, File);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Nothing is drawn until a workface is set, even when ReDrawMap(list) has supplied
            // bores.
            if (m_WorkFace == null) return;
            // Every workface type other than CoalFace is drawn as a section.
            SketchKind pKind = m_WorkFace.WorkFaceType == EnumWorkFaceType.CoalFace ? SketchKind.CoalPlan : SketchKind.DugSection;
            DrawMap(e.Graphics, ClientRectangle, m_BoreList, pKind, Font);
        }

        private static SortedList<int, WorkFaceBoreInfo> LoadLatestGroup(WorkFaceBaseInfo WorkFace)
        {
            EnumBoreUseType pUseType;
            DateTime pLastDate;
            // Finds the group number and the latest work log, then loads that group's bores; the
            // use type and last date outputs are not used here.
            int GroupNum = WorkFaceBoreInfo.GetBoreGroupID(WorkFace, false, out pUseType);
            return WorkFaceBoreInfo.GetExistsBoreInfoList(WorkFace, WorkFace.GetLatestWorkLogID(), GroupNum, out pLastDate);
        }

        private static void SaveMap(SortedList<int, WorkFaceBoreInfo> Bores, SketchKind Kind, int Width, int Height, string File)
        {
            string Folder = Path.GetDirectoryName(File);
            if (!string.IsNullOrEmpty(Folder)) Directory.CreateDirectory(Folder);
            // Sizes below 1 are raised to 1 because a Bitmap needs positive dimensions.
            using (Bitmap pBmp = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1)))
            using (Font pFont = new Font(FontFamily.GenericSansSerif, 9f))
            {
                using (Graphics g = Graphics.FromImage(pBmp))
                    DrawMap(g, new Rectangle(0, 0, pBmp.Width, pBmp.Height), Bores, Kind, pFont);
                pBmp.Save(File, ImageFormat.Png);
            }
        }

        /// <summary>
        /// 每个钻孔一条线（起点x,起点y,终点x,终点y，单位米）。
        /// 剖面：起点(距中线,距底板)，终点为孔底在掘进头平面上的投影；平面：起点在掘进头(y=0)，y 沿巷道向前；
        /// 采煤面：x 为沿工作面距定位巷道的距离（第一孔距巷道，其后累加孔间距），y 为孔深的水平投影。
        /// 左向(Direction=0)的钻孔在中线左侧。
        /// </summary>
        private static List<double[]> BoreLines(SortedList<int, WorkFaceBoreInfo> Bores, SketchKind Kind)
        {
            List<double[]> pLines = new List<double[]>();
            double Pos = 0;
            foreach (WorkFaceBoreInfo b in Bores.Values)
            {
                // Angles are stored in degrees; the sign of the horizontal angle is dropped
                // because Side sets the left or right direction.
                double qj = b.BoreQJ * Math.PI / 180, jj = Math.Abs(b.BoreJJ) * Math.PI / 180;
                double Side = b.Direction == 0 ? -1 : 1;
                // Flat is the horizontal length of the bore: a depth of 10 at 30 degrees
                // inclination gives 10 times cos 30, about 8.66 m.
                double Flat = b.BoreDepth * Math.Cos(qj);
                double x0 = Side * Math.Abs(b.BoreWZ1);
                if (Kind == SketchKind.CoalPlan)
                {
                    // A bore with spacing above 0.00001 is placed that far beyond the previous
                    // position, which starts at 0. A bore without spacing is placed at its own
                    // BoreWZ4: WZ4 5 followed by spacings 2 and 2 gives 5, 7 and 9.
                    Pos = b.BoreSpace > 0.00001 ? Pos + b.BoreSpace : b.BoreWZ4;
                    pLines.Add(new double[] { Pos, 0, Pos, Flat });
                }
                else if (Kind == SketchKind.DugSection)
                    pLines.Add(new double[] { x0, b.BoreWZ3, x0 + Side * Flat * Math.Sin(jj), b.BoreWZ3 + b.BoreDepth * Math.Sin(qj) });
                else
                    pLines.Add(new double[] { x0, 0, x0 + Side * Flat * Math.Sin(jj), Flat * Math.Cos(jj) });
            }
            return pLines;
        }

        private static void DrawMap(Graphics g, Rectangle Area, SortedList<int, WorkFaceBoreInfo> Bores, SketchKind Kind, Font TextFont)
        {
            g.FillRectangle(Brushes.White, Area);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            List<double[]> pLines = BoreLines(Bores, Kind);
            // Bounds start at plus or minus 1 m, so the axes through 0 are always in view and an
            // empty list still has a non-zero span.
            double MinX = -1, MaxX = 1, MinY = -1, MaxY = 1;
            foreach (double[] l in pLines)
            {
                MinX = Math.Min(MinX, Math.Min(l[0], l[2])); MaxX = Math.Max(MaxX, Math.Max(l[0], l[2]));
                MinY = Math.Min(MinY, Math.Min(l[1], l[3])); MaxY = Math.Max(MaxY, Math.Max(l[1], l[3]));
            }
            const float Margin = 24f;
            // One scale for both axes keeps angles true, and a 24-pixel margin is left on each
            // side. A 300 by 200 area with spans of 10 by 4 m gives min(25.2, 38) = 25.2 pixels
            // per metre.
            double Scale = Math.Min((Area.Width - 2 * Margin) / (MaxX - MinX), (Area.Height - 2 * Margin) / (MaxY - MinY));
            // An area no larger than the margins gives a non-positive scale, and then only the
            // white background is drawn.
            if (Scale <= 0) return;
            Func<double, double, PointF> ToScreen = delegate (double x, double y)
            {
                // Screen y grows downward, so model y is measured up from the bottom edge.
                return new PointF((float)(Area.Left + Margin + (x - MinX) * Scale), (float)(Area.Bottom - Margin - (y - MinY) * Scale));
            };

            //基准线：横线为底板或工作面，竖线为中线或定位巷道
            string HLine = Kind == SketchKind.DugSection ? "底板" : "工作面";
            // For the coal plan, the label on the vertical axis follows the first bore's
            // CoalBoreDirection.
            string VLine = Kind != SketchKind.CoalPlan ? "中线" : (Bores.Count > 0 && Bores.Values[0].CoalBoreDirection == 1 ? "风巷" : "机巷");
            using (Pen pAxis = new Pen(Color.Gray))
            {
                pAxis.DashStyle = DashStyle.Dash;
                g.DrawLine(pAxis, ToScreen(MinX, 0), ToScreen(MaxX, 0));
                g.DrawLine(pAxis, ToScreen(0, MinY), ToScreen(0, MaxY));
            }
            g.DrawString(HLine, TextFont, Brushes.Gray, ToScreen(MinX, 0));
            g.DrawString(VLine, TextFont, Brushes.Gray, ToScreen(0, MaxY));

            // Index i matches Bores.Values because BoreLines adds one line per bore in the same
            // order.
            for (int i = 0; i < pLines.Count; i++)
            {
                PointF p0 = ToScreen(pLines[i][0], pLines[i][1]), p1 = ToScreen(pLines[i][2], pLines[i][3]);
                g.DrawLine(Pens.Red, p0, p1);
                g.FillEllipse(Brushes.Blue, p0.X - 3, p0.Y - 3, 6, 6);
                g.DrawString(Bores.Values[i].BoreName, TextFont, Brushes.Black, p1);
            }
        }
    }
}

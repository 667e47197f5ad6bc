/*
 * Builds a printable report of one stored prewarning result. Header rows give the face code and
 * the serial number. Next come the shared result rows and per-indicator rows from WFPResultView,
 * all loaded by PreMasterID, and then the advance log that was current at warning time. The
 * toolbar's print preview passes the filled list and the window title to SimpleReport.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using IXVOTEC.MSRP.CommonUI.SimpleReport;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 工作面预警结果报表：工作面、预警结果、各指标的值和预警时的推进日志，可打印
    /// </summary>
    public class frmCrystalReport : Form
    {
        private ListView lvwReport;
        private IFeatureLayer m_pTunnelLayer;

        /// <param name="pTunnelLayer">巷道图层</param>
        /// <param name="WorkLogID">预警时最新的推进日志</param>
        /// <param name="SerialNum">预警序号</param>
        public frmCrystalReport(WorkFaceBaseInfo CurWorkFaceInfo, IFeatureLayer pTunnelLayer, int PreMasterID, int WorkLogID, int SerialNum)
        {
            m_pTunnelLayer = pTunnelLayer;
            // Mine name, face name and a fixed suffix form the title, which the print preview also
            // uses as the report title.
            Text = ZipClassName.MineInfo.MineName + CurWorkFaceInfo.WorkFaceName + "工作面预警结果报表";
            ClientSize = new System.Drawing.Size(560, 480);
            lvwReport = WFPResultView.CreateListView();
            ToolStrip tools = new ToolStrip();
            // The delegate reads Text when it is clicked, so the preview uses the title set above.
            tools.Items.Add("打印预览", null, delegate { SimpleReport.PreviewReport(lvwReport, Text); });
            Controls.Add(lvwReport);
            Controls.Add(tools);

            lvwReport.Items.Add(new ListViewItem(new string[] { "工作面编码", CurWorkFaceInfo.WorkFaceCode }));
            lvwReport.Items.Add(new ListViewItem(new string[] { "预警序号", SerialNum.ToString() }));
            // Both result objects are built from the same PreMasterID and are never null here, so
            // the face row comes from the siren result.
            WFPResultView.AddResultRows(lvwReport, new WFSirenResultInfo(PreMasterID), new WFForecastResultInfo(PreMasterID));
            WFPResultView.AddDetailRows(lvwReport, PreMasterID, WFPClientDBUtil.GetAllGuiInfoList(false));
            if (WorkLogID < 0) return;
            // Coal faces get a mining date and two roadway lengths joined by a slash, for example
            // "3.2/2.8". Every other type is treated as a dug face with a single heading length.
            // Lengths use one decimal, so 12.345 becomes "12.3".
            if (CurWorkFaceInfo.WorkFaceType == EnumWorkFaceType.CoalFace)
            {
                CoalLogBaseInfo log = new CoalLogBaseInfo(WorkLogID);
                lvwReport.Items.Add(new ListViewItem(new string[] { "回采日期", log.CoalDate.ToString("yyyy-MM-dd") }));
                lvwReport.Items.Add(new ListViewItem(new string[] { "机巷/风巷本班推进(m)", log.MTunLength.ToString("0.0") + "/" + log.WTunLength.ToString("0.0") }));
                lvwReport.Items.Add(new ListViewItem(new string[] { "机巷/风巷累计推进(m)", log.TotalMLength.ToString("0.0") + "/" + log.TotalWLength.ToString("0.0") }));
            }
            else
            {
                DugLogBaseInfo log = new DugLogBaseInfo(WorkLogID);
                lvwReport.Items.Add(new ListViewItem(new string[] { "掘进日期", log.DugDate.ToString("yyyy-MM-dd") }));
                lvwReport.Items.Add(new ListViewItem(new string[] { "本班进尺(m)", log.DugLength.ToString("0.0") }));
                lvwReport.Items.Add(new ListViewItem(new string[] { "累计进尺(m)", log.TotalLength.ToString("0.0") }));
            }
        }
    }
}

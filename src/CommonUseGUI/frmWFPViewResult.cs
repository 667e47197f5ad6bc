/*
 * Shows one prewarning result as rows of item, content and grade in a three-column list. The file
 * also holds WFPResultView, the row builders it shares with the report form. frmWFPViewResult
 * takes the results already carried by a PrewarningEventArgs and adds the release time.
 * AddDetailRows queries the detail table by PreMasterID and loads each indicator's detail record.
 * Rows appear in the order the builders are called, so each caller decides the layout.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 一个工作面预警结果的明细：状态预警、趋势预警和各指标的值
    /// </summary>
    public class frmWFPViewResult : Form
    {
        private ListView lvwResult;

        public frmWFPViewResult(SortedList<int, WFPGuiBaseInfo> AllGuiInfoList, PrewarningEventArgs CurPrewarningInfo)
        {
            lvwResult = WFPResultView.CreateListView();
            Controls.Add(lvwResult);
            Text = "工作面预警结果明细";
            ClientSize = new System.Drawing.Size(560, 420);
            StartPosition = FormStartPosition.CenterParent;
            WFPResultView.AddResultRows(lvwResult, CurPrewarningInfo.SirenResultInfo, CurPrewarningInfo.ForecastResultInfo);
            // The release time row follows the result rows and comes before any per-indicator
            // rows.
            lvwResult.Items.Add(new ListViewItem(new string[] { "发布时间", CurPrewarningInfo.ReleaseTime.ToString("yyyy-MM-dd HH:mm:ss") }));
            // Per-indicator rows need the siren result's master ID, so they are skipped when only
            // a forecast result is present.
            if (CurPrewarningInfo.SirenResultInfo != null)
                WFPResultView.AddDetailRows(lvwResult, CurPrewarningInfo.SirenResultInfo.PreMasterID, AllGuiInfoList);
        }
    }

    /// <summary>
    /// 预警结果明细与报表共用的列表内容
    /// </summary>
    internal static class WFPResultView
    {
        internal static ListView CreateListView()
        {
            ListView lvw = new ListView();
            lvw.Dock = DockStyle.Fill;
            lvw.View = View.Details;
            lvw.FullRowSelect = true;
            lvw.GridLines = true;
            lvw.Columns.Add("项目", 160);
            lvw.Columns.Add("内容", 220);
            lvw.Columns.Add("预警等级", 100);
            return lvw;
        }

        internal static void AddResultRows(ListView lvw, WFSirenResultInfo Siren, WFForecastResultInfo Forecast)
        {
            // At least one of Siren and Forecast must be non-null, because the face row comes from
            // the siren result when present and otherwise from the forecast result.
            WorkFaceBaseInfo face = Siren != null ? Siren.CurWorkFaceInfo : Forecast.CurWorkFaceInfo;
            lvw.Items.Add(new ListViewItem(new string[] { "工作面", face.WorkFaceName }));
            if (Siren != null)
            {
                lvw.Items.Add(new ListViewItem(new string[] { "状态预警", WFPDataType.GetSirenGradeDescript(Siren.SynGrade) }));
                lvw.Items.Add(new ListViewItem(new string[] { "预警时间", Siren.SirenTime.ToString("yyyy-MM-dd HH:mm") }));
            }
            // The forecast row is added only when the forecast result also carries a face.
            if (Forecast != null && Forecast.CurWorkFaceInfo != null)
                lvw.Items.Add(new ListViewItem(new string[] { "趋势预警", WFPDataType.GetForecastGradeDescript(Forecast.SynGrade) }));
        }

        /// <summary>
        /// 各指标的预警值（预警结果明细表）
        /// </summary>
        internal static void AddDetailRows(ListView lvw, int PreMasterID, SortedList<int, WFPGuiBaseInfo> AllGuiInfoList)
        {
            // All detail IDs are collected and the connection is closed before any detail record
            // is loaded.
            List<int> detailIDs = new List<int>();
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT PreDetailID FROM " + ZipClassName.GetLayerFullName(EnumLayerName.MineWorkPreDetailResult)
                    + " WHERE PreMasterID=@PreMasterID ORDER BY GuiID", conn);
                cmd.Parameters.AddWithValue("@PreMasterID", PreMasterID);
                using (SqlDataReader reader = cmd.ExecuteReader())
                    while (reader.Read()) detailIDs.Add(reader.GetInt32(0));
            }
            foreach (int detailID in detailIDs)
            {
                WFPResultDetailInfo detail = new WFPResultDetailInfo(detailID);
                string name = "指标" + detail.GuiID;
                // Without a match in AllGuiInfoList the row is named from the ID alone, so GuiID 7
                // gives "指标7". With a match it shows the Chinese name followed by the unit in
                // parentheses.
                if (AllGuiInfoList != null && AllGuiInfoList.ContainsKey(detail.GuiID))
                    name = AllGuiInfoList[detail.GuiID].GuiChName + "(" + AllGuiInfoList[detail.GuiID].GuiUnit + ")";
                // Values use two decimals, so 1.236 becomes "1.24"; the third column shows the
                // siren grade text.
                lvw.Items.Add(new ListViewItem(new string[] { name, detail.GuiDestValue.ToString("0.00"),
                    WFPDataType.GetSirenGradeDescript(detail.SirenSynGrade) }));
            }
        }
    }
}

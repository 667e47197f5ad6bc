/*
 * Shows a mine's history of prewarning results. On load it fills an indicator cache, queries the
 * master result rows into the left grid, hides and renames their columns, selects the newest row
 * and loads its details. Clicking a result row fills three detail tabs on the right: the indicator
 * detail rows, the single work log behind the result, and the indicator input record. Work faces,
 * bores, indicators and qualitative value lists are cached in sorted lists keyed by ID, so each is
 * built from the database once. The shown code only adds to these caches and never clears them, so
 * they persist across refreshes. The report button depends on m_CurWorkFaceInfo, which only a row
 * click sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using IXVOTEC.MSRP.CommonUI;
using IXVOTEC.MSRP.CommonUI.SimpleReport;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 历史预警结果查看窗体
    /// </summary>
    public partial class frmHistoryWFPResult : Form
    {
        /// <summary>
        /// Takes the main map so the tunnel line layer can be found later when a report is opened.
        /// </summary>
        public frmHistoryWFPResult(IMap pMainMap)
        {
            // Must run first, because every grid and toolbar item used below is created here.
            InitializeComponent();

            // The map is only used for the lazy tunnel layer lookup in tsbViewReport_Click.
            m_pMainMap = pMainMap;
        }
        
        #region 变量定义
        /// <summary>
        /// 地图
        /// </summary>
        private IMap m_pMainMap = null;
        /// <summary>
        /// 巷道线图层
        /// </summary>
        private IFeatureLayer m_pTunnFeatLayer = null;
        /// <summary>
        /// 当前工作面信息
        /// </summary>
        private WorkFaceBaseInfo m_CurWorkFaceInfo = null;
        /// <summary>
        /// 指标信息集合（以ID为键，指标信息为值）
        /// </summary>
        private SortedList<int, WFPGuiBaseInfo> m_AllGuiInfoList = new SortedList<int, WFPGuiBaseInfo>();
        /// <summary>
        /// 定性指标值信息集合（以指标ID为键，排序列表为值（排序列表：键值，具体值））
        /// </summary>
        SortedList<int, SortedList<int, string>> m_AllQulGuiValueInfoList = new SortedList<int, SortedList<int, string>>();
        /// <summary>
        /// 工作面信息集合（以工作面编码为键）
        /// </summary>
        private SortedList<string, WorkFaceBaseInfo> m_AllWorkFaceInfoList = new SortedList<string, WorkFaceBaseInfo>();
        /// <summary>
        /// 钻孔信息集合（以ID为键）
        /// </summary>
        private SortedList<int, WorkFaceBoreInfo> m_AllFaceBoreInfoList = new SortedList<int, WorkFaceBoreInfo>();
        #endregion

        #region 工具栏
        /// <summary>
        /// 查询
        /// </summary>
        private void tsbQuery_Click(object sender, EventArgs e)
        {
            // The filter dialog works on whatever rows the result grid holds now. Any exception is
            // logged rather than shown, and the form stays open.
            try
            {
                frmFilterRow.FilterRow(this, dgvResultInfo);
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 字段
        /// </summary>
        private void tsbField_Click(object sender, EventArgs e)
        {
            try
            {
                // Column visibility is changed on the result grid only. A later refresh re-runs
                // InitMasterResultDataGridView, which hides the fixed set of ID columns again.
                frmGrdColSelect.GridColSelect(dgvResultInfo, this);
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            // Loading replaces the grid's DataSource, so the grid regenerates its columns and
            // loses their headers and visibility. The formatting pass must therefore follow the
            // load; in the reverse order it would format columns that are then thrown away. The
            // detail tabs are not reloaded here.
            LoadMasterResultDataGridView();
            InitMasterResultDataGridView();
        }

        /// <summary>
        /// 生成报表
        /// </summary>
        private void tsbViewReport_Click(object sender, EventArgs e)
        {
            try
            {
                // Used by both the toolbar button and the context menu item, so it silently does
                // nothing when no row is selected.
                if (dgvResultInfo.SelectedRows.Count == 0)
                    return;

                // Only dgvResultInfo_Click sets this field. Before the first click, or before the
                // load has selected row 0, no report can be opened.
                if (m_CurWorkFaceInfo == null)
                    return;

                // The tunnel layer is looked up by its full layer name on first use and kept in
                // the field; while the field stays null, the lookup is tried again on each call.
                if (m_pTunnFeatLayer == null)
                {
                    string strTunnLayerName = ZipClassName.GetLayerFullName(EnumLayerName.Tunnel, EnumGeometryType.LINE);
                    m_pTunnFeatLayer = MapLayerAOUtil.FindFeatureLayerByNameFromMap(m_pMainMap, strTunnLayerName);
                }

                DataGridViewRow dgvRow = dgvResultInfo.SelectedRows[0];

                // These cell names are the aliases from the master query in
                // LoadMasterResultDataGridView. They still resolve when the columns are hidden,
                // because hiding does not remove them.
                int nWorkLogID = Convert.ToInt32(dgvRow.Cells["WorkLogID"].Value);
                int nSerialNum = Convert.ToInt32(dgvRow.Cells["SerialNum"].Value);
                int nMasterResultID = Convert.ToInt32(dgvRow.Cells["PreMasterID"].Value);
                // The report form gets the serial number, work log and master result IDs of the
                // selected row. It is shown non-modally, so several reports can be open at once.
                frmCrystalReport frmReport = new frmCrystalReport(m_CurWorkFaceInfo, m_pTunnFeatLayer, nMasterResultID, nWorkLogID, nSerialNum);
                frmReport.WindowState = FormWindowState.Maximized;
                frmReport.Show();
            }
            catch (System.Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 打印预览结果表
        /// </summary>
        private void tsbPreviewResult_Click(object sender, EventArgs e)
        {
            try
            {
                // Previews the result grid with the form caption as its title, so only the rows
                // and columns currently shown are printed.
                SimpleReport.PreviewReport(dgvResultInfo, this.Text);
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 打印预览明细表
        /// </summary>
        private void tsbPreviewDetails_Click(object sender, EventArgs e)
        {
            try
            {
                // Previews only the indicator detail grid, titled with its tab's caption; the work
                // log and input tabs have no preview.
                SimpleReport.PreviewReport(dgvGuiDetails, tpgGuiInfo.Text);
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 导出当前结果表至Excel
        /// </summary>
        private void tsbExportResult_Click(object sender, EventArgs e)
        {
            try
            {
                // Exports the result grid under the form caption, mirroring the preview handler
                // above.
                SimpleReport.ExportReport(dgvResultInfo, this.Text);
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 导出当前明细表至Excel
        /// </summary>
        private void tsbExportDetails_Click(object sender, EventArgs e)
        {
            try
            {
                // Exports only the indicator detail grid, titled with its tab caption.
                SimpleReport.ExportReport(dgvGuiDetails, tpgGuiInfo.Text);
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void tsbExit_Click(object sender, EventArgs e)
        {
            // Closing disposes the form through the designer's Dispose; the cached lists go with
            // it.
            this.Close();
        }
        #endregion

        #region 列表事件
        /// <summary>
        /// 预警结果信息表行点击
        /// </summary>
        private void dgvResultInfo_Click(object sender, EventArgs e)
        {
            // MultiSelect is off and FullRowSelect is on, so at most one row is selected and
            // SelectedRows[0] is the whole clicked row.
            if (dgvResultInfo.SelectedRows.Count == 0)
                return;

            DataGridViewRow dgvRow = dgvResultInfo.SelectedRows[0];
            // FaceID is read before the try block, so a failure here is not caught by the logging
            // handler below.
            string strFaceID = dgvRow.Cells["FaceID"].Value.ToString();
            
            try
            {
                // Each face code builds its WorkFaceBaseInfo once and then reuses it. The same
                // object becomes m_CurWorkFaceInfo, which the report button and
                // LoadWorkLogDetailsDataGridView rely on.
                if (!m_AllWorkFaceInfoList.ContainsKey(strFaceID))
                {
                    m_CurWorkFaceInfo = new WorkFaceBaseInfo(strFaceID);
                    m_AllWorkFaceInfoList.Add(strFaceID, m_CurWorkFaceInfo);
                }
                else
                {
                    m_CurWorkFaceInfo = m_AllWorkFaceInfoList[strFaceID];
                }

                // RefGeneralRID is -1 when the result has no input record, because the master
                // query maps a NULL GeneralRID to -1 with ISNULL.
                int nPreMasterID = Convert.ToInt32(dgvRow.Cells["PreMasterID"].Value);
                int nWorkLogID = Convert.ToInt32(dgvRow.Cells["WorkLogID"].Value);
                int nGeneralRID = Convert.ToInt32(dgvRow.Cells["RefGeneralRID"].Value);
                // The indicator details load first. The work log load must follow the cache step
                // above, because it returns without doing anything when the face code is not in
                // m_AllWorkFaceInfoList.
                LoadGuiDetailsDataGridView(nPreMasterID);
                LoadWorkLogDetailsDataGridView(strFaceID, nWorkLogID);

                // With no input record the input grid is cleared, so it never shows rows left over
                // from the previously clicked result.
                if (nGeneralRID != -1)
                    LoadGuiInputInfoToDataGridView(nGeneralRID);
                else
                    dgvGuiInputInfo.DataSource = null;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 预警结果报表菜单项激活时
        /// </summary>
        private void ctxMenuResult_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The context item and the toolbar button are switched together, and only while the
            // context menu is opening. An empty grid disables both; the toolbar button otherwise
            // keeps its last state.
            if (dgvResultInfo.Rows.Count == 0)
            {
                ctmViewReport.Enabled = false;
                tsbViewReport.Enabled = false;
            }
            else
            {
                ctmViewReport.Enabled = true;
                tsbViewReport.Enabled = true;
            }
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 加载预警结果主表
        /// </summary>
        private void LoadMasterResultDataGridView()
        {
            try
            {
                // Fill opens a closed connection itself and closes it again afterwards, so no Open
                // call is needed here. The using block disposes the connection even when Fill
                // throws.
                using (SqlConnection sdeConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string strMasterTable = ZipClassName.GetLayerFullName(EnumLayerName.MineWorkPreMasterResult);
                    string strFaceTable = ZipClassName.GetLayerFullName(EnumLayerName.MineWorkFace);
                    // Self-joins the master result table. A holds the prediction rows (Q0) and
                    // gives face, step and state grade; B is the matching preliminary row (Q1)
                    // with the same SerialNum and gives the trend grade and description. B is a
                    // LEFT join, so when no Q1 row exists PreDescript and RcdTime are NULL and the
                    // NULL grade falls to ELSE, giving the green alarm text. The inner join to the
                    // face table keeps only faces of the current MineCode. The enum values are
                    // concatenated into the SQL as integers. Newest PreDate comes first, which
                    // makes row 0 the latest result.
                    string strSQL = "SELECT A.SerialNum,A.PreMasterID,A.FaceID,C.FaceName,ISNULL(A.GeneralRID,-1) AS RefGeneralRID," +
                        "CASE(C.FaceType) WHEN " + (int)EnumWorkFaceType.CoalRoadway + " THEN '煤巷掘进' WHEN " + (int)EnumWorkFaceType.RockRoadway + " THEN '石门掘进' WHEN " + (int)EnumWorkFaceType.Longwall + " THEN '采煤工作面' ELSE '' END AS WorkFaceType," +
                        "A.WorkLogID,A.PreDate, CASE(A.PreStepType) WHEN " + (int)EnumWFPStepType.Forecast + " THEN '预测' ELSE '效检' END AS PreStepType," +
                        "CASE(A.PreSynGrade) WHEN " + (int)EnumSirenGrade.Safe + " THEN '安全' WHEN " + (int)EnumSirenGrade.Upset + " THEN '威胁' WHEN " + (int)EnumSirenGrade.Critical + " THEN '危险' WHEN " + (int)EnumSirenGrade.Crisis + " THEN '危机' WHEN " + (int)EnumSirenGrade.Disaster + " THEN '灾变' ELSE '安全' END AS SirenGrade," +
                        "CASE(B.PreSynGrade) WHEN " + (int)EnumGradeColor.Red + " THEN '红色警报' WHEN " + (int)EnumGradeColor.Orange + " THEN '橙色警报' ELSE '绿色警报' END AS ForecastGrade," +
                        "ISNULL(A.PreBurstType,-1) AS PrewarningBurstType,B.PreDescript,B.RcdTime " + 
                        "FROM " + strMasterTable + " AS A LEFT OUTER JOIN " + strMasterTable + " AS B ON A.SerialNum=B.SerialNum" +
                        " AND B.PreUseType=" + (int)EnumPrewarnUseType.Q1PreliminaryResult +
                        " INNER JOIN " + strFaceTable + " AS C ON A.FaceID=C.FaceID" +
                        " WHERE A.PreUseType=" + (int)EnumPrewarnUseType.Q0PredictResult + 
                        " AND C.MineCode=@MineCode ORDER BY A.PreDate DESC";
                    SqlDataAdapter sda = new SqlDataAdapter(strSQL, sdeConn);
                    // MineCode is the only value sent as a parameter; a null MineCode is bound as
                    // an empty string instead.
                    sda.SelectCommand.Parameters.AddWithValue("@MineCode", ZipClassName.MineCode ?? string.Empty);
                    DataSet dataSet = new DataSet();
                    sda.Fill(dataSet);
                    // Replacing the DataSource regenerates the columns, which is why every caller
                    // runs InitMasterResultDataGridView next.
                    dgvResultInfo.DataSource = dataSet.Tables[0];

                    sdeConn.Close();
                }
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 初始化预警结果主表
        /// </summary>
        private void InitMasterResultDataGridView()
        {
            // No columns means no DataSource was ever bound, for example when the first load
            // failed and was logged. Without this check every column lookup below would fail.
            if (dgvResultInfo.Columns.Count == 0)
                return;

            // This suspends the form's layout, not the grid's, while headers and widths change.
            this.SuspendLayout();

            // Each column name below must equal an alias in the master query. ID columns stay in
            // the grid, hidden, because the click and report handlers read them by name.
            dgvResultInfo.Columns["SerialNum"].Visible = false;
            dgvResultInfo.Columns["SerialNum"].HeaderText = "流水号";

            dgvResultInfo.Columns["PreMasterID"].Visible = false;
            dgvResultInfo.Columns["PreMasterID"].HeaderText = "结果编号";

            dgvResultInfo.Columns["FaceID"].Visible = false;
            dgvResultInfo.Columns["FaceID"].HeaderText = "工作面编码";

            dgvResultInfo.Columns["FaceName"].HeaderText = "工作面名称";
            dgvResultInfo.Columns["FaceName"].Width = 130;

            dgvResultInfo.Columns["RefGeneralRID"].Visible = false;
            dgvResultInfo.Columns["RefGeneralRID"].HeaderText = "预测指标录入记录号";

            dgvResultInfo.Columns["WorkFaceType"].HeaderText = "工作面类型";
            dgvResultInfo.Columns["WorkFaceType"].Visible = false;

            dgvResultInfo.Columns["WorkLogID"].Visible = false;
            dgvResultInfo.Columns["WorkLogID"].HeaderText = "作业日志编号";

            dgvResultInfo.Columns["PreDate"].HeaderText = "预警时间";
            dgvResultInfo.Columns["PreDate"].Width = 120;
            dgvResultInfo.Columns["PreDate"].DefaultCellStyle.Format = "yyyy-MM-dd HH:mm:ss";

            dgvResultInfo.Columns["PreStepType"].HeaderText = "预警阶段";
            dgvResultInfo.Columns["PreStepType"].Width = 80;

            dgvResultInfo.Columns["SirenGrade"].HeaderText = "状态预警级别";
            dgvResultInfo.Columns["ForecastGrade"].HeaderText = "趋势预警级别";
            
            dgvResultInfo.Columns["PrewarningBurstType"].Visible = false;
            dgvResultInfo.Columns["PrewarningBurstType"].HeaderText = "预警触发类型";

            dgvResultInfo.Columns["PreDescript"].Visible = false;
            dgvResultInfo.Columns["PreDescript"].HeaderText = "预警说明";

            dgvResultInfo.Columns["RcdTime"].Visible = false;
            dgvResultInfo.Columns["RcdTime"].HeaderText = "记录时间";
            dgvResultInfo.Columns["RcdTime"].Width = 140;

            // One centred header style object is shared by every column of this grid.
            DataGridViewCellStyle DGVStyle = new DataGridViewCellStyle();
            DGVStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            foreach (DataGridViewColumn dgvCol in dgvResultInfo.Columns)
                dgvCol.HeaderCell.Style = DGVStyle;

            this.ResumeLayout();
        }

        /// <summary>
        /// 加载详细信息表
        /// </summary>
        /// <param name="MasterResultID">预警主结果编号</param>
        private void LoadGuiDetailsDataGridView(int MasterResultID)
        {
            try
            {
                // Rows are later added from positional object arrays, so the order of these
                // columns must match the order in which values are appended below. The columns
                // named IsDanger, Description and BoreID receive the grade text, the detail type
                // text and the bore name.
                DataTable dtResult = new DataTable();
                dtResult.Columns.Add("GuiName", typeof(string));
                dtResult.Columns.Add("GuiUnit", typeof(string));
                dtResult.Columns.Add("GuiValue", typeof(string));
                dtResult.Columns.Add("IsDanger", typeof(string));
                dtResult.Columns.Add("Description", typeof(string));
                dtResult.Columns.Add("BoreID", typeof(string));
                dtResult.Columns.Add("BoreDepth", typeof(double));

                string strResultDetailTable = ZipClassName.GetLayerFullName(EnumLayerName.MineWorkPreDetailResult);
                using (SqlConnection sdeConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    // Ordering by GuiID keeps the rows of one indicator together in the grid.
                    string strSQL = "SELECT PreDetailID FROM " + strResultDetailTable + " WHERE PreMasterID=@PreMasterID" +
                        " ORDER BY GuiID";
                    SqlCommand cmd = new SqlCommand(strSQL, sdeConn);
                    cmd.Parameters.AddWithValue("@PreMasterID", MasterResultID);
                    sdeConn.Open();

                    // The reader runs on the connection opened above. Each detail object is built
                    // from its ID while the reader is still open.
                    SqlDataReader sqlReader = cmd.ExecuteReader();
                    while (sqlReader.Read())
                    {
                        int nPreResultDetailID = sqlReader.GetInt32(0);
                        // Only the detail ID comes from this query; the indicator ID, values,
                        // grade, bore and depth are read from the object built here.
                        WFPResultDetailInfo resultDetailInfo = new WFPResultDetailInfo(nPreResultDetailID);

                        //因为用户可能设置过不显示所有指标信息，所以先判断当前指标是否在列表中
                        if (m_AllGuiInfoList.ContainsKey(resultDetailInfo.GuiID))
                        {
                            // The display name joins the Chinese and English names with nothing
                            // between them.
                            WFPGuiBaseInfo guiInfo = m_AllGuiInfoList[resultDetailInfo.GuiID];
                            List<object> ListCellValue = new List<object>();
                            ListCellValue.Add(guiInfo.GuiChName + guiInfo.GuiEnName);
                            ListCellValue.Add(guiInfo.GuiUnit);

                            //若是定性指标
                            if (guiInfo.GuiPropertyType == EnumGuiPropertyType.Qualitative)
                            {
                                // LoadAllGuiInfoToList created a QulGuiInfo for each qualitative
                                // indicator, which is what makes this cast valid.
                                QulGuiInfo qulGuiInfo = (QulGuiInfo)guiInfo;

                                SortedList<int, string> slistQulGuiValues = null;
                                // Each qualitative indicator's value list is loaded once through
                                // WFPClientDBUtil and then served from the cache.
                                if (!m_AllQulGuiValueInfoList.ContainsKey(qulGuiInfo.GuiID))
                                {
                                    slistQulGuiValues = WFPClientDBUtil.LoadOneGuiValueListToList(qulGuiInfo);
                                    m_AllQulGuiValueInfoList.Add(qulGuiInfo.GuiID, slistQulGuiValues);
                                }
                                else
                                {
                                    slistQulGuiValues = m_AllQulGuiValueInfoList[qulGuiInfo.GuiID];
                                }


                                //非中值
                                if (guiInfo.GuiEffectType != EnumGuiEffectType.Median)
                                {
                                    // The stored destination value is used as a key into the value
                                    // list. Convert.ToInt32 rounds to the nearest integer and
                                    // sends halves to the even one: 2.4 gives key 2, 2.5 gives key
                                    // 2, 3.5 gives key 4. A key that is not in the list shows the
                                    // raw number instead.
                                    int nIndex = Convert.ToInt32(resultDetailInfo.GuiDestValue);
                                    if (slistQulGuiValues.ContainsKey(nIndex))
                                        ListCellValue.Add(slistQulGuiValues[nIndex]);
                                    else
                                        ListCellValue.Add(resultDetailInfo.GuiDestValue);
                                }
                                else //中值
                                {
                                    string strValue = string.Empty;
                                    // A source value within 0.00001 of Int16.MaxValue (32767) or
                                    // Int32.MaxValue (2147483647) is shown as the invalid-value
                                    // text. Any other value is shown with two decimals, so 3.456
                                    // becomes "3.46".
                                    if (Math.Abs(resultDetailInfo.GuiSrcValue - 32767.0) < 0.00001 || Math.Abs(resultDetailInfo.GuiSrcValue - 2147483647.0) < 0.00001)
                                        strValue = "指标值无效";
                                    else
                                        strValue = resultDetailInfo.GuiSrcValue.ToString("0.00");

                                    ListCellValue.Add(strValue);
                                }
                            }
                            else//定量指标
                            {
                                 //正向
                                if (guiInfo.GuiEffectType == EnumGuiEffectType.Positive)
                                {
                                    string strValue = string.Empty;
                                    if (Math.Abs(resultDetailInfo.GuiSrcValue - 32767.0) < 0.00001 || Math.Abs(resultDetailInfo.GuiSrcValue - 2147483647.0) < 0.00001)
                                        strValue = "指标值无效";
                                    else
                                        strValue = resultDetailInfo.GuiDestValue.ToString("0.00");

                                    ListCellValue.Add(strValue);
                                }
                                else
                                {
                                     // All other quantitative indicators add the destination value
                                     // unformatted and without the invalid-value check.
                                     ListCellValue.Add(resultDetailInfo.GuiDestValue);
                                }
                            }

                            // The state grade text goes into the IsDanger column, the fourth
                            // position.
                            string strSirenGrade = WFPDataType.GetSirenGradeDescript(resultDetailInfo.SirenSynGrade);
                            ListCellValue.Add(strSirenGrade);

                            // Face, bore and depth are the detail types checked for; every other
                            // type falls to the depth text.
                            if (resultDetailInfo.DetailType == EnumGuiDimensionType.FaceGui)
                                ListCellValue.Add("工作面情况");
                            else if (resultDetailInfo.DetailType == EnumGuiDimensionType.BoreGui)
                                ListCellValue.Add("钻孔情况");
                            else
                                ListCellValue.Add("孔深情况");
                            
                            // BoreID -1 marks a detail that belongs to no bore. Other IDs build a
                            // WorkFaceBoreInfo once and reuse it from the cache.
                            if (resultDetailInfo.BoreID == -1)
                                ListCellValue.Add("无");
                            else
                            {
                                WorkFaceBoreInfo curBoreInfo = null;
                                if (!m_AllFaceBoreInfoList.ContainsKey(resultDetailInfo.BoreID))
                                {
                                    curBoreInfo = new WorkFaceBoreInfo(resultDetailInfo.BoreID);
                                    m_AllFaceBoreInfoList.Add(resultDetailInfo.BoreID, curBoreInfo);
                                }
                                else
                                {
                                    curBoreInfo = m_AllFaceBoreInfoList[resultDetailInfo.BoreID];
                                }

                                ListCellValue.Add(curBoreInfo.BoreName);
                            }

                            // Depth is the last value, matching the BoreDepth column, which is
                            // typed double.
                            ListCellValue.Add(resultDetailInfo.Depth);

                            dtResult.Rows.Add(ListCellValue.ToArray());
                        }
                    }

                    sdeConn.Close();
                }

                // The grid columns are generated from dtResult, so headers are set again after
                // every bind.
                dgvGuiDetails.DataSource = dtResult;

                // As in InitMasterResultDataGridView, the form layout is suspended while the
                // columns are changed.
                this.SuspendLayout();

                dgvGuiDetails.Columns["GuiName"].Width = 120;
                dgvGuiDetails.Columns["GuiName"].HeaderText = "指标名称";

                dgvGuiDetails.Columns["GuiUnit"].Width = 80;
                dgvGuiDetails.Columns["GuiUnit"].HeaderText = "指标单位";

                dgvGuiDetails.Columns["GuiValue"].Width = 70;
                dgvGuiDetails.Columns["GuiValue"].HeaderText = "指标值";

                dgvGuiDetails.Columns["IsDanger"].Width = 80;
                dgvGuiDetails.Columns["IsDanger"].HeaderText = "指标等级";

                dgvGuiDetails.Columns["Description"].Width = 80;
                dgvGuiDetails.Columns["Description"].HeaderText = "说明";

                dgvGuiDetails.Columns["BoreID"].Width = 60;
                dgvGuiDetails.Columns["BoreID"].HeaderText = "孔号";

                dgvGuiDetails.Columns["BoreDepth"].Width = 80;
                dgvGuiDetails.Columns["BoreDepth"].HeaderText = "孔深(米)";

                DataGridViewCellStyle DGVStyle = new DataGridViewCellStyle();
                DGVStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                foreach (DataGridViewColumn dgvCol in dgvGuiDetails.Columns)
                    dgvCol.HeaderCell.Style = DGVStyle;

                this.ResumeLayout();
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 加载作业日志
        /// </summary>
        /// <param name="WorkFaceCode">工作面代码</param>
        /// <param name="WorkLogID">作业日志编号</param>
        private void LoadWorkLogDetailsDataGridView(string WorkFaceCode, int WorkLogID)
        {
            try
            {
                // dgvResultInfo_Click adds the face to the cache before calling this, so this
                // check only fails when the method is called from elsewhere.
                if (!m_AllWorkFaceInfoList.ContainsKey(WorkFaceCode))
                    return;

                WorkFaceBaseInfo curWorkFace = m_AllWorkFaceInfoList[WorkFaceCode];
                DataTable dtLog = new DataTable();
                List<object> ListCellValue = null;
                // Coal and rock roadway faces show a dug log row. Any other face type, the
                // longwall included, is read as a coal log with different columns.
                if ((curWorkFace.WorkFaceType == EnumWorkFaceType.CoalRoadway) || (curWorkFace.WorkFaceType == EnumWorkFaceType.RockRoadway))
                {
                    WFPDugLogInfo dugLog = new WFPDugLogInfo(WorkLogID);
                    dtLog.Columns.Add("DugLogID", typeof(int));
                    dtLog.Columns.Add("DugTaskType", typeof(string));
                    dtLog.Columns.Add("DugLength", typeof(double));
                    dtLog.Columns.Add("TotalLength", typeof(double));
                    dtLog.Columns.Add("DugDate", typeof(DateTime));

                    ListCellValue = new List<object>();
                    ListCellValue.Add(dugLog.DugLogID);
                    // Rows.Add fills columns by position, so the task type text must be appended
                    // between the log ID and the lengths.
                    if (dugLog.DugTaskType == EnumDugTaskType.Dig)
                        ListCellValue.Add("落煤");
                    else if (dugLog.DugTaskType == EnumDugTaskType.AnchorWork)
                        ListCellValue.Add("打钻");
                    else if (dugLog.DugTaskType == EnumDugTaskType.Blast)
                        ListCellValue.Add("放炮");
                    else if (dugLog.DugTaskType == EnumDugTaskType.Dig)
                        ListCellValue.Add("掘进");
                    else if (dugLog.DugTaskType == EnumDugTaskType.Empty)
                        ListCellValue.Add("未知");

                    ListCellValue.Add(dugLog.DugLength);
                    ListCellValue.Add(dugLog.TotalLength);
                    ListCellValue.Add(dugLog.DugDate);

                    dtLog.Rows.Add(ListCellValue.ToArray());

                    // The table always holds exactly one row, the log named by WorkLogID. Binding
                    // it regenerates the columns, so their headers and widths are set again each
                    // time.
                    dgvWorkLogInfo.DataSource = dtLog;
                    dgvWorkLogInfo.Columns["DugLogID"].HeaderText = "日志编号";
                    dgvWorkLogInfo.Columns["DugLogID"].Width = 80;

                    dgvWorkLogInfo.Columns["DugTaskType"].HeaderText = "主要作业工序";
                    dgvWorkLogInfo.Columns["DugTaskType"].Width = 100;

                    dgvWorkLogInfo.Columns["DugLength"].HeaderText = "当班进尺";
                    dgvWorkLogInfo.Columns["DugLength"].Width = 80;

                    dgvWorkLogInfo.Columns["TotalLength"].HeaderText = "总进尺";
                    dgvWorkLogInfo.Columns["TotalLength"].Width = 100;

                    dgvWorkLogInfo.Columns["DugDate"].HeaderText = "掘进日期";
                    dgvWorkLogInfo.Columns["DugDate"].Width = 120;
                }
                else
                {
                    // The coal log adds effective and ineffective lengths for both lanes plus the
                    // totals, in the same order as its eight columns.
                    WFPCoalLogInfo coalLog = new WFPCoalLogInfo(WorkLogID);
                    dtLog.Columns.Add("CoalLogID", typeof(int));
                    dtLog.Columns.Add("MTunLength", typeof(double));
                    dtLog.Columns.Add("MTunLengthNo", typeof(double));
                    dtLog.Columns.Add("WTunLength", typeof(double));
                    dtLog.Columns.Add("WTunLengthNo", typeof(double));
                    dtLog.Columns.Add("TotalMLength", typeof(double));
                    dtLog.Columns.Add("TotalWLength", typeof(double));
                    dtLog.Columns.Add("CoalDate", typeof(DateTime));

                    ListCellValue = new List<object>();
                    ListCellValue.Add(coalLog.CoalLogID);
                    ListCellValue.Add(coalLog.MTunLength);
                    ListCellValue.Add(coalLog.MTunLengthNo);
                    ListCellValue.Add(coalLog.WTunLength);
                    ListCellValue.Add(coalLog.WTunLengthNo);
                    ListCellValue.Add(coalLog.TotalMLength);
                    ListCellValue.Add(coalLog.TotalWLength);
                    ListCellValue.Add(coalLog.CoalDate);

                    dtLog.Rows.Add(ListCellValue.ToArray());

                    dgvWorkLogInfo.DataSource = dtLog;
                    dgvWorkLogInfo.Columns["CoalLogID"].HeaderText = "日志编号";
                    dgvWorkLogInfo.Columns["CoalLogID"].Width = 80;

                    dgvWorkLogInfo.Columns["MTunLength"].HeaderText = "机巷有效进尺";
                    dgvWorkLogInfo.Columns["MTunLength"].Width = 100;

                    dgvWorkLogInfo.Columns["MTunLengthNo"].HeaderText = "机巷无效进尺";
                    dgvWorkLogInfo.Columns["MTunLengthNo"].Width = 100;

                    dgvWorkLogInfo.Columns["WTunLength"].HeaderText = "风巷有效进尺";
                    dgvWorkLogInfo.Columns["WTunLength"].Width = 100;

                    dgvWorkLogInfo.Columns["WTunLengthNo"].HeaderText = "风巷无效进尺";
                    dgvWorkLogInfo.Columns["WTunLengthNo"].Width = 100;

                    dgvWorkLogInfo.Columns["TotalMLength"].HeaderText = "机巷总进尺";
                    dgvWorkLogInfo.Columns["TotalMLength"].Width = 100;

                    dgvWorkLogInfo.Columns["TotalWLength"].HeaderText = "风巷总进尺";
                    dgvWorkLogInfo.Columns["TotalWLength"].Width = 100;

                    dgvWorkLogInfo.Columns["CoalDate"].HeaderText = "采煤日期";
                    dgvWorkLogInfo.Columns["CoalDate"].Width = 120;
                }
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 加载指标录入表
        /// </summary>
        private void LoadGuiInputInfoToDataGridView(int nGeneralRID)
        {
            // The caller already skips -1; this guard keeps the method from querying a missing
            // record when called any other way.
            if (nGeneralRID == -1)
                return;

            try
            {
                string strGuiInputTab = ZipClassName.GetLayerFullName(EnumLayerName.MineWorkPreWFPGaugerRcd);
                using (SqlConnection sdeConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    // Fetches the single input record by RID. A BoreUseType of ForeCast is shown
                    // as prediction and any other value as effect check.
                    string strSQL = "SELECT RID,CycNumber,GaugerName,GaugerDate,CASE(BoreUseType) WHEN " + (int)EnumBoreUseType.ForeCast +
                        " THEN '预测' ELSE '效检' END AS UseBoreType,BoreCount,GroupID,RcdTime FROM " + strGuiInputTab +
                        " WHERE RID=@RID";

                    // The connection is opened explicitly here, so Fill leaves it open, and the
                    // Close call or the using block closes it.
                    sdeConn.Open();

                    SqlDataAdapter sda = new SqlDataAdapter(strSQL, sdeConn);
                    sda.SelectCommand.Parameters.AddWithValue("@RID", nGeneralRID);
                    DataSet dataSet = new DataSet();
                    sda.Fill(dataSet);
                    dgvGuiInputInfo.DataSource = dataSet.Tables[0];

                    sdeConn.Close();
                }

                // When the table comes back with no columns, the header setup is skipped and the
                // grid stays bound as it is.
                if (dgvGuiInputInfo.Columns.Count > 0)
                {
                    dgvGuiInputInfo.SuspendLayout();
                    dgvGuiInputInfo.Columns["RID"].HeaderText = "记录号";
                    dgvGuiInputInfo.Columns["RID"].Width = 80;
                    dgvGuiInputInfo.Columns["RID"].Visible = false;
                    
                    dgvGuiInputInfo.Columns["CycNumber"].HeaderText = "循环编号";
                    dgvGuiInputInfo.Columns["CycNumber"].Width = 80;

                    dgvGuiInputInfo.Columns["GaugerName"].HeaderText = "指标采集人";
                    dgvGuiInputInfo.Columns["GaugerName"].Width = 100;

                    dgvGuiInputInfo.Columns["GaugerDate"].HeaderText = "指标采集时间";
                    dgvGuiInputInfo.Columns["GaugerDate"].DefaultCellStyle.Format = "yyyy-MM-dd";
                    dgvGuiInputInfo.Columns["GaugerDate"].Width = 140;

                    dgvGuiInputInfo.Columns["UseBoreType"].HeaderText = "钻孔类型";
                    dgvGuiInputInfo.Columns["UseBoreType"].Width = 80;

                    dgvGuiInputInfo.Columns["BoreCount"].HeaderText = "钻孔个数";
                    dgvGuiInputInfo.Columns["BoreCount"].Width = 80;
                
                    dgvGuiInputInfo.Columns["GroupID"].HeaderText = "钻孔组号";
                    dgvGuiInputInfo.Columns["GroupID"].Width = 100;

                    dgvGuiInputInfo.Columns["RcdTime"].HeaderText = "录入时间";
                    dgvGuiInputInfo.Columns["RcdTime"].Width = 140;

                    dgvGuiInputInfo.ResumeLayout();
                }
            }
            catch
            {
                // Failures here are not logged, unlike the other loaders. The grid's layout is
                // resumed and the exception is swallowed.
                dgvGuiInputInfo.ResumeLayout();
            }
        }

        /// <summary>
        /// 加载所有预测指标
        /// </summary>
        private void LoadAllGuiInfoToList()
        {
            try
            {
                string strGuiTabName = ZipClassName.GetLayerFullName(EnumLayerName.MineWFPBaseGuiManageTable);
                using (SqlConnection sdeConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    // Only the ID and the property type are read; each info object is built from
                    // its ID.
                    string strSQL = "SELECT GuiID,PropertyType FROM " + strGuiTabName + " ORDER BY GuiID";
                    SqlCommand cmd = new SqlCommand(strSQL, sdeConn);
                    sdeConn.Open();

                    SqlDataReader sqlReader = cmd.ExecuteReader();
                    while (sqlReader.Read())
                    {
                        int nGuiID = sqlReader.GetInt32(0);
                        EnumGuiPropertyType GuiType = (EnumGuiPropertyType)sqlReader.GetInt32(1);

                        WFPGuiBaseInfo guiInfo = null;
                        // The property type picks the concrete class: qualitative becomes
                        // QulGuiInfo and anything else QunGuiInfo. LoadGuiDetailsDataGridView
                        // depends on this choice when it casts.
                        if (GuiType == EnumGuiPropertyType.Qualitative)
                            guiInfo = new QulGuiInfo(nGuiID);
                        else
                            guiInfo = new QunGuiInfo(nGuiID);

                        // SortedList.Add throws on a repeated GuiID. That exception is caught and
                        // logged, and indicators after the duplicate are not loaded.
                        m_AllGuiInfoList.Add(nGuiID, guiInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }
        #endregion

        #region 窗体事件
        /// <summary>
        /// 窗体加载时
        /// </summary>
        private void frmHistoryWFPResult_Load(object sender, EventArgs e)
        {
            // The indicator cache must be filled before any details load, because detail rows
            // whose GuiID is missing from it are left out of the grid.
            LoadAllGuiInfoToList();

            LoadMasterResultDataGridView();
            InitMasterResultDataGridView();

            // The query sorts newest first, so this selects the latest result. It then runs the
            // row click handler directly to fill the detail tabs and set m_CurWorkFaceInfo.
            if (dgvResultInfo.Rows.Count > 0)
            {
                dgvResultInfo.Rows[0].Selected = true;          
                dgvResultInfo_Click(this, new EventArgs());
            }
        }
        #endregion
    }
}

/*
 * A form that loads one sensor's readings for a chosen time range from an SQL Server table into a
 * grid, and can redraw the loaded rows as a TeeChart on a second tab. btnLoadHistoryData_Click
 * fills pDataTable and enables the chart button. tsbViewHistDataInDrawing_Click builds the chart
 * from pDataTable and then enables full screen. Print preview and export act on whichever tab is
 * selected.
 */
using System;
using System.Data;
using System.Windows.Forms;
using IXVOTEC.MSRP.KJASystemInfo;
using IXVOTEC.MSRP.CommonUI.SimpleReport;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;

namespace IXVOTEC.MSRP.WFPClient
{
    public partial class frmKJAQueryHistoryInfo : Form
    {
        private string m_GroupCode = null;
        private string m_MineCode = null;
        private string m_SensorCode = null;
        private string m_UserLoginID = string.Empty;
        /// <summary>
        /// Only the five-argument constructor sets this; Load reads its HistoryDataQuerySegment to
        /// set the default range.
        /// </summary>
        private KJAReceiveSetting m_KJAReceiveSetting = null;

        /// <summary>
        /// The chart currently on the second tab, which preview, export and full screen act on; it
        /// is replaced on each chart-button click.
        /// </summary>
        private TChart pChartRealDataView = new TChart();

        bool IsViewRealData = false;

        #region 构造
        /// <summary>
        /// 构造 frmKJAQueryHistoryInfo 实例
        /// </summary>
        public frmKJAQueryHistoryInfo()
        {
            InitializeComponent();
        }
        public frmKJAQueryHistoryInfo(string Group, string MineCode, string UserLoginID,string SensorCode,KJAReceiveSetting CurUserSetting)
        {
            InitializeComponent();
            m_GroupCode = Group;
            m_MineCode = MineCode;
            m_SensorCode = SensorCode;
            this.m_UserLoginID = UserLoginID;
            m_KJAReceiveSetting = CurUserSetting;
  
        }
        #endregion

        #region 查看历史数据
        /// <summary>
        /// 数据表格视图显示历史值
        /// </summary>
        /// <param name="Group"></param>
        /// <param name="MineCode"></param>
        /// <param name="SensorCode"></param>
        /// <param name="MinTime"></param>
        /// <param name="MaxTime"></param>
        private void LoadHistoryDataToListView(string Group, string MineCode, string SensorCode, DateTime MinTime, DateTime MaxTime, out DataTable pTDataTable)
        {
            //直接SQL SERVER 连接数据库
            string TableName = KJAZipClassName.GetShortTableName(EnumTableName.KJA_CONFIG_DATA, MineCode, Group, SensorCode);

            DataTable dtTmp = new DataTable();
            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(MSRPKJAConnInfo.KJAConnString))
                {
                    // SQL parameters cannot name a table, so the table name is concatenated into
                    // the query. The time bounds are passed as parameters, and BETWEEN includes
                    // both ends.
                    string strSql = @"select DataValue,RecTime,Perp,SensorCode,KvValue from " +TableName+" where RecTime between @MinTime and @MaxTime";
                    System.Data.SqlClient.SqlCommand mycom = new System.Data.SqlClient.SqlCommand(strSql, conn);
                    mycom.Parameters.AddWithValue("@MinTime", MinTime);
                    mycom.Parameters.AddWithValue("@MaxTime", MaxTime);
                    conn.Open();
                    System.Data.SqlClient.SqlDataAdapter adtr = new System.Data.SqlClient.SqlDataAdapter();
                    adtr.SelectCommand = mycom;
                    adtr.SelectCommand.ExecuteNonQuery();
                    adtr.Fill(dtTmp);
                    // Binding generates the grid columns from the select list, which makes column
                    // 1 RecTime; its date format can only be set after this binding.
                    this.grdViewHistoryData.DataSource = dtTmp;
                    conn.Close();
                }
                //为列设置显示格式
                this.grdViewHistoryData.Columns[1].DefaultCellStyle.Format = "yyyy年MM月dd日 HH:mm:ss";
                // The caller passes the pDataTable field as this out argument, so both assignments
                // write the same field.
                pTDataTable = dtTmp;
                pDataTable = pTDataTable;
            }
            catch (Exception ex)
            {
                // On any failure the table becomes null, which makes the caller disable the chart
                // button, and the error text is shown under the form's caption.
                pDataTable = null;
                pTDataTable = null;
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        #endregion

        #region 查询
        private void tspQuery_Click(object sender, EventArgs e)
        {
            //表格数据过滤查询
            CommonUI.frmFilterRow.FilterRow(this, this.grdViewHistoryData);
        }
        #endregion

        #region 表头
        private void tspFilter_Click(object sender, EventArgs e)
        {
            CommonUI.frmGrdColSelect.GridColSelect(this.grdViewHistoryData, this);
        }
        #endregion

        #region 打印预览
        private void tspPreviewPrint_Click(object sender, EventArgs e)
        {
            // Tab 0 is the grid. Tab 1 exists only after the chart button has been used once,
            // which is why the page count is checked before indexing TabPages[1].
            if (this.tabViewHistoryData.SelectedTab == this.tabViewHistoryData.TabPages[0])
            {
                SimpleReport.PreviewReport(this.grdViewHistoryData, this.Text);
            }
            //检查是否存在
            if (this.tabViewHistoryData.TabPages.Count > 1)
            {
                if (this.tabViewHistoryData.SelectedTab == this.tabViewHistoryData.TabPages[1])
                {
                    InitTChartPara.Preview(pChartRealDataView);
                }
            }
        }
        #endregion

        #region 导出
        /// <summary>
        /// Uses the same tab dispatch as print preview, exporting either the grid or the chart.
        /// </summary>
        private void tspExport_Click(object sender, EventArgs e)
        {
            if (this.tabViewHistoryData.SelectedTab == this.tabViewHistoryData.TabPages[0])
            {
                SimpleReport.ExportReport(this.grdViewHistoryData, this.Text);
            }
            //检查是否存在
            if (this.tabViewHistoryData.TabPages.Count > 1)
            {
                if (this.tabViewHistoryData.SelectedTab == this.tabViewHistoryData.TabPages[1])
                {
                    InitTChartPara.Export(pChartRealDataView);
                }
            }
        }
        #endregion

        #region 退出
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Closes whichever form is active, which is this one when its own button is clicked.
            Form.ActiveForm.Close();
        }
        #endregion

        #region 查看历史数据
        private void btnLoadHistoryData_Click(object sender, EventArgs e)
        {
            //加载查看历史数据到列表

            DateTime MinTime = this.dtpTimeFrom.Value;
            DateTime MaxTime = this.dtpTimeTo.Value;

            // Reversed bounds are swapped rather than rejected: From 10:00 and To 08:00 queries
            // 08:00 through 10:00.
            if (MaxTime < MinTime)
            {
                DateTime tmp = MaxTime;
                MaxTime = MinTime;
                MinTime = tmp;
            }
            LoadHistoryDataToListView(m_GroupCode, m_MineCode, m_SensorCode, MinTime, MaxTime, out pDataTable);

            // The chart button is enabled whenever the load did not fail, even if it returned zero
            // rows.
            this.tsbViewHistDataInDrawing.Enabled = pDataTable != null;
        }

        /// <summary>
        /// 加载事件，缺省时间段值设计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KJAQueryHistoryInfo_Load(object sender, EventArgs e)
        {
            this.dtpTimeTo.Value = System.DateTime.Now;
            // HistoryDataQuerySegment counts hours: with 2, the range defaults to two hours before
            // now through now.
            double SegTime = m_KJAReceiveSetting.HistoryDataQuerySegment;
            System.DateTime TimeFrom = System.DateTime.Now.AddHours(-SegTime);
            this.dtpTimeFrom.Value = TimeFrom;
            // Both chart buttons stay disabled until data is loaded and a chart exists.
            this.tsbViewHistDataInDrawing.Enabled = false;
            this.tspFullScreen.Enabled = false;
        }
        #endregion

        #region 加载显示被选择历史数据
        /// <summary>
        /// True until the first chart click; it decides between creating and adding a new tab and
        /// reusing TabPages[1].
        /// </summary>
        bool IsAllTrue = true;
        /// <summary>
        /// Starts as an empty table; each load replaces it, or sets it to null on failure.
        /// </summary>
        DataTable pDataTable = new DataTable();
        private void tsbViewHistDataInDrawing_Click(object sender, EventArgs e)
        {
            string TabCaption = "图表历史值显示";
            // Later clicks reuse the existing chart tab and dispose the previous chart, so only
            // the new chart stays on the page.
            System.Windows.Forms.TabPage objTablePage = IsAllTrue ? new System.Windows.Forms.TabPage(TabCaption) : this.tabViewHistoryData.TabPages[1];
            TChart chartWaterLevel = new TChart();
            if (!IsAllTrue)
            {
                pChartRealDataView.Dispose();
            }
            chartWaterLevel.Parent = objTablePage;
            chartWaterLevel.Dock = DockStyle.Fill;

            pChartRealDataView = chartWaterLevel;
            if (IsAllTrue)
            {

                this.tabViewHistoryData.TabPages.Add(objTablePage);
            }
            // Index 1 is valid here because the chart tab has just been added or already existed.
            this.tabViewHistoryData.SelectedIndex = 1;
            // With zero rows the tab shows an empty, unconfigured chart.
            if (pDataTable != null && pDataTable.Rows.Count > 0)
            {
                InitTChartPara pInitTChartPara = new InitTChartPara();
                pInitTChartPara.TChartSetDefaultParameter(chartWaterLevel);
                pInitTChartPara.AddTimeDataToChart(chartWaterLevel, pDataTable);
            }
            this.IsViewRealData = true;
            // From now on, clicks reuse the chart tab instead of adding another one.
            this.IsAllTrue = false;
            this.tspFullScreen.Enabled = true;
        }

        private void tspFullScreen_Click(object sender, EventArgs e)
        {
            // Full screen only acts once a chart has been built.
            if (IsViewRealData)
            {
                InitTChartPara.FullScreen(pChartRealDataView);
            }
        }
        #endregion
    }
}

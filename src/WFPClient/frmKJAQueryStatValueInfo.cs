/*
 * Lets a user pick a time range and one statistic (minimum, maximum or average) for a single
 * sensor, loads that sensor's readings from SQL Server and shows one aggregated row per time
 * segment in a grid. btnQueryData_Click drives the path. ImportDataToanalyse fetches the raw rows,
 * and a sentinel row is appended to a copy of them. One of the three Analyse methods then splits
 * the rows into segments of a configured number of minutes and returns a SortedList keyed by time,
 * which ConverSortedListToDataTable turns into the grid source. The raw, unaggregated rows are
 * kept in pDataTable so tspViewResult_Click can plot them on a TeeChart in a second tab, which the
 * print, export and full-screen buttons act on when that tab is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using IXVOTEC.MSRP.CommonUI.SimpleReport;
using WFPCommon.KJAInterfaceClass;
using MSRPCommon.DBOperation;
using IXVOTEC.MSRP.KJASystemInfo;
using IXVOTEC.MSRP.CommonUI;
using Steema.TeeChart;
using TCommonSet.Communication;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 监测仪器传感器关键指标查询
    /// </summary>
    public class frmKJAQueryStatValueInfo : Form
    {
        /// <summary>
        /// The group, mine and sensor codes are passed to KJAZipClassName.GetShortTableName to pick
        /// the queried table; they stay empty when the parameterless constructor is used.
        /// </summary>
        private string m_GroupCode = string.Empty;
        private string m_MineCode = string.Empty;
        private string m_SensorCode = string.Empty;
        private string m_UserLoginID = string.Empty;
        /// <summary>
        /// Raw rows from the last query, without the sentinel row, and null after a failed query.
        /// tspViewResult_Click plots these rows, not the aggregated grid values.
        /// </summary>
        private DataTable pDataTable = new DataTable();
        private bool IsViewRealData = false;

        /// <summary>
        /// True until the chart tab has been created once; afterwards tspViewResult_Click reuses
        /// TabPages[1] and replaces the chart inside it.
        /// </summary>
        private bool IsAllTrue = true;
        /// <summary>
        /// Segment length in minutes used by the minimum and maximum analyses; the average analysis
        /// and GetSaveDateTime read their length from the database setting instead.
        /// </summary>
        private double m_DataTime;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKJAQueryStatValueInfo));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tspQuery = new System.Windows.Forms.ToolStripButton();
            this.tspFilter = new System.Windows.Forms.ToolStripButton();
            this.tspPreviewAndPrint = new System.Windows.Forms.ToolStripButton();
            this.tspExport = new System.Windows.Forms.ToolStripButton();
            this.tspExit = new System.Windows.Forms.ToolStripButton();
            this.grbQueryData = new System.Windows.Forms.GroupBox();
            this.lblRadion = new System.Windows.Forms.Label();
            this.lblInser = new System.Windows.Forms.Label();
            this.lblFromx = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblTimFrom = new System.Windows.Forms.Label();
            this.lblTxtNotice = new System.Windows.Forms.Label();
            this.dtpTimeTo = new System.Windows.Forms.DateTimePicker();
            this.dtpTimeFrom = new System.Windows.Forms.DateTimePicker();
            this.btnQueryData = new System.Windows.Forms.Button();
            this.rdbAverage = new System.Windows.Forms.RadioButton();
            this.rdbMax = new System.Windows.Forms.RadioButton();
            this.lblTimeTo = new System.Windows.Forms.Label();
            this.lblTimeFrom = new System.Windows.Forms.Label();
            this.rdbMin = new System.Windows.Forms.RadioButton();
            this.tabViewResult = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grdResultData = new System.Windows.Forms.DataGridView();
            this.tspViewResult = new System.Windows.Forms.ToolStripButton();
            this.tspFullScreen = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.grbQueryData.SuspendLayout();
            this.tabViewResult.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdResultData)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspQuery,
            this.tspFilter,
            this.tspPreviewAndPrint,
            this.tspExport,
            this.tspViewResult,
            this.tspFullScreen,
            this.tspExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(619, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tspQuery
            // 
            this.tspQuery.Image = ((System.Drawing.Image)(resources.GetObject("tspQuery.Image")));
            this.tspQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspQuery.Name = "tspQuery";
            this.tspQuery.Size = new System.Drawing.Size(67, 22);
            this.tspQuery.Text = "查询(&Q)";
            this.tspQuery.Click += new System.EventHandler(this.tspQuery_Click);
            // 
            // tspFilter
            // 
            this.tspFilter.Image = ((System.Drawing.Image)(resources.GetObject("tspFilter.Image")));
            this.tspFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspFilter.Name = "tspFilter";
            this.tspFilter.Size = new System.Drawing.Size(67, 22);
            this.tspFilter.Text = "表头(&G)";
            this.tspFilter.Click += new System.EventHandler(this.tspFilter_Click);
            // 
            // tspPreviewAndPrint
            // 
            this.tspPreviewAndPrint.Image = ((System.Drawing.Image)(resources.GetObject("tspPreviewAndPrint.Image")));
            this.tspPreviewAndPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspPreviewAndPrint.Name = "tspPreviewAndPrint";
            this.tspPreviewAndPrint.Size = new System.Drawing.Size(91, 22);
            this.tspPreviewAndPrint.Text = "打印预览(&P)";
            this.tspPreviewAndPrint.Click += new System.EventHandler(this.tspPreviewAndPrint_Click);
            // 
            // tspExport
            // 
            this.tspExport.Image = global::IXVOTEC.MSRP.WFPClient.WFPClientRes.导出;
            this.tspExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspExport.Name = "tspExport";
            this.tspExport.Size = new System.Drawing.Size(67, 22);
            this.tspExport.Text = "导出(&E)";
            this.tspExport.Click += new System.EventHandler(this.tspExport_Click);
            // 
            // tspExit
            // 
            this.tspExit.Image = ((System.Drawing.Image)(resources.GetObject("tspExit.Image")));
            this.tspExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspExit.Name = "tspExit";
            this.tspExit.Size = new System.Drawing.Size(67, 22);
            this.tspExit.Text = "退出(&T)";
            this.tspExit.Click += new System.EventHandler(this.tspExit_Click);
            // 
            // grbQueryData
            // 
            this.grbQueryData.Controls.Add(this.lblRadion);
            this.grbQueryData.Controls.Add(this.lblInser);
            this.grbQueryData.Controls.Add(this.lblFromx);
            this.grbQueryData.Controls.Add(this.lblTo);
            this.grbQueryData.Controls.Add(this.lblTimFrom);
            this.grbQueryData.Controls.Add(this.lblTxtNotice);
            this.grbQueryData.Controls.Add(this.dtpTimeTo);
            this.grbQueryData.Controls.Add(this.dtpTimeFrom);
            this.grbQueryData.Controls.Add(this.btnQueryData);
            this.grbQueryData.Controls.Add(this.rdbAverage);
            this.grbQueryData.Controls.Add(this.rdbMax);
            this.grbQueryData.Controls.Add(this.lblTimeTo);
            this.grbQueryData.Controls.Add(this.lblTimeFrom);
            this.grbQueryData.Controls.Add(this.rdbMin);
            this.grbQueryData.Dock = System.Windows.Forms.DockStyle.Top;
            this.grbQueryData.Location = new System.Drawing.Point(0, 25);
            this.grbQueryData.Name = "grbQueryData";
            this.grbQueryData.Size = new System.Drawing.Size(619, 99);
            this.grbQueryData.TabIndex = 1;
            this.grbQueryData.TabStop = false;
            this.grbQueryData.Text = "最值与平均值查询";
            // 
            // lblRadion
            // 
            this.lblRadion.AutoSize = true;
            this.lblRadion.Location = new System.Drawing.Point(452, 75);
            this.lblRadion.Name = "lblRadion";
            this.lblRadion.Size = new System.Drawing.Size(107, 12);
            this.lblRadion.TabIndex = 15;
            this.lblRadion.Text = "的最小值显示如下:";
            this.lblRadion.Visible = false;
            // 
            // lblInser
            // 
            this.lblInser.AutoSize = true;
            this.lblInser.Location = new System.Drawing.Point(381, 75);
            this.lblInser.Name = "lblInser";
            this.lblInser.Size = new System.Drawing.Size(65, 12);
            this.lblInser.TabIndex = 14;
            this.lblInser.Text = "每隔10分钟";
            this.lblInser.Visible = false;
            // 
            // lblFromx
            // 
            this.lblFromx.AutoSize = true;
            this.lblFromx.Location = new System.Drawing.Point(238, 75);
            this.lblFromx.Name = "lblFromx";
            this.lblFromx.Size = new System.Drawing.Size(143, 12);
            this.lblFromx.TabIndex = 13;
            this.lblFromx.Text = "2007年03月28日 15:45:29";
            this.lblFromx.Visible = false;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(215, 75);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(17, 12);
            this.lblTo.TabIndex = 12;
            this.lblTo.Text = "到";
            this.lblTo.Visible = false;
            // 
            // lblTimFrom
            // 
            this.lblTimFrom.AutoSize = true;
            this.lblTimFrom.Location = new System.Drawing.Point(64, 75);
            this.lblTimFrom.Name = "lblTimFrom";
            this.lblTimFrom.Size = new System.Drawing.Size(143, 12);
            this.lblTimFrom.TabIndex = 11;
            this.lblTimFrom.Text = "2007年03月28日 15:45:29";
            this.lblTimFrom.Visible = false;
            // 
            // lblTxtNotice
            // 
            this.lblTxtNotice.AutoSize = true;
            this.lblTxtNotice.Location = new System.Drawing.Point(6, 75);
            this.lblTxtNotice.Name = "lblTxtNotice";
            this.lblTxtNotice.Size = new System.Drawing.Size(53, 12);
            this.lblTxtNotice.TabIndex = 10;
            this.lblTxtNotice.Text = "从时间段";
            this.lblTxtNotice.Visible = false;
            // 
            // dtpTimeTo
            // 
            this.dtpTimeTo.CustomFormat = "yyyy年MM月dd日 HH:mm:ss";
            this.dtpTimeTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTimeTo.Location = new System.Drawing.Point(261, 20);
            this.dtpTimeTo.Name = "dtpTimeTo";
            this.dtpTimeTo.Size = new System.Drawing.Size(195, 21);
            this.dtpTimeTo.TabIndex = 9;
            // 
            // dtpTimeFrom
            // 
            this.dtpTimeFrom.CustomFormat = "yyyy年MM月dd日 HH:mm:ss";
            this.dtpTimeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTimeFrom.Location = new System.Drawing.Point(71, 20);
            this.dtpTimeFrom.Name = "dtpTimeFrom";
            this.dtpTimeFrom.Size = new System.Drawing.Size(161, 21);
            this.dtpTimeFrom.TabIndex = 8;
            // 
            // btnQueryData
            // 
            this.btnQueryData.Location = new System.Drawing.Point(478, 24);
            this.btnQueryData.Name = "btnQueryData";
            this.btnQueryData.Size = new System.Drawing.Size(67, 28);
            this.btnQueryData.TabIndex = 7;
            this.btnQueryData.Text = "查询值";
            this.btnQueryData.UseVisualStyleBackColor = true;
            this.btnQueryData.Click += new System.EventHandler(this.btnQueryData_Click);
            // 
            // rdbAverage
            // 
            this.rdbAverage.AutoSize = true;
            this.rdbAverage.Location = new System.Drawing.Point(261, 47);
            this.rdbAverage.Name = "rdbAverage";
            this.rdbAverage.Size = new System.Drawing.Size(59, 16);
            this.rdbAverage.TabIndex = 6;
            this.rdbAverage.TabStop = true;
            this.rdbAverage.Text = "平均值";
            this.rdbAverage.UseVisualStyleBackColor = true;
            this.rdbAverage.CheckedChanged += new System.EventHandler(this.rdbAverage_CheckedChanged);
            // 
            // rdbMax
            // 
            this.rdbMax.AutoSize = true;
            this.rdbMax.Location = new System.Drawing.Point(148, 47);
            this.rdbMax.Name = "rdbMax";
            this.rdbMax.Size = new System.Drawing.Size(59, 16);
            this.rdbMax.TabIndex = 5;
            this.rdbMax.TabStop = true;
            this.rdbMax.Text = "最大值";
            this.rdbMax.UseVisualStyleBackColor = true;
            this.rdbMax.CheckedChanged += new System.EventHandler(this.rdbMax_CheckedChanged);
            // 
            // lblTimeTo
            // 
            this.lblTimeTo.AutoSize = true;
            this.lblTimeTo.Location = new System.Drawing.Point(238, 24);
            this.lblTimeTo.Name = "lblTimeTo";
            this.lblTimeTo.Size = new System.Drawing.Size(17, 12);
            this.lblTimeTo.TabIndex = 2;
            this.lblTimeTo.Text = "到";
            // 
            // lblTimeFrom
            // 
            this.lblTimeFrom.AutoSize = true;
            this.lblTimeFrom.Location = new System.Drawing.Point(12, 24);
            this.lblTimeFrom.Name = "lblTimeFrom";
            this.lblTimeFrom.Size = new System.Drawing.Size(53, 12);
            this.lblTimeFrom.TabIndex = 1;
            this.lblTimeFrom.Text = "从时间段";
            // 
            // rdbMin
            // 
            this.rdbMin.AutoSize = true;
            this.rdbMin.Location = new System.Drawing.Point(31, 47);
            this.rdbMin.Name = "rdbMin";
            this.rdbMin.Size = new System.Drawing.Size(59, 16);
            this.rdbMin.TabIndex = 0;
            this.rdbMin.TabStop = true;
            this.rdbMin.Text = "最小值";
            this.rdbMin.UseVisualStyleBackColor = true;
            this.rdbMin.CheckedChanged += new System.EventHandler(this.rdbMin_CheckedChanged);
            // 
            // tabViewResult
            // 
            this.tabViewResult.Controls.Add(this.tabPage1);
            this.tabViewResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabViewResult.Location = new System.Drawing.Point(0, 124);
            this.tabViewResult.Name = "tabViewResult";
            this.tabViewResult.SelectedIndex = 0;
            this.tabViewResult.Size = new System.Drawing.Size(619, 225);
            this.tabViewResult.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grdResultData);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(611, 200);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "结果显示";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grdResultData
            // 
            this.grdResultData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdResultData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdResultData.Location = new System.Drawing.Point(3, 3);
            this.grdResultData.Name = "grdResultData";
            this.grdResultData.RowTemplate.Height = 23;
            this.grdResultData.Size = new System.Drawing.Size(605, 194);
            this.grdResultData.TabIndex = 0;
            // 
            // tspViewResult
            // 
            this.tspViewResult.Image = ResourceClient.指标;
            this.tspViewResult.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspViewResult.Name = "tspViewResult";
            this.tspViewResult.Size = new System.Drawing.Size(109, 22);
            this.tspViewResult.Text = "图表显示实时值";
            this.tspViewResult.Click += new System.EventHandler(this.tspViewResult_Click);
            // 
            // tspFullScreen
            // 
            this.tspFullScreen.Image = ResourceClient.clock;
            this.tspFullScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspFullScreen.Name = "tspFullScreen";
            this.tspFullScreen.Size = new System.Drawing.Size(73, 22);
            this.tspFullScreen.Text = "全屏显示";
            this.tspFullScreen.Click += new System.EventHandler(this.tspFullScreen_Click);
            // 
            // frmKJAQueryStatValueInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(619, 349);
            this.Controls.Add(this.tabViewResult);
            this.Controls.Add(this.grbQueryData);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmKJAQueryStatValueInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "监测系统传感器统计值查询";
            this.Load += new System.EventHandler(this.KJAQueryStatValueInfo_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.grbQueryData.ResumeLayout(false);
            this.grbQueryData.PerformLayout();
            this.tabViewResult.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdResultData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ToolStrip toolStrip1;
        private ToolStripButton tspQuery;
        private ToolStripButton tspFilter;
        private ToolStripButton tspPreviewAndPrint;
        private ToolStripButton tspExport;
        private ToolStripButton tspExit;
        private IContainer components = null;
        private GroupBox grbQueryData;
        private Label lblTimeTo;
        private Label lblTimeFrom;
        private RadioButton rdbMin;
        private Button btnQueryData;
        private RadioButton rdbAverage;
        private RadioButton rdbMax;
        private DateTimePicker dtpTimeTo;
        private DateTimePicker dtpTimeFrom;
        private Label lblRadion;
        private Label lblInser;
        private Label lblFromx;
        private Label lblTo;
        private Label lblTimFrom;
        private Label lblTxtNotice;
        /// <summary>
        /// Supplies the initial segment length and, in the Load handler, the default look-back in
        /// hours; only the five-argument constructor sets it.
        /// </summary>
        private KJAReceiveSetting m_CurReceiveSetting = null;
        private TabControl tabViewResult;
        private TabPage tabPage1;
        private DataGridView grdResultData;
        private ToolStripButton tspViewResult;
        private ToolStripButton tspFullScreen;

        //新增变量

        private DateTime m_MinTime = new DateTime();
        private DateTime m_MaxTime = new DateTime();
        /// <summary>
        /// The chart currently shown in the second tab; on each later chart click it is disposed
        /// and replaced. Chart preview, export and full screen act on it.
        /// </summary>
        private TChart pChartRealDataView = new TChart();
        
        // 界面启动
        public frmKJAQueryStatValueInfo()
        {
            InitializeComponent();
           
        }

        /// <summary>
        /// Copies the caller's codes and settings; m_DataTime starts from AverageDataQuerySegment
        /// but can be changed through DataTime before a query.
        /// </summary>
        public frmKJAQueryStatValueInfo(string GroupCode, string MineCode, string UserLoginID, string SensorCode, KJAReceiveSetting CurReceiveSetting)
        {
            InitializeComponent();
            this.m_GroupCode = GroupCode;
            this.m_MineCode = MineCode;
            this.m_SensorCode = SensorCode;
            this.m_UserLoginID = UserLoginID;
            this.m_CurReceiveSetting = CurReceiveSetting;
            this.m_DataTime = m_CurReceiveSetting.AverageDataQuerySegment;
        }

        /// <summary>
        /// Lets the caller change the minimum and maximum segment length after construction.
        /// </summary>
        public double DataTime
        {
            get
            {
                return m_DataTime;
            }
            set
            {
                m_DataTime = value;
            }
        }

        //界面显示startTime到endTime
        public DateTime MinTime
        {
            get { return m_MinTime; }
            set { m_MinTime = value; }
        }

        public DateTime MaxTime
        {
            get { return m_MaxTime; }
            set { m_MaxTime = value; }
        }

        /// <summary>
        /// 数据查询，数据过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspQuery_Click(object sender, EventArgs e)//数据过滤，数据查询
        {
            // Same action as tspFilter_Click: opens the row filter on the result grid.
            frmFilterRow.FilterRow(this, grdResultData);
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspPreviewAndPrint_Click(object sender, EventArgs e)
        {
            // Tab 0 holds the grid, so its report preview is used; the chart branch below applies
            // only once the chart tab exists.
            if (tabViewResult.SelectedTab == tabViewResult.TabPages[0])
            {
                SimpleReport.PreviewReport(grdResultData, this.Text);
            }
            // The Count check is needed because TabPages[1] does not exist before the first chart
            // click, and indexing it would throw ArgumentOutOfRangeException.
            if (tabViewResult.TabPages.Count > 1 && tabViewResult.SelectedTab == tabViewResult.TabPages[1])
            {
                InitTChartPara.Preview(pChartRealDataView);
            }
           
        }

        /// <summary>
        /// 查询过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspFilter_Click(object sender, EventArgs e)
        {
            frmFilterRow.FilterRow(this, grdResultData);
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspExport_Click(object sender, EventArgs e)
        {
            // Mirrors the preview handler: the grid is exported from tab 0, the chart from tab 1
            // once it has been added.
            if (tabViewResult.SelectedTab == tabViewResult.TabPages[0])
            {
                SimpleReport.ExportReport(grdResultData, this.Text);
            }
            if (tabViewResult.TabPages.Count > 1 && tabViewResult.SelectedTab == tabViewResult.TabPages[1])
            {
                InitTChartPara.Export(pChartRealDataView);
            }
            
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspExit_Click(object sender, EventArgs e)
        {
            // Closes whichever form is active at the moment of the click, through Form.ActiveForm.
            Form.ActiveForm.Close();
        }


        #region 这是返回数据的程序
        /// <summary>
        /// 获取传感器数据
        /// </summary>
        /// <param name="SensorCode">传感器编号</param>
        /// <param name="MineCode">矿编号</param>
        /// <param name="GroupCode">集团编号</param>
        /// <param name="MinTime">起始时间</param>
        /// <param name="MaxTime">结束时间</param>
        /// <returns></returns>
        public DataTable ImportDataToanalyse(string GroupCode, string MineCode, string SensorCode, DateTime MinTime, DateTime MaxTime)
        {

            // Returns the readings between the two times, inclusive as SQL BETWEEN is, with their
            // original columns. On any exception it shows the message and returns null, which
            // makes the caller skip analysis.
            try
            {
                string TableName = KJAZipClassName.GetShortTableName(EnumTableName.KJASensorData, MineCode, GroupCode, SensorCode);
                // Column order matters: the sentinel row added in btnQueryData_Click fills
                // DataValue then RecTime by position. Rows with a null DataValue are dropped here,
                // so the analyses can cast DataValue straight to double.
                string strSql = "select DataValue,RecTime,Perp,SensorCode,KvValue from " + TableName + " where RecTime between @MinTime and @MaxTime and DataValue is not null";
                using (SqlConnection pSqlConn = new SqlConnection(Convert.ToString(KJASystemInfo.MSRPKJAConnInfo.KJAConnString)))
                {
                    SqlCommand pSqlComm = new SqlCommand(strSql, pSqlConn);
                    pSqlComm.Parameters.AddWithValue("@MinTime", MinTime);
                    pSqlComm.Parameters.AddWithValue("@MaxTime", MaxTime);

                    pSqlConn.Open();
                    SqlDataAdapter pSqlAdapter = new SqlDataAdapter();
                    pSqlAdapter.SelectCommand = pSqlComm;
                    DataTable pTable = new DataTable();
                    pSqlAdapter.SelectCommand.ExecuteNonQuery();
                    pSqlAdapter.Fill(pTable);
                    pSqlConn.Close();
                    return pTable;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }


        }
        #endregion this
        #region 这是求最小值的程序，此程序与调度机有区别，为了使此程序求出的结果于调度机一到，此处做了分开处理。

        /// <summary>
        /// 将采集的数据按照一定的时间序列进行分析处，以提高效率
        /// </summary>
        /// <param name="pTable"></param>
        private SortedList<DateTime, double> AnalyseForMinData(DataTable pTable)//返回排序列表
        {

            // A segment starts at row FirstRow and takes each following row whose time is at most
            // m_DataTime minutes after the start. The running minimum (kept in CurValueMax) and
            // the time of the row that set it are saved when a row falls outside the window or is
            // the last row. The last row always closes a segment without joining it, hence the
            // caller's sentinel. Example, m_DataTime 10: 10:00=5, 10:04=3, 10:12=7, sentinel gives
            // (10:04, 3) then (10:12, 7).
            DataRow pSecondRow;
            DataRow pFirstRow;

            DateTime CurDateTime;
            DateTime NowDatetime;
            DateTime LastRecordTime = new DateTime();

            SortedList<DateTime, double> pSortedList = new SortedList<DateTime, double>();
            pSortedList.Clear();

            double CurSaveAveageValue = 0;
            double CurValue;
            double CurValueMax = 0;
            double CurValueMin;
            DateTime CurSaveRecordTime;
            // FirstRow advances only through the break below, to the row that closed the segment.
            // The Count - 1 bound means the final row (the sentinel) never starts a segment, and a
            // query with no rows leaves only the sentinel, giving an empty list.
            for (int FirstRow = 0; FirstRow < pTable.Rows.Count - 1; )
            {

                pFirstRow = pTable.Rows[FirstRow];
                CurDateTime = Convert.ToDateTime(pFirstRow["RecTime"].ToString());
                CurValueMax = (double)pFirstRow["DataValue"];
                LastRecordTime = CurDateTime;

                for (int nextRow = FirstRow + 1; nextRow < pTable.Rows.Count; nextRow++)
                {
                    pSecondRow = pTable.Rows[nextRow];
                    NowDatetime = Convert.ToDateTime(pSecondRow["RecTime"].ToString());
                    CurValue = (double)pSecondRow["DataValue"];

                    DateTime TestTime;
                    TestTime = NowDatetime.AddMinutes(-1 * m_DataTime);

                    // A row joins the segment when its time minus m_DataTime minutes is not after
                    // the segment start, that is, it lies within m_DataTime minutes of it.
                    if (TestTime <= CurDateTime && nextRow < pTable.Rows.Count - 1)
                    {
                        // Only a strictly smaller value moves the minimum and its time, so on ties
                        // the earlier row's time is kept.
                        if (CurValueMax > CurValue)
                        {
                            CurValueMin = CurValue;
                            LastRecordTime = NowDatetime;
                        }
                        else
                        {
                            CurValueMin = CurValueMax;
                        }
                        CurValueMax = CurValueMin;
                    }
                    else
                    {
                        CurSaveAveageValue = CurValueMax;
                        CurSaveRecordTime = LastRecordTime;
                        // SortedList.Add throws on a repeated key, so each segment must yield a
                        // distinct time.
                        pSortedList.Add(CurSaveRecordTime, CurSaveAveageValue);
                        FirstRow = nextRow;
                        break;
                    }
                }

            }

            return pSortedList;
        }
        #endregion this

        #region 这是求最大值的程序，此程序与调度机有区别，为了使此程序求出的结果于调度机一到，此处做了分开处理。

        /// <summary>
        /// 将采集的数据按照一定的时间序列进行分析处，以提高效率
        /// </summary>
        /// <param name="pTable"></param>
        private SortedList<DateTime, double> AnalyseForMaxData(DataTable pTable)//返回排序列表
        {

            // Same segmentation as AnalyseForMinData, but keeps the running maximum and the time
            // of the row that set it. Example, m_DataTime 10: 10:00=5, 10:04=3, 10:12=7, sentinel
            // gives (10:00, 5) then (10:12, 7).
            DataRow MaxSecondRow;
            DataRow MaxFirstRow;

            DateTime MaxCurDateTime;
            DateTime MaxNowDatetime;
            DateTime MaxLastRecordTime = new DateTime();


            SortedList<DateTime, double> MaxSortedList = new SortedList<DateTime, double>();
            MaxSortedList.Clear();

            double MaxCurSaveAveageValue = 0;
            double MaxCurValue;
            double MaxCurValueMax = 0;
            double MaxCurValueMin;
            DateTime MaxCurSaveRecordTime;

            for (int FirstRow = 0; FirstRow < pTable.Rows.Count - 1; )
            {

                MaxFirstRow = pTable.Rows[FirstRow];
                MaxCurDateTime = Convert.ToDateTime(MaxFirstRow["RecTime"].ToString());
                MaxCurValueMax = (double)MaxFirstRow["DataValue"];
                MaxLastRecordTime = MaxCurDateTime;

                for (int nextRow = FirstRow + 1; nextRow < pTable.Rows.Count; nextRow++)
                {
                    MaxSecondRow = pTable.Rows[nextRow];
                    MaxNowDatetime = Convert.ToDateTime(MaxSecondRow["RecTime"].ToString());
                    MaxCurValue = (double)MaxSecondRow["DataValue"];


                    DateTime TestTime;
                    TestTime = MaxNowDatetime.AddMinutes(-1 * m_DataTime);

                    if (TestTime <= MaxCurDateTime && nextRow < pTable.Rows.Count - 1)
                    {
                        // Equal values go to the else branch, so on ties the later row's time is
                        // recorded.
                        if (MaxCurValueMax > MaxCurValue)
                        {
                            MaxCurValueMin = MaxCurValueMax;
                        }
                        else
                        {
                            MaxCurValueMin = MaxCurValue;
                            MaxLastRecordTime = MaxNowDatetime;
                        }
                        MaxCurValueMax = MaxCurValueMin;
                    }
                    else
                    {
                        MaxCurSaveAveageValue = MaxCurValueMax;
                        MaxCurSaveRecordTime = MaxLastRecordTime;
                        MaxSortedList.Add(MaxCurSaveRecordTime, MaxCurSaveAveageValue);
                        FirstRow = nextRow;
                        break;
                    }
                }

            }
            return MaxSortedList;
        }
        #endregion this

        #region 这是求最均值的程序，此程序与调度机有区别，为了使此程序求出的结果于调度机一到，此处做了分开处理。

        /// <summary>
        /// 将采集的数据按照一定的时间序列进行分析处，以提高效率
        /// </summary>
        /// <param name="pTable"></param>
        private SortedList<DateTime, double> AnalyseForAverageData(DataTable pTable)//返回排序列表
        {

            // Same segmentation as the other two analyses, but it sums values and divides by the
            // row count. The segment length comes from the user's database setting rather than
            // m_DataTime, and each result is keyed by the segment start passed through
            // GetSaveDateTime. Example, 10-minute setting: 10:00=5, 10:04=3, 10:12=7, sentinel
            // gives averages 4 and 7.
            DataRow pSecondRow;
            DataRow pFirstRow;

            DateTime CurDateTime;
            DateTime NowDatetime;

            // Read from the database on each call, looked up by the login ID.
            KJAReceiveSetting pCurSetting = (KJAReceiveSetting)KJAReceiveSetting.GetSettingFromDB(m_UserLoginID);
            int TimeTest = pCurSetting.AverageDataQuerySegment;

            SortedList<DateTime, double> pSortedList = new SortedList<DateTime, double>();
            pSortedList.Clear();

            double CurSaveAveageValue = 0;
            double CurValue;
            double CurValueSum = 0;
            for (int FirstRow = 0; FirstRow < pTable.Rows.Count - 1; )
            {

                pFirstRow = pTable.Rows[FirstRow];
                CurDateTime = Convert.ToDateTime(pFirstRow["RecTime"].ToString());
                CurValueSum = (double)pFirstRow["DataValue"];

                for (int nextRow = FirstRow + 1; nextRow < pTable.Rows.Count; nextRow++)
                {
                    pSecondRow = pTable.Rows[nextRow];
                    NowDatetime = Convert.ToDateTime(pSecondRow["RecTime"].ToString());
                    CurValue = (double)pSecondRow["DataValue"];

                    DateTime TestTime;
                    TestTime = NowDatetime.AddMinutes(-1 * TimeTest);
                    if (TestTime <= CurDateTime && nextRow < pTable.Rows.Count - 1)
                    {

                        CurValueSum = CurValueSum + CurValue;

                    }
                    else
                    {
                        // 求平均值
                        int num = nextRow - FirstRow;
                        // nextRow - FirstRow counts the rows from the segment start up to, but not
                        // including, the row that closed it, which are exactly the rows summed, so
                        // it is at least 1.
                        CurSaveAveageValue = CurValueSum / num;
                        // Only the average analysis rounds its key this way; minimum and maximum
                        // keep exact row times.
                        CurDateTime = GetSaveDateTime(CurDateTime);
                        pSortedList.Add(CurDateTime, CurSaveAveageValue);
                        FirstRow = nextRow;
                        break;
                    }

                }

            }
            return pSortedList;
        }
        #endregion

        //统一保存时间
        private DateTime GetSaveDateTime(DateTime pDateTime)
        {
            // Rounds a time by the setting's segment length L minutes after removing whole
            // seconds. If L is not whole hours, the minute changes and the time is returned; if
            // whole hours but not whole days, it is cut to the hour; if whole days, to midnight.
            // From 10:07:35, L=10 gives 10:07:00, L=60 gives 10:00:00, L=1440 gives 00:00:00 that
            // day, and L=0 gives 10:07:00.
            KJAReceiveSetting pCurSetting = (KJAReceiveSetting)KJAReceiveSetting.GetSettingFromDB(m_UserLoginID);
            int TimeTest = pCurSetting.AverageDataQuerySegment;
            pDateTime = pDateTime.AddSeconds(-1 * pDateTime.Second);
            DateTime TempDateTime = pDateTime.AddMinutes(-1 * TimeTest);
           
            if (pDateTime.Minute != TempDateTime.Minute )
            { return pDateTime; }
            else
            {
                DateTime RtnDateTime;
                if (pDateTime.Hour != TempDateTime.Hour)
                {
                    RtnDateTime = pDateTime.AddMinutes(-1 * pDateTime.Minute);
                    return RtnDateTime;
                }
                else if (pDateTime.Day != TempDateTime.Day)
                {
                    RtnDateTime = pDateTime.AddMinutes(-1 * pDateTime.Minute);
                    RtnDateTime = RtnDateTime.AddHours(-1 * RtnDateTime.Hour);
                    return RtnDateTime;
                }
                else
                    return pDateTime;
            }
                
        }
        // SortedList转换为dataTable函数
        private DataTable ConverSortedListToDataTable(SortedList<DateTime, double> TempSortedList)
        {
            // Builds the grid source with a 1-based ID, the time and the value per entry, in
            // ascending time order because SortedList keeps its keys sorted.
            DataTable dt = new DataTable();
            SortedList<DateTime, double> Ks = TempSortedList;
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("时间", typeof(DateTime));
            dt.Columns.Add("值", typeof(double));
            DateTime Time;
            for (int i = 0; i < Ks.Keys.Count; i++)
            {
                DataRow dr = dt.NewRow();
                dr[0] = i + 1;
                dr[1] = Ks.Keys[i];
                Time = Convert.ToDateTime(dr[1]);
                dr[2] = Ks[Time];
                dt.Rows.Add(dr);
            }
            return dt;
        }
        //添加 开始时间
        private void dtpTimeFrom_ValueChanged(object sender, EventArgs e)
        {
           
        }
        //添加 结束时间
        private void dtpTimeTo_ValueChanged(object sender, EventArgs e)
        {
        }
        //查询数据
        private void btnQueryData_Click(object sender, EventArgs e)
        {
            // Reads the two pickers and swaps them if reversed, so the query always gets start <=
            // end. It then fills the result caption, queries, and fills the grid with the checked
            // statistic.
            DateTime TempDateTime;
            DateTime startTime = dtpTimeFrom.Value;
            DateTime endTIme = dtpTimeTo.Value;
            if (startTime > endTIme)
            {
                TempDateTime = startTime;
                startTime = endTIme;
                endTIme = TempDateTime;

            }
            // These labels start hidden and form the sentence shown above the results; the radio
            // handlers hide them again when the statistic changes.
            lblTimFrom.Text = startTime.ToString();
            lblFromx.Text = endTIme.ToString();

            // The interval shown in the caption comes from the database setting, which is what the
            // average analysis uses; minimum and maximum use m_DataTime.
            KJAReceiveSetting pCurSetting = (KJAReceiveSetting)KJAReceiveSetting.GetSettingFromDB(m_UserLoginID);
            int TimeTest = pCurSetting.AverageDataQuerySegment;
            lblInser.Text = "每隔" + TimeTest.ToString() + "分钟";
            //显示结果说明标签

            lblTimFrom.Visible = true;
            lblFromx.Visible = true;
            lblInser.Visible = true;
            lblRadion.Visible = true;
            lblTxtNotice.Visible = true;
            lblTo.Visible = true;

            DataTable pTable = ImportDataToanalyse(m_GroupCode, m_MineCode, m_SensorCode, startTime, endTIme);
            // Stored before the null check, so a failed query clears the previous raw data and
            // leaves the chart button disabled below.
            pDataTable = pTable;
            if (pTable != null)
            {
                //末尾加一个时间最大的哨兵行，使最后一个时间段也结束并计入最后一个采样
                pTable = pTable.Copy();
                // The Copy keeps pDataTable free of the sentinel, since the chart plots
                // pDataTable. Values are placed by column position; the sentinel's 0.0 is read but
                // always lands in the closing branch, so it never enters a result.
                pTable.Rows.Add(0.0, DateTime.MaxValue);
                // The radio buttons share one group box, so at most one branch runs; if none is
                // checked, the grid keeps its previous contents.
                if (rdbMin.Checked)
                {
                    SortedList<DateTime, double> MinSortedList = AnalyseForMinData(pTable);
                    DataTable CurTable = ConverSortedListToDataTable(MinSortedList);
                    grdResultData.DataSource = CurTable;

                    lblRadion.Text = "的最小值显示如下:";
                }
                if (rdbMax.Checked)
                {
                    SortedList<DateTime, double> MaxSortedList = AnalyseForMaxData(pTable);
                    DataTable CurTable = ConverSortedListToDataTable(MaxSortedList);
                    grdResultData.DataSource = CurTable;

                    lblRadion.Text = "的最大值显示如下:";
                }
                if (rdbAverage.Checked)
                {
                    SortedList<DateTime, double> AverageSortedList = AnalyseForAverageData(pTable);
                    DataTable CurTable = ConverSortedListToDataTable(AverageSortedList);
                    grdResultData.DataSource = CurTable;

                    lblRadion.Text = "的平均值显示如下:";

                }
            }
            tspViewResult.Enabled = pDataTable != null;   
        }
        private void rdbMin_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the statistic hides the caption so it no longer describes a grid computed
            // with another statistic; the event fires both for the button being cleared and for
            // the one being set.
            lblTimFrom.Visible = false ;
            lblFromx.Visible = false;
            lblInser.Visible = false ;
            lblRadion.Visible = false;
            lblTxtNotice.Visible = false;//添加
            lblTo.Visible = false;// 添加
        }

        private void rdbMax_CheckedChanged(object sender, EventArgs e)
        {
            lblTimFrom.Visible = false ;
            lblFromx.Visible = false;
            lblInser.Visible = false ;
            lblRadion.Visible = false;
            lblTxtNotice.Visible = false;//添加
            lblTo.Visible = false;// 添加
        }

        private void rdbAverage_CheckedChanged(object sender, EventArgs e)
        {
            lblTimFrom.Visible = false ;
            lblFromx.Visible = false;
            lblInser.Visible = false ;
            lblRadion.Visible = false;
            lblTxtNotice.Visible = false;//添加
            lblTo.Visible = false;// 添加
        }

        private void KJAQueryStatValueInfo_Load(object sender, EventArgs e)
        {
            // Defaults the range to end now and start AverageDataQueryTime hours earlier; this
            // reads m_CurReceiveSetting, which the five-argument constructor sets.
            dtpTimeTo.Value = DateTime.Now;
            DateTime Hour;
            Hour = new DateTime();
            DateTime Time;
            Time = new DateTime();
            Hour = DateTime.Now;
            Time = Hour.AddHours(-m_CurReceiveSetting.AverageDataQueryTime);
            dtpTimeFrom.Value = Time;

            // Chart and full screen stay disabled until a query returns data and a chart has been
            // created.
            tspViewResult.Enabled = false;
            tspFullScreen.Enabled = false;
        }
        //图表显示
        private void tspViewResult_Click(object sender, EventArgs e)
        {

            // The first click creates a new tab and adds it as index 1. Later clicks reuse that
            // tab, dispose the previous chart and put a fresh one in, so the tab holds one chart.
            string TabPageName = "图表实时值显示";
            TabPage pTabPageCur = IsAllTrue ? new TabPage(TabPageName) : tabViewResult.TabPages[1];

            TChart TChartRealDataView = new TChart();
            if (!IsAllTrue) pChartRealDataView.Dispose();
            TChartRealDataView.Parent = pTabPageCur;
            TChartRealDataView.Dock = DockStyle.Fill;
            pChartRealDataView = TChartRealDataView; 
            if(IsAllTrue)
            {
                tabViewResult.TabPages.Add(pTabPageCur);
            }
            tabViewResult.SelectedIndex = 1;

            // Plots the raw rows of the last query, not the aggregated grid values; with no rows
            // the tab shows an empty chart.
            if (pDataTable != null && pDataTable.Rows.Count > 0)
            {
                InitTChartPara pView = new InitTChartPara();
                pView.TChartSetDefaultParameter(TChartRealDataView);
                pView.AddTimeDataToChart(TChartRealDataView, pDataTable);
            }
            IsViewRealData = true;
            // From here on, the preview, export and full-screen handlers act on this chart.
            IsAllTrue = false;
            tspFullScreen.Enabled = true;
        }

        private void tspFullScreen_Click(object sender, EventArgs e)
        {
            // The button is enabled only after tspViewResult_Click has run, so this acts on the
            // chart in the second tab.
            InitTChartPara.FullScreen(pChartRealDataView );
        }
    }
}

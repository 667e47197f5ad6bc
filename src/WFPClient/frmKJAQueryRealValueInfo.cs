/*
 * Form for querying a mine sensor's stored real-time values over a time range. The parameterised
 * constructor stores the group, mine and sensor codes and the receive setting. Load fills the
 * default range from that setting. The load button queries the sensor's value table, binds the
 * result to the grid and keeps it in pDataTable. The chart button builds a second tab with a
 * TeeChart plot of that table. Preview and export act on whichever tab is selected.
 */
using System;
using System.Data;
using System.Windows.Forms;

using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.KJASystemInfo;
using System.Data.SqlClient;
using IXVOTEC.MSRP.CommonUI;
using IXVOTEC.MSRP.WFPCommon;

namespace IXVOTEC.MSRP.WFPClient
{
    public partial class frmKJAQueryRealValueInfo : Form
    {
        public frmKJAQueryRealValueInfo()
        {
            InitializeComponent();
            this.tabKJADataView.SelectedIndex = 0;
        }

        public frmKJAQueryRealValueInfo(string Group, string MineCode, string UserLoginID, string SensorCode, KJAReceiveSetting CurReceiveSetting)
        {
            InitializeComponent();
            this.m_GroupCode = Group;
            this.m_MineCode = MineCode;
            this.m_SensorCode = SensorCode;
            this.m_UserLoginID = UserLoginID;
            this.m_CurSetting = CurReceiveSetting;
            this.tabKJADataView.SelectedIndex = 0;
            // Both chart buttons stay disabled until data has been loaded and the chart has been
            // shown.
            this.tsbViewRealDataInDrawing.Enabled = false;
            this.tspFullScreen.Enabled = false;
        }

        private void LoadRealDataToListView(string Group, string MineCode, string SensorCode, DateTime MineTime, DateTime MaxTime, out DataTable pTDataTable)
        {
            try
            {
                DataTable dtToolTable;

                // Every group, mine and sensor has its own value table. Its name is joined into
                // the SQL text, while the time bounds are passed as parameters.
                string strTableName = KJAZipClassName.GetShortTableName((EnumTableName.KJ_TCGRealValueTableName), MineCode, Group, SensorCode);
                SqlConnection Conn = new SqlConnection(MSRPKJAConnInfo.KJAConnString);
                using (Conn)
                {
                    string strSql = "select DataValue,RecTime,Perp,SensorCode,KvValue from " + strTableName +
                        " where RecTime between @MineTime and @MaxTime";
                    SqlCommand Comm = new SqlCommand(strSql, Conn);
                    Comm.Parameters.AddWithValue("@MineTime", MineTime);
                    Comm.Parameters.AddWithValue("@MaxTime", MaxTime);
                    Conn.Open();
                    
                     SqlDataAdapter pDataAdapter = new SqlDataAdapter();
                     pDataAdapter.SelectCommand = Comm;

                     dtToolTable = new DataTable();
                     pDataAdapter.SelectCommand.ExecuteNonQuery();
                     pDataAdapter.Fill(dtToolTable);
                    // The grid is bound to the new table, replacing any earlier result.
                    this.grdRealDataView.DataSource = dtToolTable;
                    Conn.Close();
                }
                // Column 1 is RecTime, following the column order of the select.
                this.grdRealDataView.Columns[1].DefaultCellStyle.Format = "yyyy年MM月dd日 HH:mm:ss"; 
                pTDataTable = dtToolTable;
                // The caller passes this same field as the out argument, so both assignments set
                // pDataTable.
                this.pDataTable = pTDataTable;

            }
            catch (Exception ex)
            {
                this.pDataTable = null;
                // A null table on failure makes the load button disable the chart view.
                pTDataTable = null;
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnLoadRealData_Click(object sender, EventArgs e)
        {
            DateTime dt1 = this.dtpTimeFrom.Value;
            DateTime dt2 = this.dtpToTime.Value;
            // The times are swapped when given in reverse, because SQL BETWEEN with a later lower
            // bound returns no rows.
            if (dt2 < dt1)
            {
                System.DateTime dt3 = dt2; dt2 = dt1; dt1 = dt3;
            }
            this.LoadRealDataToListView(m_GroupCode, m_MineCode, m_SensorCode, dt1, dt2, out this.pDataTable);
            this.tsbViewRealDataInDrawing.Enabled = this.pDataTable != null;
        }      

        private void tspQuit_Click(object sender, EventArgs e)
        {
            // Closes the form that is active, which is this one when its own toolbar is clicked.
            Form.ActiveForm.Close();
        }

        private void tsbFilter_Click(object sender, EventArgs e)
        {
            frmGrdColSelect.GridColSelect(this.grdRealDataView, this);
        }

        private void tsbQuery_Click(object sender, EventArgs e)
        {
            frmFilterRow.FilterRow(this, grdRealDataView);
        }

        private void tsbPreview_Click(object sender, EventArgs e)
        {
            if (this.tabKJADataView.SelectedTab == this.tabKJADataView.TabPages[0])
            {
                CommonUI.SimpleReport.SimpleReport.PreviewReport(grdRealDataView, this.Text);
            }
            // The chart tab exists only after the chart button has been used once, so the page
            // count is checked first.
            if (this.tabKJADataView.TabPages.Count > 1 && this.tabKJADataView.SelectedTab == this.tabKJADataView.TabPages[1])
            {
                InitTChartPara.Preview(this.pChartRealDataView);
            }

        }

        private void tsbExport_Click(object sender, EventArgs e)
        {
            if (this.tabKJADataView.SelectedTab == this.tabKJADataView.TabPages[0])
            {
                CommonUI.SimpleReport.SimpleReport.ExportReport(grdRealDataView, this.Text);
            }
            if (this.tabKJADataView.TabPages.Count > 1 && this.tabKJADataView.SelectedTab == this.tabKJADataView.TabPages[1])
            {
                InitTChartPara.Export(this.pChartRealDataView);
            }
        }

        private void KJAQueryRealValueInfo_Load(object sender, EventArgs e)
        {
            this.dtpToTime.Value = DateTime.Now;
            DateTime ToTime;
            ToTime = new DateTime();
            DateTime FromTime;
            FromTime = new DateTime();
            ToTime = DateTime.Now;
            // Example: a RealDataQuerySegment of 1 sets the default range to the last hour before
            // now.
            FromTime =ToTime.AddHours(-m_CurSetting.RealDataQuerySegment); 
            dtpTimeFrom.Value = FromTime; 
            
        }

        private void tsbViewRealDataInDrawing_Click(object sender, EventArgs e)
        {
            string pPageTitle = "图表实时值显示";
            // The first click creates the chart tab. Later clicks reuse tab 1, and the old chart
            // is disposed before a new one takes its place.
            TabPage pTabPageRealDataView = IsAllTrue ? new TabPage(pPageTitle) : tabKJADataView.TabPages[1];
            Steema.TeeChart.TChart pRealDataView = new Steema.TeeChart.TChart();
            if (!IsAllTrue) pChartRealDataView.Dispose();
            pRealDataView.Parent = pTabPageRealDataView;
            pRealDataView.Dock = DockStyle.Fill;
            pChartRealDataView = pRealDataView;
            if (IsAllTrue == true)
            {
                tabKJADataView.TabPages.Add(pTabPageRealDataView);
            }
            tabKJADataView.SelectedIndex = 1;
            // With no rows the chart tab still appears, holding an empty chart.
            if (pDataTable != null && pDataTable.Rows.Count > 0)
            {
                InitTChartPara pInitTChartPara = new InitTChartPara();
                pInitTChartPara.TChartSetDefaultParameter(pRealDataView);
                pInitTChartPara.AddTimeDataToChart(pRealDataView, pDataTable);
            }
            IsViewRealData = true;
            IsAllTrue = false;
            tspFullScreen.Enabled = true;
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Full screen needs a chart, which exists only after the chart view has been shown.
            if (IsViewRealData)
            {
                InitTChartPara.FullScreen(pChartRealDataView);
            }
        }
        
        
    }
}

/*
 * Lets the user look up past outburst prediction records and view, print or export the sheets
 * stored with them. The checked criteria become a parameterized WHERE tail that btnQuery_Click
 * appends to a three-table join, and the result is bound to dgvQueryResult. Double-clicking a
 * result row reads that row's GeneralRID, loads each stored sheet blob into a new tab holding a
 * FlexCell grid, and replaces any tabs shown before. The toolbar print, preview and export
 * handlers work only on the grid in the selected tab. m_arrayAllWorkFaceBaseInfo and cboFaceName
 * stay index-aligned, so a combo index is also an array index.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

using ESRI.ArcGIS.Geodatabase;

using SystemConnConfig = IXVOTEC.MSRP.SystemConfig.MSRPBaseConfig;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.WFPCommon;
namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 查询工作面历史表单
    /// </summary>
    public partial class frmWorkFaceHistorySheet : Form
    {
        /// <summary>
        /// 所有工作面数组
        /// </summary>
        private System.Collections.ArrayList m_arrayAllWorkFaceBaseInfo = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmWorkFaceHistorySheet()
        {
            // InitializeComponent has to run first, because InitUiControl fills the combo boxes
            // and dialog that it creates.
            InitializeComponent();
            //初始化界面
            this.InitUiControl();
        }

        /// <summary>
        /// 查询工作面历史表单
        /// </summary>
        /// <param name="pParentForm"></param>
        public static void QueryWorkFaceHistorySheet(Form pParentForm)
        {
            // Each call makes a new instance and shows it modeless with the given owner, so
            // several query windows can be open at once.
            frmWorkFaceHistorySheet pWHSheetForm = new frmWorkFaceHistorySheet();
            pWHSheetForm.Show(pParentForm);
        }

        /// <summary>
        /// 初始化窗口界面
        /// </summary>
        private void InitUiControl()
        {
            //工作面名称初始化
            //获取所有工作面基础信息 
            m_arrayAllWorkFaceBaseInfo = MetadataLib.WorkFaceBaseInfo.GetAllWorkFaceBaseInfoOfArray(true);

            // Names are added in array order, so cboFaceName.SelectedIndex can index
            // m_arrayAllWorkFaceBaseInfo directly in CreateWhereCauseString; filtering or sorting
            // only one of the two breaks that mapping.
            for (int i = 0; i < m_arrayAllWorkFaceBaseInfo.Count; i++)
            {
                IXVOTEC.MSRP.MetadataLib.WorkFaceBaseInfo pFaceInfo = m_arrayAllWorkFaceBaseInfo[i] as IXVOTEC.MSRP.MetadataLib.WorkFaceBaseInfo;
                this.cboFaceName.Items.Add(pFaceInfo.WorkFaceName);
            }
            //如果有工作面数据，则默认选择第一项
            if (this.cboFaceName.Items.Count > 0)
            {
                // Selecting the first item keeps SelectedIndex at 0 or more, which the array
                // lookup in CreateWhereCauseString needs.
                this.cboFaceName.SelectedIndex = 0;
            }
            else//否则禁用查询按钮
            {
                // With no work faces SelectedIndex stays -1, and the array lookup in
                // CreateWhereCauseString would throw, so querying is blocked instead.
                this.btnQuery.Enabled = false;
            }
            // The order matters: index 0 and 1 are written into the SQL as the BoreUseType value
            // and match the CASE mapping in btnQuery_Click (0 预测孔, 1 校验孔).
            this.cboBoreUseType.Items.Add("预测孔");
            this.cboBoreUseType.Items.Add("校验孔");
            this.cboBoreUseType.SelectedIndex = 0;
            //初始化保存文件对话框
            this.saveDlg.Filter="Excel|*.xls|Pdf|*.pdf|Html|*.html";
        }

        /// <summary>
        /// 构造查询语句查询Where部分
        /// </summary>
        /// <param name="pParams">查询参数</param>
        /// <returns></returns>
        private string CreateWhereCauseString(List<SqlParameter> pParams)
        {
            // Builds only the part after the fixed join condition, so every clause starts with "
            // And"; with nothing checked it returns an empty string and the query returns every
            // joined row. Parameters are added to the caller's list in place, and each one matches
            // a placeholder in the text.
            string strExpr = "";
            //当前选中的工作面
            IXVOTEC.MSRP.MetadataLib.WorkFaceBaseInfo pFaceInfo = this.m_arrayAllWorkFaceBaseInfo[this.cboFaceName.SelectedIndex] as IXVOTEC.MSRP.MetadataLib.WorkFaceBaseInfo;
            //钻孔使用类型
            int nBoreType = cboBoreUseType.SelectedIndex;//0表示预测孔,1表示校验孔
            //录入人员
            string strInputPerson = cboInputPerson.Text.Trim();
            //测量日期的起止
            DateTime dtFrom = dtpFrom.Value.Date;
            // dtFrom is cut to midnight but dtTo keeps the picker's time of day, so a To value of
            // a day at 15:30 only matches GaugerDate up to 15:30 on that day.
            DateTime dtTo = dtpTo.Value;

            //确定查询语句
            if (this.chkWorkFaceName.Checked)
            {
                // Plain assignment is enough here because this is always the first clause that can
                // be added.
                strExpr = " And A.FaceID=@FaceID";
                pParams.Add(new SqlParameter("@FaceID", Convert.ToString(pFaceInfo.WorkFaceCode) ?? ""));
            }
            if (this.chkBoreUseType.Checked)
            {
                // The bore type goes in as the combo index number rather than as a parameter; the
                // DropDownList style limits it to 0 or 1.
                strExpr += " And BoreUseType="+ nBoreType;
            }
            if (this.chkOperator.Checked)
            {
                strExpr += " And A.OperatorID=@OperatorID";
                // The operator combo allows free text, and the trimmed text must equal the stored
                // OperatorID exactly, which is the value joined against C.LoginID.
                pParams.Add(new SqlParameter("@OperatorID", strInputPerson));
            }

            //时间范围
            if (this.chkMeasureDateFrom.Checked)
            {
                // Both date bounds are inclusive and independent, so either one can be used alone
                // as an open-ended range.
                strExpr += " And GaugerDate>=@DateFrom";
                pParams.Add(new SqlParameter("@DateFrom", dtFrom));
            }
            if (this.chkMeasureDateTo.Checked)
            {
                strExpr += " And GaugerDate<=@DateTo";
                pParams.Add(new SqlParameter("@DateTo", dtTo));
            }
            return strExpr;
        }

        /// <summary>
        /// 查询按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            //当前选中的工作面
            //取得相应的表的名字
            string strFaceTblName = IXVOTEC.MSRP.ZipName.ZipClassName.GetLayerFullName(EnumLayerName.enumWorkFaceBasicInfo);
            // Table names are resolved at run time from the layer enum, so the SQL has no fixed
            // schema names.
            string strTblName = IXVOTEC.MSRP.ZipName.ZipClassName.GetLayerFullName(EnumLayerName.enumOutburstPredictionSheet);
            string strTblNameOperator = IXVOTEC.MSRP.ZipName.ZipClassName.GetLayerFullName(EnumLayerName.enumUserInfo);

            //查询参数
            List<SqlParameter> pParams = new List<SqlParameter>();

            //构造SQL语句,两种钻孔查询语句不同
            string strSQL = "SELECT A.RID AS GeneralRID,OperationLogID AS 工作日志编码, "
                + "FaceName AS 工作面名称,"
                + "CycNumber AS 循环编号,"
                + "CASE BoreUseType "
                + "WHEN 0 THEN '预测孔' "
                + "WHEN 1 then '校验孔' "
                + "END AS 钻孔类型,"
                + "WorkFaceCoalThickness AS 工作面煤厚,"
                + "Ch4Instance AS 瓦斯情况,"
                + "Geography AS 地质情况,"
                + "GaugerName AS 测量人,GaugerDate AS 测量日期,DistanceToRefPoint AS 距参考点距离,A.OperatorID AS 操作员ID,C.Name AS 操作员,A.RcdTime AS 记录时间"
            + " FROM " + strTblName + " AS A," + strFaceTblName + " AS B," + strTblNameOperator + " AS C"
                + " WHERE A.FaceID=B.FaceID AND A.OperatorID=C.LoginID "
                + this.CreateWhereCauseString(pParams);
            
            // The SELECT aliases become the DataTable column names that the formatting below looks
            // up, and A.RID AS GeneralRID must stay the first column because
            // dgvQueryResult_DoubleClick reads Cells[0] as the key.
            try
            {
                // The connection is disposed when the using block ends, after Fill has copied all
                // rows into the DataTable.
                using (SqlConnection pConn = new SqlConnection(SystemConnConfig.Instance.MSRPSdeDBConnString))
                {
                    pConn.Open();
                    //查询
                    SqlCommand pCmd = new SqlCommand(strSQL, pConn);
                    pCmd.Parameters.AddRange(pParams.ToArray());
                    SqlDataAdapter pAdapter = new SqlDataAdapter(pCmd);

                    DataTable pDt = new DataTable();
                    pAdapter.Fill(pDt);

                    // Columns are generated from the DataTable on binding, so the name-based
                    // column settings below only work after this line; renaming an alias makes the
                    // lookup throw, and the catch reports it.
                    this.dgvQueryResult.DataSource = pDt;
                    this.dgvQueryResult.Refresh();
                }
                //隐藏GeneralRid字段
                this.dgvQueryResult.Columns["GeneralRID"].Visible = false;
                // The header text only shows if the column is made visible again, for example
                // through the field selector.
                this.dgvQueryResult.Columns["GeneralRID"].HeaderText="行标志符";

                //设置合适的宽度
                this.dgvQueryResult.Columns["工作日志编码"].Width = 120;
                this.dgvQueryResult.Columns["工作日志编码"].Visible = false;
                this.dgvQueryResult.Columns["工作面名称"].Width = 160;
                this.dgvQueryResult.Columns["循环编号"].Width = 80;
                this.dgvQueryResult.Columns["钻孔类型"].Width = 80;
                // "0.00" shows two decimals, so a thickness of 2.5 is displayed as 2.50.
                this.dgvQueryResult.Columns["工作面煤厚"].DefaultCellStyle.Format ="0.00";
                this.dgvQueryResult.Columns["工作面煤厚"].Width = 90;
                this.dgvQueryResult.Columns["距参考点距离"].DefaultCellStyle.Format = "0.00";
                this.dgvQueryResult.Columns["距参考点距离"].Width = 110;
                this.dgvQueryResult.Columns["操作员ID"].Visible = false;
                this.dgvQueryResult.Columns["操作员"].Width = 80;
                this.dgvQueryResult.Columns["记录时间"].Width = 120;
            }
            catch (Exception ex)
            {
                // Errors from any step, including the column setup after binding, end here, so the
                // grid may already show new data when this warning appears.
                MessageBox.Show("查询工作面历史突出预测表单失败:" + ex.Message,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 双击结果，加载相应的突出预测表单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvQueryResult_DoubleClick(object sender, EventArgs e)
        {
            this.tabCtrlMain.SelectedIndex = 0;

            //有数据
            try
            { 
                // Returns without touching the tabs when no row is selected or the hidden
                // GeneralRID cell is empty.
                if (this.dgvQueryResult.SelectedRows.Count == 0 || this.dgvQueryResult.SelectedRows[0].Cells[0].Value.ToString() == "")
                    return;

                //获取相应主键值
                this.tabCtrlMain.TabPages.Clear();
                // The tabs were just cleared, so the designer's 表一/表二 pages are gone from here on
                // and each stored sheet gets a new tab.
                int nRID = Convert.ToInt32(this.dgvQueryResult.SelectedRows[0].Cells[0].Value);
                string strTbl = ZipClassName.GetLayerFullName(EnumLayerName.enumOutburstPredictionSheetAttach);

                //取得各个表单
                using (SqlConnection pConn = new SqlConnection(SystemConnConfig.Instance.MSRPSdeDBConnString))
                {
                    // ORDER BY SheetNum makes the tabs appear in sheet-number order.
                    string strSQL = "SELECT SourceSheet,SheetNum FROM " + strTbl + " WHERE GeneralRID=" + nRID + " ORDER BY SheetNum";
                    
                    pConn.Open();
                    //查询
                    SqlCommand pCmd = new SqlCommand(strSQL, pConn);
                    SqlDataReader pRd = pCmd.ExecuteReader();

                    while (pRd.Read())
                    {
                        System.Byte[] arrData = new System.Byte[0];
                        // A NULL blob becomes an empty array, so its tab is still created but its
                        // grid is not loaded.
                        arrData = pRd.IsDBNull(0) ? arrData : (byte[])pRd[0];//SOURCE表
                        // SheetNum indexes CUpperSheetPostfixNum to build the tab title suffix.
                        int AttachNum = pRd.GetInt32(1);
                        //获取TabPage的名称
                        string tabPageNme = "表单" + OutburstSheetUtil.CUpperSheetPostfixNum[AttachNum];
                        //为每个页面创建一个TabPage
                        TabPage tabAttachSheet = new TabPage(tabPageNme);
                        tabCtrlMain.TabPages.Add(tabAttachSheet);
                        //创建一个FlexCell然后添加到TabPage页面上面
                        FlexCell.Grid grdAttach = new FlexCell.Grid();
                        // A 1×1 grid stays as the empty placeholder when no data is loaded, and
                        // the toolbar handlers reject it through their Rows <= 1 check.
                        grdAttach.Rows = 1;
                        grdAttach.Cols = 1;
                        grdAttach.Dock = DockStyle.Fill;
                        tabAttachSheet.Controls.Add(grdAttach);

                        //加载EXCEL内容
                        if (arrData.Length > 0) OutburstSheetUtil.LoadFlexFileFromBlod(grdAttach, arrData);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors partway through leave the tabs added so far in place.
                MessageBox.Show("加载工作面历史突出预测表单失败:" + ex.Message + ",请与开发商联系",
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 字段选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbField_Click(object sender, EventArgs e)
        {
            // Column visibility is handled by the shared column-selection dialog, working directly
            // on dgvQueryResult.
            IXVOTEC.MSRP.CommonUI.frmGrdColSelect.GridColSelect(this.dgvQueryResult, this);
        }

        /// <summary>
        /// 打印设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbPrintSet_Click(object sender, EventArgs e)
        {
            try
            {
                TabPage pCurTab = this.tabCtrlMain.SelectedTab;
                // Only a tab holding exactly one control is accepted, which fits both the tabs
                // built on double-click and the designer tabs; if no tab is selected, the
                // exception that follows is reported by the same message box.
                if (pCurTab.Controls.Count == 0 || pCurTab.Controls.Count > 1)
                {
                    throw new Exception("没有可以打印的突出预测表单");
                }
                Control pC = pCurTab.Controls[0];
                FlexCell.Grid pFlexGrid = pC as FlexCell.Grid;

                // Rows <= 1 treats the 1×1 placeholder as empty; the designer grids start with
                // Rows = 2 and so pass this check.
                if (pFlexGrid == null || pFlexGrid.Rows <= 1)
                {
                    throw new Exception("没有可以打印的突出预测表单");
                }

                // Page setup is kept by this grid instance only, so every tab has its own
                // settings.
                pFlexGrid.ShowPageSetupDialog();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("在打印工作面突出预测表单过程中发生错误:" + ex.Message,
                                            Application.ProductName,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 单击打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            try
            {
                TabPage pCurTab = this.tabCtrlMain.SelectedTab;
                if (pCurTab.Controls.Count == 0 || pCurTab.Controls.Count > 1)
                {
                    throw new Exception("没有可以打印的突出预测表单");
                }
                Control pC = pCurTab.Controls[0];
                FlexCell.Grid pFlexGrid = pC as FlexCell.Grid;

                if (pFlexGrid == null || pFlexGrid.Rows <= 1)
                {
                    throw new Exception("没有可以打印的突出预测表单");
                }

                // Same checks as page setup, then prints the selected tab's grid.
                pFlexGrid.Print();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("在打印工作面突出预测表单过程中发生错误:" + ex.Message,
                                            Application.ProductName,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbPreview_Click(object sender, EventArgs e)
        {
            try
            {
                TabPage pCurTab = this.tabCtrlMain.SelectedTab;
                if (pCurTab.Controls.Count == 0 || pCurTab.Controls.Count > 1)
                {
                    throw new Exception("没有可以打印预览的突出预测表单");
                }
                Control pC = pCurTab.Controls[0];
                FlexCell.Grid pFlexGrid = pC as FlexCell.Grid;

                if (pFlexGrid == null || pFlexGrid.Rows <= 1)
                {
                    throw new Exception("没有可以打印预览的突出预测表单");
                }

                // Same checks as printing, then opens the grid's print preview.
                pFlexGrid.PrintPreview();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("在打印预览工作面突出预测表单过程中发生错误:" + ex.Message,
                                            Application.ProductName,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbExport_Click(object sender, EventArgs e)
        {
            try
            {
                TabPage pCurTab = this.tabCtrlMain.SelectedTab;
                if (pCurTab.Controls.Count == 0 || pCurTab.Controls.Count > 1)
                {
                    throw new Exception("没有可以导出的突出预测表单");
                }
                Control pC = pCurTab.Controls[0];
                FlexCell.Grid pFlexGrid = pC as FlexCell.Grid;

                if (pFlexGrid == null || pFlexGrid.Rows <= 1)
                {
                    throw new Exception("没有可以导出的突出预测表单");
                }
                // The text of the cell at row 1, column 1 becomes the default file name in the
                // save dialog.
                FlexCell.Cell pCellT1 = pFlexGrid.Cell(1, 1);
                string strT1 = pCellT1.Text;

                this.saveDlg.FileName = strT1;
                this.saveDlg.Title = "导出工作面突出预测表单";
                if (this.saveDlg.ShowDialog() == DialogResult.OK)
                {
                    // FilterIndex starts at 1 and follows the filter order set in InitUiControl: 1
                    // Excel, 2 PDF, 3 HTML.
                    switch (this.saveDlg.FilterIndex)
                    {
                        case 1:
                            pFlexGrid.ExportToExcel(this.saveDlg.FileName, false, false);//使用Excel格式，不带标题和列头
                            break;
                        case 2:
                            pFlexGrid.ExportToPDF(this.saveDlg.FileName);
                            break;
                        case 3:
                            pFlexGrid.ExportToHTML(this.saveDlg.FileName);
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("在导出工作面突出预测表单过程中发生错误:" + ex.Message,
                                            Application.ProductName,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbExit_Click(object sender, EventArgs e)
        {
            // Closing the form also disposes it and its grids, because it was shown modeless.
            this.Close();
        }

        /// <summary>
        /// 重置条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnResult_Click(object sender, EventArgs e)
        {
            
            // Reset only unchecks the criteria and clears the operator text; the work-face,
            // bore-type and date selections keep their values but are ignored by
            // CreateWhereCauseString while unchecked.
            this.chkBoreUseType.Checked = false;
            this.chkMeasureDateFrom.Checked = false;
            this.chkMeasureDateTo.Checked = false;
            this.chkOperator.Checked = false;
            this.chkWorkFaceName.Checked=false;
            this.cboInputPerson.Text = "";
            
        }
    }
}

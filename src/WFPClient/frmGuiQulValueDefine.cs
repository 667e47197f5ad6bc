/*
 * Provides a dialog for giving numeric weights to qualitative indicators. Each DefineGuiQul
 * overload builds the form, takes the definition time from the database server clock and the
 * definer's name from the user table, loads every indicator with PropertyType=1 into the grid, and
 * shows the form modally; the overload that takes an indicator also loads its base fields and its
 * stored weight rows. On Leave, the text in cboQulName is parsed into m_QulExpressionArray, and
 * any later edit resets that array to null. Saving replaces all rows for the current indicator
 * with one row per parsed entry. Clicking a grid row makes that indicator current and reloads its
 * rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using IXVOTEC.MSRP.ZipName;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.CommonUI;
using IXVOTEC.MSRP.CommonUI.SimpleReport;
namespace IXVOTEC.MSRP.WFPClient
{
    class frmGuiQulValueDefine: Form
    {
        /// <summary>
        /// Login ID of the caller. It is the parameter for looking up the display name, and it is
        /// written as DefPerson on every saved row.
        /// </summary>
        private string m_UserID;
        /// <summary>
        /// Parsed form of the cboQulName text, one entry per weight row to save. Null means the
        /// current text has not been validated, and tlbSave_Click refuses to save while it stays
        /// null.
        /// </summary>
        private string[] m_QulExpressionArray;
        /// <summary>
        /// Indicator being edited. It is null after the first DefineGuiQul overload until a grid
        /// row is clicked; save, delete and validation all return early while it is null.
        /// </summary>
        private IXVOTEC.MSRP.WFPCommon.QulGuiInfo m_CurQulGuiInfo;
        private ArrayList m_QulGuiValueInfoArray;

        private ToolStripContainer toolStripContainer1;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private StatusStrip statusStrip1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private DataGridView dgvQulGuiInfo;
        private ListView lvwCurGuiQulDefine;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ContextMenuStrip ctmQulGuiDefine;
        private ToolStripMenuItem ctmItemAddNew;
        private ToolStripMenuItem ctmItemModify;
        private ToolStripMenuItem ctmItemDelete;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label8;
        private TextBox txtDefPerson;
        private Label label7;
        private Label label5;
        private TextBox txtGuiEnName;
        private Label label3;
        private TextBox txtGuiChName;
        private Label label1;
        private TextBox txtGuiID;
        private Label label2;
        private DateTimePicker dtpDefTime;
        private Label label9;
        private Panel panel1;
        private Button btnQulValueInfo;
        private Panel panel2;
        private RadioButton rbReverse;
        private RadioButton radioButton1;
        private ComboBox cboQulName;
        private ToolStrip toolStrip2;
        private ToolStripButton tsbAddNew;
        private ToolStripButton tlbSave;
        private ToolStripButton tlbDelete;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tlbExport;
        private ToolStripButton tlbPreview;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton tlbSearch;
        private ToolStripButton tlbField;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tlbExit;
        private Panel panel3;
        private TextBox txtOpHelp;
        /// <summary>
        /// Holds the components that need disposal with the form, such as the context menu; Dispose
        /// releases it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Only builds the controls; loading data is left to the static DefineGuiQul overloads.
        /// </summary>
        public frmGuiQulValueDefine()
        {
            InitializeComponent();
        }
       
        //定性指标量化，适用于新加指标
        public static void DefineGuiQul(string UserID,Form ParentForm)
        {
            // This overload leaves m_CurQulGuiInfo null, so nothing can be validated, saved or
            // deleted until the user clicks an indicator in the grid.
            frmGuiQulValueDefine f = new frmGuiQulValueDefine();
            f.m_UserID=UserID;
            SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            try
            {
                conn.Open();
                // GetDate() runs on the database server, so the displayed definition time comes
                // from the server clock rather than the client's.
                string SQLTime = "Select GetDate()";
                SqlCommand cmdtime = new SqlCommand(SQLTime, conn);
                SqlDataReader readertime= cmdtime.ExecuteReader();
                if (readertime.Read())
                {
                    f.dtpDefTime.Value = Convert.ToDateTime(readertime[0]);
                }
            }
            finally
            {
                if (conn != null)
                    conn.Dispose();
            }
            // The table name is resolved through ZipClassName, while the login ID goes in as a
            // parameter.
            string SQL = "Select Name From " + ZipName.ZipClassName.GetLayerFullName(EnumLayerName.SDEGGG_W_USERINFO) + " Where LoginID=@LoginID";
           conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(SQL, conn);
                // A null user ID becomes an empty string so the parameter always carries a value;
                // when no row matches, txtDefPerson stays empty.
                cmd.Parameters.AddWithValue("@LoginID", f.m_UserID ?? "");
                SqlDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                 f.txtDefPerson.Text = reader[0].ToString();
                }
                reader.Close();
            }
            finally
            {
                if (conn != null)
                    conn.Dispose();
            }
           // The grid must be bound before InitDataGridView runs, because that method addresses
           // columns by the aliases of the loaded query.
           f.LoadQulGuiInfoToDataViewGrid();
           f.InitDataGridView();
           f.ShowDialog(ParentForm);
        }

       //对定性指标进行量化
        public static void DefineGuiQul(IXVOTEC.MSRP.WFPCommon.QulGuiInfo pQulGuiInfo, Form ParentForm,string UserID)
        {
            frmGuiQulValueDefine f = new frmGuiQulValueDefine();
            f.m_CurQulGuiInfo = pQulGuiInfo;
            f.m_UserID = UserID;
            //输入类型为下拉框选择，量化表达式不能输入，已经规定值为0或1
            if (pQulGuiInfo.GuiInputType == EnumGuiInputType.数字下拉框选择)
            {
                // Disabling panel1 also disables its children, the order radio buttons in panel2
                // and the show button.
                f.panel1.Enabled = false;
            }
            else
            {
                f.panel1.Enabled = true;
            }
            //给定性指标量化定义人赋值
            SqlConnection connTime = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            try
            {
                connTime.Open();
                string SQLTime = "Select GetDate()";
                SqlCommand cmdtime = new SqlCommand(SQLTime, connTime);
                SqlDataReader readertime = cmdtime.ExecuteReader();
                if (readertime.Read())
                {
                    f.dtpDefTime.Value = Convert.ToDateTime(readertime[0]);
                }
            }
            finally
            {
                if (connTime != null)
                    connTime.Dispose();
            }
            string SQL = "Select Name From " + ZipName.ZipClassName.GetLayerFullName(EnumLayerName.SDEGGG_W_USERINFO) + " Where LoginID=@LoginID";
            SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(SQL, conn);
                cmd.Parameters.AddWithValue("@LoginID", f.m_UserID ?? "");
                SqlDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    f.txtDefPerson.Text = reader[0].ToString();
                }
                reader.Close();
            }
            finally
            {
                if (conn != null)
                    conn.Dispose();
            }
             
            //加载基本信息和量化信息 
            f.LoadQulGuiInfoToDataViewGrid();
            f.InitDataGridView();
            // Needs m_CurQulGuiInfo, which is set above; the list load after it also rebuilds the
            // cboQulName text from the stored rows.
            f.LoadQulGuiBaseInfoToUI();
            f.LoadQulGuiInfoToListView();
            f.ShowDialog(ParentForm);
        }

        /// <summary>
        /// 加载定性指标全局信息
        /// </summary>
        private void LoadQulGuiInfoToDataViewGrid()
        {
            // Loads the grid. Each coded column is resolved to its display name by a correlated
            // subquery against the common-info table, matched on TypeName and on a TableEnum
            // containing the layer name. The Chinese aliases are the column keys that
            // InitDataGridView and dgvQulGuiInfo_Click use.
            string SQL, FullLayerName, GuiCommonInfoFullLayerName, TypeEnum;

            try
            {
                using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    //判断数据库连接是否成功
                    conn.Open();
                    FullLayerName = ZipName.ZipClassName.GetLayerFullName(EnumLayerName.SDEGGG_W_WFPGUIINFO);
                    GuiCommonInfoFullLayerName = ZipName.ZipClassName.GetLayerFullName(EnumLayerName.SDEGGG_W_WFPGuiCommonInfo);
                    TypeEnum = EnumLayerName.SDEGGG_W_WFPGUIINFO.ToString();
                    SQL = "Select GuiID  As 指标编号, ChName As 指标中文名称,EnName as 指标英文名称,GuiUnit as 指标单位"
                          + ",(Select ClassName From " + GuiCommonInfoFullLayerName + " As B Where B.ClassCode=A.EffectType and B.TypeName='EffectType' And TableEnum LIKE '%"+ TypeEnum+ "%') as 指标作用类型"
                          + ",(Select ClassName From " + GuiCommonInfoFullLayerName + " As B Where ClassCode=A.PurposeType and B.TypeName='PurposeType' And TableEnum LIKE '%" + TypeEnum + "%') as 指标用途类型"
                          + ",(Select ClassName From " + GuiCommonInfoFullLayerName + " As B Where ClassCode=A.PropertyType and B.TypeName='PropertyType' And TableEnum LIKE '%" + TypeEnum + "%') as 指标属性类型"
                          + ",(Select ClassName From " + GuiCommonInfoFullLayerName + " As B Where ClassCode=A.DimensionType and B.TypeName='DimensionType'And TableEnum LIKE '%" + TypeEnum + "%') as 指标空间类型"
                          + ",(Select ClassName From " + GuiCommonInfoFullLayerName + " As B Where ClassCode=A.PhysicsType and B.TypeName='PhysicsType' And TableEnum LIKE '%" + TypeEnum + "%') as 指标物理类型"
                          + ",(Select ClassName From " + GuiCommonInfoFullLayerName + " As B Where ClassCode=A.IsDirectPrewarning and B.TypeName='IsDirectPrewarning' And TableEnum LIKE '%" + TypeEnum + "%') as 是否直接用于预警"
                          + ",(Select ClassName From " + GuiCommonInfoFullLayerName + " As B Where ClassCode=A.GuiProcessType and B.TypeName='ProcessType' And TableEnum LIKE '%" + TypeEnum + "%') as 指标处理类型"
                          + ",(Select ClassName From " + GuiCommonInfoFullLayerName + " As B Where ClassCode=A.InputType and B.TypeName='InputType' And TableEnum LIKE '%" + TypeEnum + "%') as 指标输入类型"
                          + ",CalcExpression as 计算型指标表达式"
                          + ",(Select ClassName From " + GuiCommonInfoFullLayerName + " As B Where ClassCode=A.IsInputVisible and B.TypeName='IsInputVisible' And TableEnum LIKE '%" + TypeEnum + "%') as 输入是否可见"
                          + ",(Select ClassName From " + GuiCommonInfoFullLayerName + " As B Where ClassCode=A.IsOutputVisible and B.TypeName='IsOutputVisible' And TableEnum LIKE '%" + TypeEnum + "%') as 输出是否可见"
                          + ",ProcessPRI as 指标处理优先级,DefPerson as 定义者,DefTime as 定义时间,Remark as 备注 FROM " + FullLayerName + " as A Where PropertyType=1";
                    SqlDataAdapter dap = new SqlDataAdapter(SQL, conn);
                    DataTable tb = new DataTable();
                    dap.Fill(tb);
                    dgvQulGuiInfo.DataSource = tb;
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged, so the grid keeps whatever data source it had before.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        //初始化定性指标全局用户界面，调整列宽，以及不显示列
        private void InitDataGridView() {
            // Each width is set by the alias produced in LoadQulGuiInfoToDataViewGrid; the
            // expression and remark columns stay bound but are hidden.
            dgvQulGuiInfo.Columns["指标编号"].Width = 80;
            dgvQulGuiInfo.Columns["指标中文名称"].Width = 140;
            dgvQulGuiInfo.Columns["指标英文名称"].Width = 120;
            dgvQulGuiInfo.Columns["指标单位"].Width = 80;
            dgvQulGuiInfo.Columns["指标作用类型"].Width = 120;
            dgvQulGuiInfo.Columns["指标用途类型"].Width = 120;
            dgvQulGuiInfo.Columns["指标属性类型"].Width = 120;
            dgvQulGuiInfo.Columns["指标空间类型"].Width = 120;
            dgvQulGuiInfo.Columns["指标物理类型"].Width = 120;
            dgvQulGuiInfo.Columns["是否直接用于预警"].Width = 160;
            dgvQulGuiInfo.Columns["指标处理类型"].Width = 120;
            dgvQulGuiInfo.Columns["指标输入类型"].Width = 120;
            dgvQulGuiInfo.Columns["计算型指标表达式"].Visible = false;
            dgvQulGuiInfo.Columns["输入是否可见"].Width = 120;
            dgvQulGuiInfo.Columns["输出是否可见"].Width = 120;
            dgvQulGuiInfo.Columns["指标处理优先级"].Width = 140;
            dgvQulGuiInfo.Columns["定义者"].Width = 80;
            dgvQulGuiInfo.Columns["定义时间"].Width = 120;
            dgvQulGuiInfo.Columns["备注"].Visible = false;
        }

        //将基本信息加载到用户界面值
        private void LoadQulGuiBaseInfoToUI()
        {
            // The ID is stored as a number and shown as text in a read-only box.
            txtGuiChName.Text = m_CurQulGuiInfo.GuiChName;
            txtGuiEnName.Text = m_CurQulGuiInfo.GuiEnName;
            txtGuiID.Text =m_CurQulGuiInfo.GuiID.ToString();
        }

        //将定性指标量化信息加载到用户界面
        private void LoadQulGuiInfoToListView()
        {
            // Fills the list with the stored rows and rebuilds the threshold list the user
            // originally typed. For text input, the stored names have the forms "x<a", "b>=x>=a"
            // and "x>b"; splitting on 'x' recovers a and b, and a value is added only when it
            // differs from the last one collected. Example: rows "x<1", "5>=x>=1", "x>5" give [1],
            // then [1,5], and the third row adds nothing, so the box shows "1,5".
            string SQL;
            ArrayList pArray;
            try
            {
                //清除列表
                lvwCurGuiQulDefine.Items.Clear();
                //查询定性指标量化信息
                SQL = "Select * from " + ZipName.ZipClassName.GetLayerFullName(EnumLayerName.SDEGGG_W_WFPQULGUIINFO)
                      + @" Where GuiID=" + m_CurQulGuiInfo.GuiID + "";
                pArray = new ArrayList();
                SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                try
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand(SQL, conn);
                    SqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        //加载到列表
                        ListViewItem lvItem = lvwCurGuiQulDefine.Items.Add(reader["QulID"].ToString());
                        lvItem.SubItems.Add(reader["QulName"].ToString());
                        // The weight is converted with Convert.ToInt32; a conversion failure ends
                        // the load, is logged by the outer catch, and leaves the list partly
                        // filled.
                        lvItem.SubItems.Add(Convert.ToInt32(reader["QulValue"]).ToString());
                        lvItem.SubItems.Add(reader["DefPerson"].ToString());
                        lvItem.SubItems.Add(reader["DefTime"].ToString());
                        //如果是下拉框解析到下拉框类型
                        if (m_CurQulGuiInfo.GuiInputType == EnumGuiInputType.数字下拉框选择)
                        {
                            // For dropdown input the stored names are the labels themselves, so
                            // they are collected unchanged.
                            pArray.Add(reader["QulName"].ToString());
                        }
                        //如果是文本输入类型，则解析出是否正序和临界值
                        else
                        {
                            string str = reader["QulName"].ToString();
                            string[] strarr = str.Split('x');
                            if (strarr.Length > 1)
                            {
                                if (strarr[0] == "")
                                {
                                    // "x<a" splits into "" and "<a", and dropping the first
                                    // character leaves a; "x>b" takes the same path.
                                    double dt = Convert.ToDouble(strarr[1].Substring(1));
                                    if (pArray.Count == 0)
                                    {
                                        pArray.Add(dt);
                                        //确定量化顺序
                                        if (Convert.ToInt32(reader["QulValue"]) == 0 && m_CurQulGuiInfo.GuiInputType == EnumGuiInputType.文本框输入)
                                        {
                                            rbReverse.Checked = false;
                                        }
                                        else
                                        {
                                            rbReverse.Checked = true;
                                        }
                                    }
                                    else
                                    {
                                        if (Convert.ToDouble(pArray[pArray.Count - 1]) != dt)
                                        {
                                            pArray.Add(dt);
                                        }
                                    }
                                }
                                else
                                {
                                    // "b>=x>=a" splits into "b>=" and ">=a"; trimming two
                                    // characters from each side yields b and a.
                                    double dt1 = Convert.ToDouble(strarr[0].Substring(0, strarr[0].Length - 2));
                                    double dt2 = Convert.ToDouble(strarr[1].Substring(2));
                                    if (Convert.ToDouble(pArray[pArray.Count - 1]) != dt1)
                                    {
                                        pArray.Add(dt1);
                                    }
                                    else if (Convert.ToDouble(pArray[pArray.Count - 1]) != dt2)
                                    {
                                        pArray.Add(dt2);
                                    }
                                }
                            }
                        }
                    }
                    conn.Close();
                }
                finally
                {
                    if (conn != null)
                        conn.Dispose();
                }
                // Joins the collected values with commas, e.g. [1,5] becomes "1,5". When nothing
                // was collected, cboQulName keeps its previous text.
                string SQLStr = "";
                //用户界面表达式
                if (pArray.Count > 0)
                {
                    for (int i = 0; i < pArray.Count - 1; i++)
                    {
                        SQLStr = SQLStr + pArray[i].ToString() + "," ;
                    }
                    SQLStr = SQLStr+pArray[pArray.Count - 1];
                    // Assigning Text raises TextChanged, which resets m_QulExpressionArray to
                    // null, so a later save re-parses this rebuilt text through cboQulName_Leave.
                    cboQulName.Text = SQLStr;
                }
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
         }

        //对double数据进行排序
        private void SortDoubleArray(double[] DoubleArray)
        {
            // Sorts in place in ascending order. Each position i is compared with every later
            // position and swapped whenever the later value is smaller. Example [5,1,3]: i=0 gives
            // [1,5,3]; i=1 gives [1,3,5]. Duplicates are kept, so "1,1" produces the range
            // "1>=x>=1".
            double dtvalue;
            for (int i = 0; i < DoubleArray.Length; i++)
            {
                for (int j = i; j <DoubleArray.Length; j++)
                {
                    if (DoubleArray[i] > DoubleArray[j])
                    {
                        dtvalue = DoubleArray[i];
                        DoubleArray[i] = DoubleArray[j];
                        DoubleArray[j] = dtvalue;
                    }
                }
            }
        }

        //定性指标量化定义Tool菜单
        #region tlbStripGuiDefine
        //添加新的量化定义
        private void tlbAddNew_Click(object sender, EventArgs e)
        {
            // The designer disables tsbAddNew. Clearing the text raises TextChanged when the text
            // actually changes, which nulls the array again. Unchecking rbReverse re-runs
            // validation, and with empty text that disables tlbSave.
            m_QulGuiValueInfoArray = new ArrayList();
            m_QulExpressionArray = new string[0];
            cboQulName.Text = "";
            rbReverse.Checked = false;
        }

        //保存定性指标量化信息
        private void tlbSave_Click(object sender, EventArgs e)
        {
            if (m_CurQulGuiInfo == null)
                return;

            //如果没有确定临界值，先校验量化说明
            if (m_QulExpressionArray == null)
            {
                // Parses the current text when it has not been validated since the last edit. On a
                // parse error, Leave shows its own warning and leaves the array null, so the
                // message below follows.
                cboQulName_Leave(this,new EventArgs());
            }
            //如果没有确定临界值，不能保存
            if (m_QulExpressionArray == null)
            {
                MessageBox.Show("请首先输入量化说明","系统提示");
            }
            //添加量化定义
            else
            {
                //删除与添加在同一事务中：添加失败时保留原有的量化定义
                SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                SqlTransaction pTrans = null;
                #region 删除所有量化定义
                try
                {
                    string delSQL = "DELETE FROM " + ZipName.ZipClassName.GetLayerFullName(EnumLayerName.SDEGGG_W_WFPQULGUIINFO) + " Where GuiID='" + m_CurQulGuiInfo.GuiID + "'";
                    //判断数据库连接是否成功
                    conn.Open();
                    // The transaction begun here is passed to the delete and to every AddNewToDB
                    // call, so nothing becomes permanent before the Commit after the loop.
                    pTrans = conn.BeginTransaction();
                    SqlCommand Cmd = new SqlCommand(delSQL,conn,pTrans);
                    Cmd.ExecuteNonQuery();
                    // The list is cleared before the inserts commit; it is refilled from the
                    // database at the end of this method.
                    lvwCurGuiQulDefine.Items.Clear();
                }
                    //执行查询语句发生异常
                catch (Exception ex)
                {
                    // A failure here is only logged, and the insert loop below still runs.
                    EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                }
                #endregion
                try
                {
                    for (int i = 0; i < m_QulExpressionArray.Length; i++)
                    {
                        QulGuiValueInfo pGuiValueInfo = new QulGuiValueInfo ();
                        pGuiValueInfo.ToQulGuiInfo = m_CurQulGuiInfo;
                        //是否反向量化
                        if (!rbReverse.Checked)
                        {
                            // Forward order gives entry i weight i; reverse gives n-1-i. For "1,5"
                            // on text input, the three entries "x<1", "5>=x>=1" and "x>5" get
                            // 0,1,2 forward or 2,1,0 reverse, matching the text cboQulName_Leave
                            // shows.
                            pGuiValueInfo.QulValue =(IXVOTEC.MSRP.MetadataLib.EnumQulGuiScore)i;
                        }
                        else
                        {
                            pGuiValueInfo.QulValue = (EnumQulGuiScore)(m_QulExpressionArray.Length - i - 1);
                        }

                        pGuiValueInfo.QulName = m_QulExpressionArray[i];
                      
                        //如果是文本框输入解析表达式
                        if (pGuiValueInfo.ToQulGuiInfo.GuiInputType == EnumGuiInputType.文本框输入)
                        {
                            // Only text-box indicators store the range as an expression; dropdown
                            // labels are stored as names only.
                            pGuiValueInfo.QulExpression = m_QulExpressionArray[i];
                        }

                        // DefPerson receives the login ID, not the display name shown in
                        // txtDefPerson.
                        pGuiValueInfo.DefPerson = m_UserID;
                        pGuiValueInfo.AddNewToDB(pTrans);
                    }
                    pTrans.Commit();
                    conn.Close();
                }
                catch (Exception ex)
                {
                    // Closing the connection ends the uncommitted transaction, so the earlier
                    // delete is rolled back together with any partial inserts.
                    conn.Close();
                    EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                    MessageBox.Show("保存定性指标" + m_CurQulGuiInfo.GuiChName + "的量化信息失败:" + '\n' + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                //加载到用户界面
                try
                {
                   // Reloads from the database, so the list shows what is actually stored whether
                   // or not the commit succeeded.
                   LoadQulGuiInfoToListView();
                }
                catch (Exception ex)
                {
                    EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                }
            }
        }

        //删除当前量化定义
        private void tlbDelete_Click(object sender, EventArgs e)
        {
            // Also handles the context menu's delete item.
            if (m_CurQulGuiInfo == null)
            {
                return;
            }
            try
            {
                // When any work face uses the indicator, the names are gathered into one message
                // and thrown, so the catch below reports them in the same error box and nothing is
                // deleted.
                ArrayList pArraylist = m_CurQulGuiInfo.WorkFaceUsingCurrentGui();
                if (pArraylist != null && pArraylist.Count > 0)
                {
                    string pStr = "定性指标\"" + m_CurQulGuiInfo.GuiChName + "\"正在被以下工作面使用:\r\n";
                    foreach (string str in pArraylist)
                        pStr = pStr + str + "\r\n";
                    throw new Exception(pStr);
                }

                using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {

                    // Removes every weight row for the indicator in a single statement, without a
                    // transaction.
                    string delSQL = "DELETE FROM " + ZipName.ZipClassName.GetLayerFullName(EnumLayerName.SDEGGG_W_WFPQULGUIINFO) + " Where GuiID='" + m_CurQulGuiInfo.GuiID + "'";
                    conn.Open();
                    SqlCommand Cmd = new SqlCommand(delSQL, conn);
                    Cmd.ExecuteNonQuery();
                    conn.Close();
                }
                // The list is cleared only after the delete has run without an exception.
                lvwCurGuiQulDefine.Items.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show("删除定性指标" + m_CurQulGuiInfo.GuiChName + "的所有量化信息失败:" + '\n' + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        //显示量化表达式
        private void btnQulValueInfo_Click(object sender, EventArgs e)
        {
            // Tag holds the range-and-weight text built by cboQulName_Leave. It is cleared only
            // when the entered text is empty.
            if (btnQulValueInfo.Tag!=null)
            {
                MessageBox.Show("以下是指标量化信息:"+'\n'+btnQulValueInfo.Tag.ToString());
            }
        }

        //验证量化定性指标
        private void cboQulName_Leave(object sender, EventArgs e)
        {
            try
            {
                if (m_CurQulGuiInfo == null)
                    return;
                string str = cboQulName.Text.Trim().ToString();
                string allStr = "";
                //用户界面没有输入表达式
                if (str == "")
                {
                    // Empty input disables saving until a non-empty value is validated.
                    btnQulValueInfo.Tag = null;
                    tlbSave.Enabled = false;
                    return;
                }
                else
                {
                    tlbSave.Enabled = true;
                }
                //分割出量化值
                string[] strarr;
                // An ASCII comma takes priority, then a full-width comma, and otherwise spaces
                // separate the values. Example: "1,5" gives ["1","5"].
                if (str.Contains(","))
                {
                  strarr  = str.Split(',');
                }else if (str.Contains("，"))
                {
                    strarr = str.Split('，');
                } 
                else
                {
                    strarr = str.Split(' ');
                }
                if (strarr.Length == 0)
                {return;}
                // n thresholds split the number line into n+1 ranges, so the array holds one entry
                // per range.
                if (strarr.Length == 1)
                {m_QulExpressionArray = new string[2];}
                else{
                    m_QulExpressionArray = new string[strarr.Length+1];
                    }
                //如果下拉框输入类型,量化表达式不能输入，读取到QulArr
                if (m_CurQulGuiInfo.GuiInputType == EnumGuiInputType.数字下拉框选择)
                {
                    // Dropdown labels replace the sized array and are used as they are, weighted
                    // by position. Example: "无,一般,严重" gives weights 0, 1 and 2.
                    m_QulExpressionArray = strarr;
                    for (int i = 0; i < strarr.Length; i++)
                    {
                        allStr = allStr + strarr[i] + " 权值:" + i + '\n';
                    }
                    btnQulValueInfo.Tag = allStr;
                }
                //输入浮点数类型,才能输入量化表达式,需要解析到QulArr
                else
                {
                    double[] pDtArr = new double[strarr.Length];
                    for (int i = 0; i < strarr.Length; i++)
                    {
                        // Non-numeric input throws here; the catch below then nulls the array and
                        // warns the user.
                        pDtArr[i] =Convert.ToDouble(strarr[i]);
                    }
                    //对量化值排序
                    SortDoubleArray(pDtArr);
                    //量化顺序正序
                    if (!rbReverse.Checked)
                    {
                        // Example: "5,1" sorts to [1,5] and yields "x<1" with weight 0, "5>=x>=1"
                        // with weight 1, and "x>5" with weight 2.
                        allStr ="x<" + pDtArr[0] + " 权值:0" + '\n';
                        m_QulExpressionArray[0] = ("x<" + pDtArr[0]);
                        for (int i = 1; i < strarr.Length; i++)
                        {
                            allStr = allStr + pDtArr[i] + ">=x>=" + pDtArr[i - 1] + @" 权值:" + i + '\n';
                            m_QulExpressionArray[i] = (pDtArr[i] + ">=x>=" + pDtArr[i - 1]);
                        }
                        if (strarr.Length > 0)
                        {
                            allStr = allStr + "x>" + pDtArr[strarr.Length - 1] + @" 权值:" + Convert.ToString(strarr.Length) + '\n';
                            m_QulExpressionArray[strarr.Length] = ("x>" + pDtArr[strarr.Length - 1]);
                        }
                    }
                    //量化顺序反序
                    else
                    {
                        // Reverse order stores the same range strings and changes only the weights
                        // shown, which run from n down to 0. tlbSave_Click computes the saved
                        // weights from the index and rbReverse in the same way.
                        allStr = "x<" + pDtArr[0] + " 权值:" + Convert.ToString(strarr.Length) + '\n';
                        m_QulExpressionArray[0] = ("x<" + pDtArr[0]);
                        for (int i = 1; i < strarr.Length; i++)
                        {
                            allStr = allStr + pDtArr[i] + ">=x>=" + pDtArr[i - 1] + @" 权值:" + (strarr.Length - i) + '\n';
                            m_QulExpressionArray[i] = (pDtArr[i] + ">=x>=" + pDtArr[i - 1]);
                        }

                        if (strarr.Length > 0)
                        {
                            allStr = allStr + "x>" + pDtArr[strarr.Length - 1] + @" 权值:0" + '\n';
                            m_QulExpressionArray[strarr.Length] = ("x>" + pDtArr[strarr.Length - 1]);
                        }
                    }
                    btnQulValueInfo.Tag = allStr;
                }
            }
            catch (Exception ex)
            {
                // Nulling the array makes tlbSave_Click refuse to save until valid input is
                // entered.
                m_QulExpressionArray = null;
                MessageBox.Show("在校验定性指标量化表达式中过程中发生错误:" + ex.Message+",请检查输入是否正确", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //设置是否反向量化方向
        private void rbReverse_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons are wired here, so one toggle runs validation once for each
            // button whose state changes, refreshing the weights shown in Tag.
            cboQulName_Leave(this, new EventArgs());
        }

        //选择GuiDataGrid后，选择量化指标
        private void dgvQulGuiInfo_Click(object sender, EventArgs e)
        {
            //保证是鼠标点击，而不是选中dataview的首行触发的刷新时间，因为dataview有数据绑定刷新机制
            if (dgvQulGuiInfo.SelectedRows.Count == 0)
                return;
            // Rows with an empty ID cell are ignored.
            if (dgvQulGuiInfo.SelectedRows[0].Cells["指标编号"].Value.ToString() == "")
                return;
            DataGridViewRow row = dgvQulGuiInfo.SelectedRows[0];
            // Builds a fresh indicator from the row's cells. Only the display text "文本框输入" maps to
            // text input; any other value is treated as dropdown.
            QulGuiInfo pQulGuiInfo = new QulGuiInfo(Convert.ToInt32(row.Cells["指标编号"].Value));
            pQulGuiInfo.GuiChName = row.Cells["指标中文名称"].Value.ToString();
            pQulGuiInfo.GuiEnName = row.Cells["指标英文名称"].Value.ToString();
            if (row.Cells["指标输入类型"].Value.ToString() == "文本框输入")
            {pQulGuiInfo.GuiInputType = EnumGuiInputType.文本框输入;}
            else
            {pQulGuiInfo.GuiInputType = EnumGuiInputType.数字下拉框选择;}
           // Replacing the current indicator before clearing cboQulName means the TextChanged
           // reset and the reload below both apply to the newly selected indicator.
           m_CurQulGuiInfo = pQulGuiInfo;
           //加载当前的基本信息到用户界面
           LoadQulGuiBaseInfoToUI();
           //清空表达式
          cboQulName.Text = "";
          //如果是下拉框选择输入，则量化表达式不显示
          if (m_CurQulGuiInfo.GuiInputType == EnumGuiInputType.数字下拉框选择)
          {
              // Only panel2, the order buttons, is disabled here, while the indicator overload of
              // DefineGuiQul disables all of panel1.
              panel2.Enabled = false;
          }
          else
          {
              panel2.Enabled = true;
          }
            //加载量化的定义
          LoadQulGuiInfoToListView();
          
        }

        //退出
        private void tlbExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        //设置表头
        private void tlbGrdHead_Click(object sender, EventArgs e)
        {
            // Delegates column visibility choice for the grid to the shared dialog.
            frmGrdColSelect.GridColSelect(dgvQulGuiInfo, this);
        }


        //过滤行
        private void tlbSearch_Click(object sender, EventArgs e)
        {
            frmFilterRow.FilterRow(this, dgvQulGuiInfo);
        }

        //打印预览
        private void tlbPrint_Click(object sender, EventArgs e)
        {
            // Preview and export both pass the grid and the same report title to SimpleReport.
            SimpleReport.PreviewReport(dgvQulGuiInfo, "定性指标信息表");
        }

        //导出
        private void tlbExport_Click(object sender, EventArgs e)
        {
            SimpleReport.ExportReport(dgvQulGuiInfo,"定性指标信息表");
        }

        /// <summary>
        /// Any edit invalidates the parsed array, so saving must validate the text again first.
        /// </summary>
        private void cboQulName_TextChanged(object sender, EventArgs e)
        {
            m_QulExpressionArray = null;
        }

        /// <summary>
        /// Disposes the designer's component container before the base class disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. cboQulName gets Leave and TextChanged, both
        /// radio buttons share rbReverse_CheckedChanged, and the grid Click and the context menu's
        /// delete item lead to the handlers above. The context menu's add and modify items have no
        /// handlers attached, and tsbAddNew starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmGuiQulValueDefine));
            toolStripContainer1 = new ToolStripContainer();
            statusStrip1 = new StatusStrip();
            splitContainer1 = new SplitContainer();
            groupBox1 = new GroupBox();
            panel3 = new Panel();
            txtOpHelp = new TextBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            label8 = new Label();
            txtDefPerson = new TextBox();
            label7 = new Label();
            label5 = new Label();
            txtGuiEnName = new TextBox();
            label3 = new Label();
            txtGuiChName = new TextBox();
            label1 = new Label();
            txtGuiID = new TextBox();
            label2 = new Label();
            dtpDefTime = new DateTimePicker();
            label9 = new Label();
            panel1 = new Panel();
            btnQulValueInfo = new Button();
            panel2 = new Panel();
            rbReverse = new RadioButton();
            radioButton1 = new RadioButton();
            cboQulName = new ComboBox();
            splitContainer2 = new SplitContainer();
            groupBox3 = new GroupBox();
            dgvQulGuiInfo = new DataGridView();
            ctmQulGuiDefine = new ContextMenuStrip(components);
            ctmItemAddNew = new ToolStripMenuItem();
            ctmItemModify = new ToolStripMenuItem();
            ctmItemDelete = new ToolStripMenuItem();
            groupBox2 = new GroupBox();
            lvwCurGuiQulDefine = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            columnHeader4 = new ColumnHeader();
            columnHeader5 = new ColumnHeader();
            toolStrip2 = new ToolStrip();
            tsbAddNew = new ToolStripButton();
            tlbSave = new ToolStripButton();
            tlbDelete = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            tlbExport = new ToolStripButton();
            tlbPreview = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            tlbSearch = new ToolStripButton();
            tlbField = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            tlbExit = new ToolStripButton();
            toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            toolStripContainer1.ContentPanel.SuspendLayout();
            toolStripContainer1.TopToolStripPanel.SuspendLayout();
            toolStripContainer1.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            groupBox1.SuspendLayout();
            panel3.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            groupBox3.SuspendLayout();
            ((ISupportInitialize)dgvQulGuiInfo).BeginInit();
            ctmQulGuiDefine.SuspendLayout();
            groupBox2.SuspendLayout();
            toolStrip2.SuspendLayout();
            SuspendLayout();
            // 
            // toolStripContainer1
            // 
            toolStripContainer1.BottomToolStripPanel.Controls.Add(statusStrip1);
            toolStripContainer1.ContentPanel.Controls.Add(splitContainer1);
            toolStripContainer1.ContentPanel.Padding = new Padding(0, 6, 0, 0);
            toolStripContainer1.ContentPanel.Size = new Size(675, 385);
            toolStripContainer1.Dock = DockStyle.Fill;
            toolStripContainer1.LeftToolStripPanelVisible = false;
            toolStripContainer1.Location = new Point(0, 0);
            toolStripContainer1.Name = "toolStripContainer1";
            toolStripContainer1.RightToolStripPanelVisible = false;
            toolStripContainer1.Size = new Size(675, 432);
            toolStripContainer1.TabIndex = 0;
            toolStripContainer1.Text = "toolStripContainer1";
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolStrip2);
            toolStripContainer1.TopToolStripPanel.RenderMode = ToolStripRenderMode.Professional;
            // 
            // statusStrip1
            // 
            statusStrip1.Dock = DockStyle.None;
            statusStrip1.Location = new Point(0, 0);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(675, 22);
            statusStrip1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.Location = new Point(0, 6);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(groupBox1);
            splitContainer1.Panel2.Controls.Add(splitContainer2);
            splitContainer1.Size = new Size(675, 379);
            splitContainer1.SplitterDistance = 244;
            splitContainer1.TabIndex = 0;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(panel3);
            groupBox1.Controls.Add(tableLayoutPanel1);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(244, 379);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "定性指标量化信息";
            // 
            // panel3
            // 
            panel3.Controls.Add(txtOpHelp);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new Point(3, 234);
            panel3.Name = "panel3";
            panel3.Size = new Size(238, 142);
            panel3.TabIndex = 1;
            // 
            // txtOpHelp
            // 
            txtOpHelp.Dock = DockStyle.Fill;
            txtOpHelp.Location = new Point(0, 0);
            txtOpHelp.Multiline = true;
            txtOpHelp.Name = "txtOpHelp";
            txtOpHelp.ReadOnly = true;
            txtOpHelp.Size = new Size(238, 142);
            txtOpHelp.TabIndex = 0;
            txtOpHelp.Text = "操作说明:\r\n    对于数值输入的定性指标,必须输入临界值分段值,例如输入\"1,5\"表示X<1和X>5表示\"危险\"(1),1<=X<=5表示\"正常\"(0);如果输入\"2\"且选择正序,则表示X<1表示\"正常\"(0),X>=1表示\"危险\"(1)。\r\n    对于非数值输入的定性指标,必须输入量化说明,例如输入\"无,一般,严重\"表示\"正常\"为0,\"一般\"为1,\"严重\"为2。";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35.76389F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 64.23611F));
            tableLayoutPanel1.Controls.Add(label8, 0, 6);
            tableLayoutPanel1.Controls.Add(txtDefPerson, 1, 5);
            tableLayoutPanel1.Controls.Add(label7, 0, 5);
            tableLayoutPanel1.Controls.Add(label5, 0, 3);
            tableLayoutPanel1.Controls.Add(txtGuiEnName, 1, 2);
            tableLayoutPanel1.Controls.Add(label3, 0, 2);
            tableLayoutPanel1.Controls.Add(txtGuiChName, 1, 1);
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(txtGuiID, 1, 0);
            tableLayoutPanel1.Controls.Add(label2, 0, 1);
            tableLayoutPanel1.Controls.Add(dtpDefTime, 1, 6);
            tableLayoutPanel1.Controls.Add(label9, 0, 4);
            tableLayoutPanel1.Controls.Add(panel1, 1, 4);
            tableLayoutPanel1.Controls.Add(cboQulName, 1, 3);
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Location = new Point(3, 17);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 7;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 52F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(238, 217);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Dock = DockStyle.Fill;
            label8.Location = new Point(4, 189);
            label8.Name = "label8";
            label8.Size = new Size(78, 27);
            label8.TabIndex = 14;
            label8.Text = "定义时间";
            label8.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtDefPerson
            // 
            txtDefPerson.Dock = DockStyle.Fill;
            txtDefPerson.Location = new Point(89, 165);
            txtDefPerson.Name = "txtDefPerson";
            txtDefPerson.ReadOnly = true;
            txtDefPerson.Size = new Size(145, 21);
            txtDefPerson.TabIndex = 13;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Dock = DockStyle.Fill;
            label7.Location = new Point(4, 162);
            label7.Name = "label7";
            label7.Size = new Size(78, 26);
            label7.TabIndex = 12;
            label7.Text = "定义人姓名";
            label7.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = DockStyle.Fill;
            label5.Location = new Point(4, 82);
            label5.Name = "label5";
            label5.Size = new Size(78, 26);
            label5.TabIndex = 8;
            label5.Text = "量化说明";
            label5.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtGuiEnName
            // 
            txtGuiEnName.Dock = DockStyle.Fill;
            txtGuiEnName.Location = new Point(89, 58);
            txtGuiEnName.Name = "txtGuiEnName";
            txtGuiEnName.ReadOnly = true;
            txtGuiEnName.Size = new Size(145, 21);
            txtGuiEnName.TabIndex = 5;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = DockStyle.Fill;
            label3.Location = new Point(4, 55);
            label3.Name = "label3";
            label3.Size = new Size(78, 26);
            label3.TabIndex = 4;
            label3.Text = "指标英文名称";
            label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtGuiChName
            // 
            txtGuiChName.Dock = DockStyle.Fill;
            txtGuiChName.Location = new Point(89, 31);
            txtGuiChName.Name = "txtGuiChName";
            txtGuiChName.ReadOnly = true;
            txtGuiChName.Size = new Size(145, 21);
            txtGuiChName.TabIndex = 3;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new Point(4, 1);
            label1.Name = "label1";
            label1.Size = new Size(78, 26);
            label1.TabIndex = 0;
            label1.Text = "指标编号";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtGuiID
            // 
            txtGuiID.Dock = DockStyle.Fill;
            txtGuiID.Location = new Point(89, 4);
            txtGuiID.Name = "txtGuiID";
            txtGuiID.ReadOnly = true;
            txtGuiID.Size = new Size(145, 21);
            txtGuiID.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = DockStyle.Fill;
            label2.Location = new Point(4, 28);
            label2.Name = "label2";
            label2.Size = new Size(78, 26);
            label2.TabIndex = 2;
            label2.Text = "指标中文名称";
            label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // dtpDefTime
            // 
            dtpDefTime.Dock = DockStyle.Fill;
            dtpDefTime.Enabled = false;
            dtpDefTime.Location = new Point(89, 192);
            dtpDefTime.Name = "dtpDefTime";
            dtpDefTime.Size = new Size(145, 21);
            dtpDefTime.TabIndex = 15;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Dock = DockStyle.Fill;
            label9.Location = new Point(4, 109);
            label9.Name = "label9";
            label9.Size = new Size(78, 52);
            label9.TabIndex = 16;
            label9.Text = "量化值顺序";
            label9.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            panel1.Controls.Add(btnQulValueInfo);
            panel1.Controls.Add(panel2);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(89, 112);
            panel1.Name = "panel1";
            panel1.Size = new Size(145, 46);
            panel1.TabIndex = 17;
            // 
            // btnQulValueInfo
            // 
            btnQulValueInfo.Location = new Point(2, 24);
            btnQulValueInfo.Name = "btnQulValueInfo";
            btnQulValueInfo.Size = new Size(39, 20);
            btnQulValueInfo.TabIndex = 2;
            btnQulValueInfo.Text = "显示";
            btnQulValueInfo.UseVisualStyleBackColor = true;
            btnQulValueInfo.Click += new EventHandler(btnQulValueInfo_Click);
            // 
            // panel2
            // 
            panel2.Controls.Add(rbReverse);
            panel2.Controls.Add(radioButton1);
            panel2.Location = new Point(3, 1);
            panel2.Name = "panel2";
            panel2.Size = new Size(113, 21);
            panel2.TabIndex = 1;
            // 
            // rbReverse
            // 
            rbReverse.AutoSize = true;
            rbReverse.Location = new Point(62, 3);
            rbReverse.Name = "rbReverse";
            rbReverse.Size = new Size(47, 16);
            rbReverse.TabIndex = 0;
            rbReverse.Text = "反序";
            rbReverse.UseVisualStyleBackColor = true;
            rbReverse.CheckedChanged += new EventHandler(rbReverse_CheckedChanged);
            // 
            // radioButton1
            // 
            radioButton1.AutoSize = true;
            radioButton1.Checked = true;
            radioButton1.Location = new Point(3, 3);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new Size(47, 16);
            radioButton1.TabIndex = 0;
            radioButton1.TabStop = true;
            radioButton1.Text = "正序";
            radioButton1.UseVisualStyleBackColor = true;
            radioButton1.CheckedChanged += new EventHandler(rbReverse_CheckedChanged);
            // 
            // cboQulName
            // 
            cboQulName.Dock = DockStyle.Fill;
            cboQulName.FormattingEnabled = true;
            cboQulName.Location = new Point(89, 85);
            cboQulName.Name = "cboQulName";
            cboQulName.Size = new Size(145, 20);
            cboQulName.TabIndex = 18;
            cboQulName.Leave += new EventHandler(cboQulName_Leave);
            cboQulName.TextChanged += new EventHandler(cboQulName_TextChanged);
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = Orientation.Horizontal;
            splitContainer2.Panel1.Controls.Add(groupBox3);
            splitContainer2.Panel2.Controls.Add(groupBox2);
            splitContainer2.Size = new Size(427, 379);
            splitContainer2.SplitterDistance = 218;
            splitContainer2.TabIndex = 0;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(dgvQulGuiInfo);
            groupBox3.Dock = DockStyle.Fill;
            groupBox3.Location = new Point(0, 0);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(427, 218);
            groupBox3.TabIndex = 0;
            groupBox3.TabStop = false;
            groupBox3.Text = "所有定性指标信息";
            // 
            // dgvQulGuiInfo
            // 
            dgvQulGuiInfo.AllowUserToAddRows = false;
            dgvQulGuiInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvQulGuiInfo.ContextMenuStrip = ctmQulGuiDefine;
            dgvQulGuiInfo.Dock = DockStyle.Fill;
            dgvQulGuiInfo.Location = new Point(3, 17);
            dgvQulGuiInfo.MultiSelect = false;
            dgvQulGuiInfo.Name = "dgvQulGuiInfo";
            dgvQulGuiInfo.ReadOnly = true;
            dgvQulGuiInfo.RowTemplate.Height = 23;
            dgvQulGuiInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvQulGuiInfo.Size = new Size(421, 198);
            dgvQulGuiInfo.TabIndex = 1;
            dgvQulGuiInfo.Click += new EventHandler(dgvQulGuiInfo_Click);
            // 
            // ctmQulGuiDefine
            // 
            ctmQulGuiDefine.Items.AddRange(new ToolStripItem[] {
                ctmItemAddNew,
                ctmItemModify,
                ctmItemDelete});
            ctmQulGuiDefine.Name = "cmsQulGuiDefine";
            ctmQulGuiDefine.Size = new Size(143, 70);
            // 
            // ctmItemAddNew
            // 
            ctmItemAddNew.Name = "ctmItemAddNew";
            ctmItemAddNew.Size = new Size(142, 22);
            ctmItemAddNew.Text = "添加量化定义";
            // 
            // ctmItemModify
            // 
            ctmItemModify.Name = "ctmItemModify";
            ctmItemModify.Size = new Size(142, 22);
            ctmItemModify.Text = "修改量化定义";
            // 
            // ctmItemDelete
            // 
            ctmItemDelete.Name = "ctmItemDelete";
            ctmItemDelete.Size = new Size(142, 22);
            ctmItemDelete.Text = "删除量化定义";
            ctmItemDelete.Click += new EventHandler(tlbDelete_Click);
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(lvwCurGuiQulDefine);
            groupBox2.Dock = DockStyle.Fill;
            groupBox2.Location = new Point(0, 0);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(427, 157);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            groupBox2.Text = "当前指标已有量化定义";
            // 
            // lvwCurGuiQulDefine
            // 
            lvwCurGuiQulDefine.Columns.AddRange(new ColumnHeader[] {
                columnHeader1,
                columnHeader2,
                columnHeader3,
                columnHeader4,
                columnHeader5});
            lvwCurGuiQulDefine.ContextMenuStrip = ctmQulGuiDefine;
            lvwCurGuiQulDefine.Dock = DockStyle.Fill;
            lvwCurGuiQulDefine.FullRowSelect = true;
            lvwCurGuiQulDefine.GridLines = true;
            lvwCurGuiQulDefine.HideSelection = false;
            lvwCurGuiQulDefine.Location = new Point(3, 17);
            lvwCurGuiQulDefine.MultiSelect = false;
            lvwCurGuiQulDefine.Name = "lvwCurGuiQulDefine";
            lvwCurGuiQulDefine.Size = new Size(421, 137);
            lvwCurGuiQulDefine.TabIndex = 0;
            lvwCurGuiQulDefine.UseCompatibleStateImageBehavior = false;
            lvwCurGuiQulDefine.View = View.Details;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "量化编号";
            columnHeader1.Width = 77;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "量化说明";
            columnHeader2.Width = 90;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "量化值";
            columnHeader3.Width = 84;
            // 
            // columnHeader4
            // 
            columnHeader4.Text = "定义人姓名";
            columnHeader4.Width = 93;
            // 
            // columnHeader5
            // 
            columnHeader5.Text = "定义时间";
            columnHeader5.Width = 77;
            // 
            // toolStrip2
            // 
            toolStrip2.Dock = DockStyle.None;
            toolStrip2.Items.AddRange(new ToolStripItem[] {
                tsbAddNew,
                tlbSave,
                tlbDelete,
                toolStripSeparator4,
                tlbExport,
                tlbPreview,
                toolStripSeparator5,
                tlbSearch,
                tlbField,
                toolStripSeparator1,
                tlbExit});
            toolStrip2.Location = new Point(3, 0);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new Size(603, 25);
            toolStrip2.TabIndex = 8;
            // 
            // tsbAddNew
            // 
            tsbAddNew.Enabled = false;
            tsbAddNew.Image = (Image)resources.GetObject("tsbAddNew.Image");
            tsbAddNew.ImageTransparentColor = Color.Magenta;
            tsbAddNew.Name = "tsbAddNew";
            tsbAddNew.Size = new Size(67, 22);
            tsbAddNew.Text = "新建(&N)";
            tsbAddNew.Click += new EventHandler(tlbAddNew_Click);
            // 
            // tlbSave
            // 
            tlbSave.Image = (Image)resources.GetObject("tlbSave.Image");
            tlbSave.ImageTransparentColor = Color.Silver;
            tlbSave.Name = "tlbSave";
            tlbSave.Size = new Size(67, 22);
            tlbSave.Text = "保存(&M)";
            tlbSave.Click += new EventHandler(tlbSave_Click);
            // 
            // tlbDelete
            // 
            tlbDelete.Image = ResourceClient.Delete1;
            tlbDelete.ImageTransparentColor = Color.Magenta;
            tlbDelete.Name = "tlbDelete";
            tlbDelete.Size = new Size(67, 22);
            tlbDelete.Text = "删除(&S)";
            tlbDelete.Click += new EventHandler(tlbDelete_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 25);
            // 
            // tlbExport
            // 
            tlbExport.Image = (Image)resources.GetObject("tlbExport.Image");
            tlbExport.ImageTransparentColor = Color.Silver;
            tlbExport.Name = "tlbExport";
            tlbExport.Size = new Size(67, 22);
            tlbExport.Text = "导出(&E)";
            tlbExport.Click += new EventHandler(tlbExport_Click);
            // 
            // tlbPreview
            // 
            tlbPreview.Image = WFPClientRes.打印预览;
            tlbPreview.ImageTransparentColor = Color.Transparent;
            tlbPreview.Name = "tlbPreview";
            tlbPreview.Size = new Size(91, 22);
            tlbPreview.Text = "打印预览(&P)";
            tlbPreview.Click += new EventHandler(tlbPrint_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(6, 25);
            // 
            // tlbSearch
            // 
            tlbSearch.Image = ResourceClient.Inquire;
            tlbSearch.ImageTransparentColor = Color.Magenta;
            tlbSearch.Name = "tlbSearch";
            tlbSearch.Size = new Size(67, 22);
            tlbSearch.Text = "查询(&Q)";
            tlbSearch.Click += new EventHandler(tlbSearch_Click);
            // 
            // tlbField
            // 
            tlbField.Image = (Image)resources.GetObject("tlbField.Image");
            tlbField.ImageTransparentColor = Color.Silver;
            tlbField.Name = "tlbField";
            tlbField.Size = new Size(67, 22);
            tlbField.Text = "表头(&G)";
            tlbField.ToolTipText = "表头";
            tlbField.Click += new EventHandler(tlbGrdHead_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // tlbExit
            // 
            tlbExit.Image = (Image)resources.GetObject("tlbExit.Image");
            tlbExit.ImageTransparentColor = Color.Silver;
            tlbExit.Name = "tlbExit";
            tlbExit.Size = new Size(49, 22);
            tlbExit.Text = "退出";
            tlbExit.Click += new EventHandler(tlbExit_Click);
            // 
            // frmGuiQulValueDefine
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(675, 432);
            Controls.Add(toolStripContainer1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "frmGuiQulValueDefine";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "定性指标量化维护";
            toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            toolStripContainer1.BottomToolStripPanel.PerformLayout();
            toolStripContainer1.ContentPanel.ResumeLayout(false);
            toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            toolStripContainer1.TopToolStripPanel.PerformLayout();
            toolStripContainer1.ResumeLayout(false);
            toolStripContainer1.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            splitContainer2.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            ((ISupportInitialize)dgvQulGuiInfo).EndInit();
            ctmQulGuiDefine.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            ResumeLayout(false);
        }
    }
}

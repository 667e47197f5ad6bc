/*
 * Lets a user pick, in a modal dialog, which warning indicators (GuiID) apply to one work face
 * and, for C-type indicators, which critical values (QunID) go with them, then writes that choice
 * to the WorkFaceGuiDef and WorkFaceGuiQunDef tables. DefineWorkFaceGui creates the form and sets
 * the user ID. Choosing a face fills the left list with indicators the face may still take and the
 * right list with those it already has, and records a snapshot of the stored ones in
 * m_ExistWFGunID. Moving items between lists and checking critical values only edits each item's
 * Tag string ("typeCode" or "typeCode,QunID,...") and ForeColor in memory. btnOK_Click then
 * compares the right list against the snapshot, runs the inserts, updates and deletes, and finally
 * adds the default indicators.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.SubSystemManager;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 工作面预警指标定义　IXVOTEC.MSRP.WFPClient.frmWorkFaceGuiDefine.DefineWorkFaceGui(this,MapFrameWork.s_UserID)
    /// </summary>
    public partial class frmWorkFaceGuiDefine : Form
    {
        #region 变量声明

        private string m_FaceID = ""; //工作面ID
        private string m_UserLoginID = ""; //用户ID
        /// <summary>
        /// Snapshot of stored indicators as "propertyTypeCode,GuiID" strings, e.g. "d,12"; filled
        /// by LoadCurWFGuiInfoToListView, compared with the right list in btnOK_Click, then
        /// replaced by the saved set.
        /// </summary>
        private ArrayList m_ExistWFGunID; //保存工作面已经存在的指标ID
        /// <summary>
        /// Item last clicked in lvwUsedGuiInfo; lvwAllQunGuiValue_ItemChecked rewrites its Tag and
        /// color, so it must be set whenever that handler runs with the flag on.
        /// </summary>
        private ListViewItem m_SelectUsedGuiListViewItem; //保存在右边列表中选中的指标
        /// <summary>
        /// Turned off while LoadCriticalValue checks items in code, so those checks do not rewrite
        /// the selected item's Tag.
        /// </summary>
        private bool m_IsLvGunGuiValueCheck = true; //保存在右边列表中的指标的集群列表勾选值变化是否触发ItemChecked事件
        /// <summary>
        /// User records keyed by user ID string; a hit skips the call to
        /// UserBaseInfo.GetUserBaseInfo when filling the definer column.
        /// </summary>
        private readonly SortedList<string, UserBaseInfo> m_DefineUserInfoList = new SortedList<string, UserBaseInfo>();

        #endregion

        #region 初始化

        /// <summary>
        /// Private, so the form is only built through DefineWorkFaceGui, which also sets the user
        /// ID.
        /// </summary>
        private frmWorkFaceGuiDefine()
        {
            InitializeComponent();
            //加载工作面类型
            cboWorkFaceType.Items.Clear();
            // Row order matters: btnSelectWorkFace_Click sets SelectedIndex to the numeric
            // EnumWorkFaceType and LoadCurWFGuiInfoToListView casts SelectedIndex back, so the row
            // at index i is shown for type value i.
            string strSQL = "Select ClassName From " + ZipClassName.GetLayerFullName(EnumLayerName.PublicClassDictionary) + " Where TypeName='PurposeType'";
            using (SqlConnection cnn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                cnn.Open();
                SqlCommand cmd = new SqlCommand(strSQL, cnn);
                SqlDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    cboWorkFaceType.Items.Add(rd.GetString(0));
                }
            }
        }

        /// <summary>
        /// 加载采面已经使用的指标到指标列表
        /// </summary>
        private void LoadCurWFGuiInfoToListView()
        {
            // The right list is rebuilt from the database, so unsaved moves and critical value
            // choices are dropped.
            lvwUsedGuiInfo.Items.Clear(); //首先清空当前工作面指标列表
            using (SqlConnection cnn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                string strSQL = string.Empty;
                string strPublicClassDictionary = ZipClassName.GetLayerFullName(EnumLayerName.PublicClassDictionary);
                string strFaceGuiDef = ZipClassName.GetLayerFullName(EnumLayerName.FaceGuiDef);
                string strWorkFaceGuiDef = ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiDef);
                string strWorkFaceGuiQunDef = ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiQunDef);

                // The face type is taken from the combo index, so btnSelectWorkFace_Click must set
                // SelectedIndex before calling this method.
                EnumWorkFaceType enumWorkFaceType = (EnumWorkFaceType)(cboWorkFaceType.SelectedIndex);
                // Both branches build the same query: every FaceGuiDef row whose GuiID appears for
                // this face in WorkFaceGuiDef or in WorkFaceGuiQunDef, with codes turned into
                // names through PublicClassDictionary subqueries.
                if (enumWorkFaceType == EnumWorkFaceType.Cfm || enumWorkFaceType == EnumWorkFaceType.Jcm) //如果是采煤面或者煤巷掘进面
                {
                    strSQL = @"Select GuiID  As 指标编号, ChName As 中文名称,EnName as 英文名称,GuiUnit as 指标单位,(Select ClassName From "
                             + strPublicClassDictionary + @" As B Where B.ClassCode=A.EffectType and B.TypeName='EffectType') as 作用类型,(Select ClassName From "
                             + strPublicClassDictionary + @" As B Where ClassCode=A.PurposeType and B.TypeName='PurposeType') as 用途类型,(Select ClassName From " + strPublicClassDictionary
                             + @" As B Where ClassCode=A.PropertyType and B.TypeName='PropertyType') as 属性类型,A.PropertyType as PropertyType,(Select ClassName From " + strPublicClassDictionary
                             + @" As B Where ClassCode=A.EffectType and B.TypeName='DimensionType') as 空间类型,(Select ClassName From " + strPublicClassDictionary
                             + @" As B Where ClassCode=A.PhysicsType and B.TypeName='PhysicsType') as 物理类型,(Select ClassName From " + strPublicClassDictionary
                             + @" As B Where ClassCode=A.IsDirectPrewarning and B.TypeName='IsDirectPrewarning') as 是否直接用于预警,(Select ClassName From " + strPublicClassDictionary
                             + @" As B Where ClassCode=A.GuiProcessType and B.TypeName='GuiProcessType') as 处理类型,(Select ClassName From " + strPublicClassDictionary
                             + @" As B Where ClassCode=A.InputType and B.TypeName='InputType') as 指标输入类型,CalcExpression as 计算型指标表达式,"
                             + @"(Select ClassName From " + strPublicClassDictionary
                             + @" As B Where ClassCode=A.IsInputVisible and B.TypeName='IsInputVisible') as 输入是否可见,"
                             + @"(Select ClassName From " + strPublicClassDictionary
                             + @" As B Where ClassCode=A.IsOutputVisible and B.TypeName='IsOutputVisible') as 输出是否可见,"
                             + @"ProcessPRI as 处理优先级,DefPerson as 定义者,DefTime as 定义时间,Remark as 备注 From " + strFaceGuiDef + @" as A
                                Where A.GuiID  In (Select Distinct(GuiID) From " + strWorkFaceGuiDef + @" Where FaceID=@FaceID
                                UNION Select distinct(GuiID) From " + strWorkFaceGuiQunDef + @" Where FaceID=@FaceID)";
                }
                else if (enumWorkFaceType == EnumWorkFaceType.Jml) //如果掘面掘进面
                {
                    strSQL = @"Select GuiID  As 指标编号, ChName As 中文名称,EnName as 英文名称,GuiUnit as 指标单位,(Select ClassName From "
                             + strPublicClassDictionary + @" As B Where B.ClassCode=A.EffectType and B.TypeName='EffectType') as 作用类型,(Select ClassName From "
                             + strPublicClassDictionary + @" As B Where ClassCode=A.PurposeType and B.TypeName='PurposeType') as 用途类型,(Select ClassName From " + strPublicClassDictionary
                             + @" As B Where ClassCode=A.PropertyType and B.TypeName='PropertyType') as 属性类型,A.PropertyType as PropertyType,(Select ClassName From " + strPublicClassDictionary
                             + @" As B Where ClassCode=A.EffectType and B.TypeName='DimensionType') as 空间类型,(Select ClassName From " + strPublicClassDictionary
                             + @" As B Where ClassCode=A.PhysicsType and B.TypeName='PhysicsType') as 物理类型,(Select ClassName From " + strPublicClassDictionary
                             + @" As B Where ClassCode=A.IsDirectPrewarning and B.TypeName='IsDirectPrewarning') as 是否直接用于预警,(Select ClassName From " + strPublicClassDictionary
                             + @" As B Where ClassCode=A.GuiProcessType and B.TypeName='GuiProcessType') as 处理类型,(Select ClassName From " + strPublicClassDictionary
                             + @" As B Where ClassCode=A.InputType and B.TypeName='InputType') as 指标输入类型,CalcExpression as 计算型指标表达式,"
                             + @"(Select ClassName From " + strPublicClassDictionary
                             + @" As B Where ClassCode=A.IsInputVisible and B.TypeName='IsInputVisible') as 输入是否可见,"
                             + @"(Select ClassName From " + strPublicClassDictionary
                             + @" As B Where ClassCode=A.IsOutputVisible and B.TypeName='IsOutputVisible') as 输出是否可见,"
                             + @"ProcessPRI as 处理优先级,DefPerson as 定义者,DefTime as 定义时间,Remark as 备注 From " + strFaceGuiDef + @" as A
                                Where A.GuiID  In (Select Distinct(GuiID) From " + strWorkFaceGuiDef + @" Where FaceID=@FaceID
                                UNION Select distinct(GuiID) From " + strWorkFaceGuiQunDef + @" Where FaceID=@FaceID)";
                }
                else
                {
                    strSQL = "";
                }
                cnn.Open();
                SqlCommand cmd = new SqlCommand(strSQL, cnn);
                cmd.Parameters.AddWithValue("@FaceID", m_FaceID);
                SqlDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    // Entries are appended and the list is not cleared here, so a caller that
                    // wants a fresh snapshot must replace m_ExistWFGunID first.
                    m_ExistWFGunID.Add(rd["PropertyType"].ToString() + "," + rd["指标编号"].ToString());
                    ListViewItem newItem = lvwUsedGuiInfo.Items.Add(rd["指标编号"].ToString()); //将指标添加到列表
                    // The Tag starts as the property type code alone; later code reads the code
                    // with Substring(0,1), so only its first character counts.
                    newItem.Tag = rd["PropertyType"].ToString(); //保存属性类型
                    EnumGuiPropertyType enumPropertyType = (EnumGuiPropertyType)rd["PropertyType"];
                    if (enumPropertyType == EnumGuiPropertyType.C)
                    {
                        // For C-type items CreateTag appends the stored QunIDs, so a Tag longer
                        // than one character means at least one critical value is chosen (green)
                        // and a bare code means none (red).
                        newItem.Tag = CreateTag(Convert.ToInt32(rd["指标编号"]), newItem.Tag.ToString()); //生成标签
                        if (newItem.Tag.ToString().Length > 1) newItem.ForeColor = System.Drawing.Color.Green;
                        else newItem.ForeColor = System.Drawing.Color.Red;
                    }
                    newItem.SubItems.Add(rd["中文名称"].ToString());
                    newItem.SubItems.Add(rd["英文名称"].ToString());
                    newItem.SubItems.Add(rd["属性类型"].ToString());
                    newItem.SubItems.Add(rd["指标单位"].ToString());
                    string strDefPersonID = rd["定义者"].ToString();
                    UserBaseInfo defUserInfo;
                    // On a cache miss the user record is fetched; on a hit the cached one is used.
                    if (!m_DefineUserInfoList.ContainsKey(strDefPersonID)) defUserInfo = UserBaseInfo.GetUserBaseInfo(strDefPersonID);
                    else defUserInfo = m_DefineUserInfoList[strDefPersonID];
                    newItem.SubItems.Add(defUserInfo.UserName);
                    newItem.SubItems.Add(rd["定义时间"].ToString());
                    newItem.SubItems.Add(rd["备注"].ToString());
                }
                cnn.Close();
            }
        }
        /// <summary>
        /// 创建列表标签 
        /// </summary>
        /// <param name="GuiID"></param>
        /// <param name="Tag"></param>
        /// <returns></returns>
        private string CreateTag(int GuiID, string Tag)
        {
            // GuiID is written into the text while the face ID is bound as a parameter; Distinct
            // keeps each QunID once.
            string strSQL = "Select Distinct(QunID) From " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiQunDef)
                            + " Where GuiID=" + GuiID + " And FaceID=@FaceID";

            using (SqlConnection cnn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                cnn.Open();
                SqlCommand cmd = new SqlCommand(strSQL, cnn);
                cmd.Parameters.AddWithValue("@FaceID", this.m_FaceID);
                SqlDataReader d = cmd.ExecuteReader();
                while (d.Read())
                {
                    // Example: Tag "d" with stored QunIDs 3 and 8 becomes "d,3,8", the format read
                    // back by lvwUsedGuiInfo_Click and btnOK_Click.
                    Tag = Tag + "," + d[0];
                }
                cnn.Close();
            }
            return Tag;
        }


        #endregion

        #region 右边指标列表获取指标定义

        /// <summary>
        /// 加载指标定义到ListView,从工作面含有的指标中除掉它已经使用的指标,并且指标用途类型必须要与工作面类型相同
        /// </summary>
        private void LoadAllGuiInfoToListView(WorkFaceBaseInfo CurWorkFaceInfo)
        {

            try
            {
                // Any exception below is swallowed, leaving the list with whatever rows were added
                // before it.
                lvwAllGuiInfo.Items.Clear();

                using (SqlConnection cnn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    // Indicators are offered only if their PurposeType is one of those compatible
                    // with the face type.
                    List<EnumGuiPurposeType> lstEnumGuiPurposeType = DatabaseUtil.GetCompatiblePurposeType(CurWorkFaceInfo.WorkFaceType);  //获取兼容的PurposeType
                    string strPurposeType = string.Empty;
                    // Builds a comma list for the SQL IN clause; purpose types with values 1 and 3
                    // give "1,3," and the trailing comma is cut to "1,3".
                    foreach (EnumGuiPurposeType ept in lstEnumGuiPurposeType) strPurposeType = strPurposeType + Convert.ToInt32(ept).ToString() + ",";
                    if (!string.IsNullOrEmpty(strPurposeType)) strPurposeType = strPurposeType.Substring(0, strPurposeType.Length - 1);


                    string strPublicClassDictionary = ZipClassName.GetLayerFullName(EnumLayerName.PublicClassDictionary);
                    string strGuiDefLayerName = ZipClassName.GetLayerFullName(EnumLayerName.FaceGuiDef);
                    string strWorkFaceGuiDef = ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiDef);
                    string strWorkFaceGuiQunDef = ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiQunDef);

                    // Keeps indicators with IsUsed=1 and a compatible purpose type that the face
                    // does not yet use in either link table, so the left and right lists never
                    // hold the same GuiID after a load.
                    string strSQL =
                        @"Select GuiID  As 指标编号, ChName As 中文名称,EnName as 英文名称,GuiUnit as 指标单位,(Select ClassName From "
                        + strPublicClassDictionary + @" As B Where B.ClassCode=A.EffectType and B.TypeName='EffectType') as 作用类型,(Select ClassName From "
                        + strPublicClassDictionary + @" As B Where ClassCode=A.PurposeType and B.TypeName='PurposeType') as 用途类型,(Select ClassName From " + strPublicClassDictionary
                        + @" As B Where ClassCode=A.PropertyType and B.TypeName='PropertyType') as 属性类型,A.PropertyType as PropertyType,(Select ClassName From " + strPublicClassDictionary
                        + @" As B Where ClassCode=A.EffectType and B.TypeName='DimensionType') as 空间类型,(Select ClassName From " + strPublicClassDictionary
                        + @" As B Where ClassCode=A.PhysicsType and B.TypeName='PhysicsType') as 物理类型,(Select ClassName From " + strPublicClassDictionary
                        + @" As B Where ClassCode=A.IsDirectPrewarning and B.TypeName='IsDirectPrewarning') as 是否直接用于预警,(Select ClassName From " + strPublicClassDictionary
                        + @" As B Where ClassCode=A.GuiProcessType and B.TypeName='GuiProcessType') as 处理类型,(Select ClassName From " + strPublicClassDictionary
                        + @" As B Where ClassCode=A.InputType and B.TypeName='InputType') as 指标输入类型,CalcExpression as 计算型指标表达式,"
                        + @"(Select ClassName From " + strPublicClassDictionary
                        + @" As B Where ClassCode=A.IsInputVisible and B.TypeName='IsInputVisible') as 输入是否可见,"
                        + @"(Select ClassName From " + strPublicClassDictionary
                        + @" As B Where ClassCode=A.IsOutputVisible and B.TypeName='IsOutputVisible') as 输出是否可见,"
                        + @"ProcessPRI as 处理优先级,DefPerson as 定义者,DefTime as 定义时间,Remark as 备注 From " + strGuiDefLayerName
                        + @" as A Where A.IsUsed=1  AND A.PurposeType IN (" + strPurposeType + @") And A.GuiID NOT In (Select Distinct(GuiID) From " + strWorkFaceGuiDef + @" Where FaceID=@FaceID
                                UNION Select distinct(GuiID) From " + strWorkFaceGuiQunDef + @" Where FaceID=@FaceID)";
                    cnn.Open();
                    SqlCommand cmd = new SqlCommand(strSQL, cnn);
                    cmd.Parameters.AddWithValue("@FaceID", m_FaceID);
                    SqlDataReader rd = cmd.ExecuteReader();
                    while (rd.Read())
                    {
                        int iGuiID = Convert.ToInt32(rd["指标编号"]);
                        EnumGuiPropertyType eGuiPropType = (EnumGuiPropertyType)Convert.ToInt32(rd["PropertyType"]); //GuiPropertyType
                        // A C-type indicator with no critical value in QunGuiDef is left out, so
                        // it can never be moved to the right list.
                        if (eGuiPropType == EnumGuiPropertyType.C && (!IsQunGuiHasCriticalValue(iGuiID))) continue; //没有临界值的集群指标不可用

                        ListViewItem newItem = lvwAllGuiInfo.Items.Add(rd["指标编号"].ToString());
                        EnumGuiPropertyType enumPropertyType = (EnumGuiPropertyType)rd["PropertyType"];
                        // Only the type code is stored; QunIDs are added only once the item is in
                        // the right list.
                        newItem.Tag = rd["PropertyType"].ToString(); //保存属性类型

                        // C-type items are red in the left list; other types keep the default
                        // color.
                        if (enumPropertyType == EnumGuiPropertyType.C) newItem.ForeColor = System.Drawing.Color.Red;
                        newItem.SubItems.Add(rd["中文名称"].ToString());
                        newItem.SubItems.Add(rd["英文名称"].ToString());
                        newItem.SubItems.Add(rd["属性类型"].ToString());
                        newItem.SubItems.Add(rd["指标单位"].ToString());
                        string strDefPersonID = rd["定义者"].ToString();
                        UserBaseInfo defUserInfo;
                        if (!m_DefineUserInfoList.ContainsKey(strDefPersonID)) defUserInfo = UserBaseInfo.GetUserBaseInfo(strDefPersonID);
                        else defUserInfo = m_DefineUserInfoList[strDefPersonID];
                        newItem.SubItems.Add(defUserInfo.UserName);
                        newItem.SubItems.Add(rd["定义时间"].ToString());
                        newItem.SubItems.Add(rd["备注"].ToString());
                    }
                    cnn.Close();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 判断指定ID的集群指标是否具有定义的临界值
        /// </summary>
        /// <param name="GuiID"></param>
        /// <returns></returns>
        private bool IsQunGuiHasCriticalValue(int GuiID)
        {
            try
            {
                using (var cnn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string strQunGuiDefLayerName = ZipClassName.GetLayerFullName(EnumLayerName.QunGuiDef);
                    // One row is enough: the query only asks whether any QunID exists for this
                    // GuiID.
                    string strSQL = @"SELECT QunID FROM " + strQunGuiDefLayerName + @" WHERE GuiID=" + GuiID;
                    SqlCommand cmd = new SqlCommand(strSQL, cnn);
                    cnn.Open();
                    // ExecuteScalar gives the first column of the first row, or null when there
                    // are no rows; a DBNull turns into an empty string, so both count as no
                    // critical value.
                    object qunID = cmd.ExecuteScalar();
                    if (qunID == null || string.IsNullOrEmpty(qunID.ToString())) return false;
                    else return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure is treated as no critical value, which hides the indicator from the
                // left list.
                return false;
            }
        }

        /// <summary>
        /// 加载集群指标取值
        /// </summary>
        /// <param name="GuiID"></param>
        private void LoadCriticalValue(int GuiID, ArrayList pArray)
        {
            try
            {
                lvwAllQunGuiValue.Items.Clear();

                // Only critical values with IsUsed=1 are listed; a stored QunID whose row is not
                // in use is not shown and so cannot stay checked.
                string strSQL = @"Select * From " + ZipClassName.GetLayerFullName(EnumLayerName.QunGuiDef)
                                + @" Where GuiID=" + GuiID + " And IsUsed=1";
                using (SqlConnection cnn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    cnn.Open();
                    SqlCommand cmd = new SqlCommand(strSQL, cnn);
                    SqlDataReader d = cmd.ExecuteReader();
                    while (d.Read())
                    {
                        ListViewItem myItem = lvwAllQunGuiValue.Items.Add(d["QunID"].ToString());
                        // pArray holds QunIDs as strings taken from the item Tag, so the match is
                        // a string comparison with the column's text.
                        if (pArray.Contains(d["QunID"].ToString()))
                        {
                            // Setting Checked raises ItemChecked, which is why callers clear
                            // m_IsLvGunGuiValueCheck before calling this method.
                            myItem.Checked = true;
                        }
                        myItem.SubItems.Add(d["QunValue"].ToString());
                        myItem.SubItems.Add(d["CompSign"].ToString());
                        string strDefPersonID = d["DefPerson"].ToString();
                        UserBaseInfo defUserInfo;
                        if (!m_DefineUserInfoList.ContainsKey(strDefPersonID)) defUserInfo = UserBaseInfo.GetUserBaseInfo(strDefPersonID);
                        else defUserInfo = m_DefineUserInfoList[strDefPersonID];
                        myItem.SubItems.Add(defUserInfo.UserName);
                        myItem.SubItems.Add(d["DefTime"].ToString());
                        myItem.SubItems.Add(d["ReMark"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        #region 界面事件

        /// <summary>
        /// 选择工作面
        /// </summary>
        private void btnSelectWorkFace_Click(object sender, EventArgs e)
        {
            // Returns null when no face is chosen, which takes the else branch and resets the
            // form.
            WorkFaceBaseInfo seletedWorkFace = frmWorkFaceSelector.SelectWorkFace(ZipClassName.MineCode, this, false);
            if (seletedWorkFace != null)
            {
                txtMineName.Text = ZipClassName.MineInfo.MineName;
                txtWorkFaceName.Text = seletedWorkFace.WorkFaceName;
                txtWorkFaceCode.Text = seletedWorkFace.WorkFaceCode;
                // The face code is used as the FaceID for every query and write.
                m_FaceID = seletedWorkFace.WorkFaceCode;
                // Must come before LoadCurWFGuiInfoToListView, which reads SelectedIndex as the
                // face type.
                cboWorkFaceType.SelectedIndex = Convert.ToInt32(seletedWorkFace.WorkFaceType);
                this.LoadAllGuiInfoToListView(seletedWorkFace);  //由于右边列表为可选择列表，所以首先加载所有指标定义
                // A fresh snapshot is created before the right list loads, because that load only
                // appends to it.
                m_ExistWFGunID = new ArrayList();
                LoadCurWFGuiInfoToListView();
                // The chosen face is kept in the Tag for btnAddDefaultGui_Click and btnOK_Click,
                // which both return early when it is null.
                btnSelectWorkFace.Tag = seletedWorkFace;
                btnAddDefaultGui.Enabled = true;
                btnOK.Enabled = true;  //使能确定按钮
            }
            else
            {
                // Clears the screen, the snapshot and all three lists and disables saving, so no
                // write can run without a face.
                btnAddDefaultGui.Tag = null; btnAddDefaultGui.Enabled = false; btnOK.Enabled = false;
                txtMineName.Text = string.Empty;
                txtWorkFaceCode.Text = string.Empty;
                txtWorkFaceName.Text = string.Empty;
                if (m_ExistWFGunID != null) m_ExistWFGunID.Clear();
                lvwAllGuiInfo.Items.Clear();
                lvwUsedGuiInfo.Items.Clear();
                lvwAllQunGuiValue.Items.Clear();
            }

        }

        /// <summary>
        /// 添加　默认定量指标到工作面
        /// </summary>
        private void btnAddDefaultGui_Click(object sender, EventArgs e)
        {
            try
            {

                if (btnSelectWorkFace.Tag == null) return;
                WorkFaceBaseInfo pWorkFaceInfo = (WorkFaceBaseInfo)btnSelectWorkFace.Tag;
                // The default indicator name depends on the face type and is only used in the
                // prompt text.
                string strDefaultGuiName = WFPGuiBaseInfo.GetWorkFaceDefaultGuiName(pWorkFaceInfo.WorkFaceType);
                string strMessage = string.Format("此操作将选择\"{0}\",同时可以删除其它定量指标,是否删除？\n选择\"是\"将选择默认定量指标并删除其它定量指标,选择\"否\"将选择默认定量指标但不删除其它定量指标,选择\"取消\"直接返回。", strDefaultGuiName);

                DialogResult dlgResult = MessageBox.Show(strMessage, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Yes passes true and No passes false to AddBaseGuiToWorkFace; Cancel returns
                // before anything is written or reloaded.
                if (dlgResult == DialogResult.Yes) WFPGuiBaseInfo.AddBaseGuiToWorkFace(pWorkFaceInfo, m_UserLoginID, true);
                else if (dlgResult == DialogResult.No) WFPGuiBaseInfo.AddBaseGuiToWorkFace(pWorkFaceInfo, m_UserLoginID, false);
                else return;

                // Both lists are reloaded from the database, so unsaved moves in the lists are
                // dropped after adding defaults.
                LoadAllGuiInfoToListView(pWorkFaceInfo);
                LoadCurWFGuiInfoToListView();
            }
            catch (Exception ex)
            {
            }
        }

        #endregion

        #region 左右移动指标

        private void btnGuiToLeft_Click(object sender, EventArgs e)
        {
            #region 如果右边所选指标为集群指标则清空右边集群指标列表框

            // The critical value list belongs to the selected right item; if that item is checked
            // it is about to leave, so its values are cleared.
            if (m_SelectUsedGuiListViewItem != null && m_SelectUsedGuiListViewItem.Checked)
            {
                lvwAllQunGuiValue.Items.Clear();
            }

            #endregion

            // Index 0 is taken each time because removing an item also takes it out of
            // CheckedItems, so the loop ends when every checked item has moved.
            while (lvwUsedGuiInfo.CheckedItems.Count > 0)
            {
                ListViewItem aItem = lvwUsedGuiInfo.CheckedItems[0];
                lvwUsedGuiInfo.Items.Remove(aItem);
                // Unchecked after removal so it arrives unchecked and is not moved again by the
                // next click.
                aItem.Checked = false;
                // Drops the QunID part, e.g. "d,3,8" becomes "d", so critical value choices are
                // lost when an item leaves the right list.
                aItem.Tag = aItem.Tag.ToString().Substring(0, 1); //去掉指标所属集群信息
                // Color is reset from the type code: P items black, all others red as on first
                // load.
                if (Convert.ToInt32(aItem.Tag.ToString().Substring(0, 1)) == (int)EnumGuiPropertyType.P) //如果是因子指标
                {
                    aItem.ForeColor = System.Drawing.Color.Black;
                }
                else //如果是集群指标
                {
                    aItem.ForeColor = System.Drawing.Color.Red;
                }
                lvwAllGuiInfo.Items.Add(aItem);
            }
            lvwAllGuiInfo.Sort();
        }

        private void btnGuiToRight_Click(object sender, EventArgs e)
        {
            // Same loop as btnGuiToLeft_Click; the Tag is cut back to the type code, so a C-type
            // item arrives red with no critical values until some are checked.
            while (lvwAllGuiInfo.CheckedItems.Count > 0)
            {
                ListViewItem aItem = lvwAllGuiInfo.CheckedItems[0];
                lvwAllGuiInfo.Items.Remove(aItem);
                aItem.Checked = false;
                aItem.Tag = aItem.Tag.ToString().Substring(0, 1); //去掉指标所属集群信息
                if (Convert.ToInt32(aItem.Tag.ToString().Substring(0, 1)) == (int)EnumGuiPropertyType.P)  //如果是因子指标
                {
                    using (SqlConnection cnn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                    {
                        cnn.Open();
                        // For a P-type item, any row for its GuiID in GuiQunDef makes it black;
                        // none makes it DarkRed, and btnOK_Click skips DarkRed items when saving.
                        string strSql = "Select QulID From " + ZipClassName.GetLayerFullName(EnumLayerName.GuiQunDef)
                                        + " Where GuiID=" + Convert.ToInt32(aItem.Text.Trim());
                        SqlCommand cmd = new SqlCommand(strSql, cnn);
                        SqlDataReader d = cmd.ExecuteReader();
                        if (d.HasRows)
                        {
                            aItem.ForeColor = System.Drawing.Color.Black;//黑色才可以选
                        }
                        else
                        {
                            aItem.ForeColor = System.Drawing.Color.DarkRed;//深红色不可以使用此指标,但可以添加 
                        }
                    }
                }
                // C-type items keep the red color they had in the left list.
                lvwUsedGuiInfo.Items.Add(aItem);
            }
            lvwUsedGuiInfo.Sort();
        }

        #endregion

        #region 全部选择　全部取消

        /// <summary>
        /// Checks every left item so that the next btnGuiToRight_Click moves all of them.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lvwAllGuiInfo.Items.Count; i++)
            {
                lvwAllGuiInfo.Items[i].Checked = true;
            }
        }

        /// <summary>
        /// Unchecks every left item; nothing moves on the next arrow click.
        /// </summary>
        private void btnUnSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lvwAllGuiInfo.Items.Count; i++)
            {
                lvwAllGuiInfo.Items[i].Checked = false;
            }
        }
        
        /// <summary>
        /// Checks every right item so that the next btnGuiToLeft_Click moves all of them.
        /// </summary>
        private void btnSelAllUsedGui_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lvwUsedGuiInfo.Items.Count; i++)
            {
                lvwUsedGuiInfo.Items[i].Checked = true;
            }
        }

        /// <summary>
        /// Unchecks every right item in the used indicator list.
        /// </summary>
        private void btnUnSelAllUsedGui_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lvwUsedGuiInfo.Items.Count; i++)
            {
                lvwUsedGuiInfo.Items[i].Checked = false;
            }
        }

        #endregion  

        #region 右边面板是否使用指标的集群指标列表相应

        private void lvwAllQunGuiValue_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (m_IsLvGunGuiValueCheck)
            {
                // Rebuilds the Tag from the type code plus every QunID now checked: code "d" with
                // 3 and 8 checked gives "d,3,8"; a result of length 1 means none are checked.
                string strSql = m_SelectUsedGuiListViewItem.Tag.ToString().Substring(0, 1);
                for (int i = 0; i < lvwAllQunGuiValue.CheckedItems.Count; i++)
                {
                    strSql = strSql + "," + lvwAllQunGuiValue.CheckedItems[i].Text.ToString();
                }
                if (strSql.Length == 1)
                {
                    // Red marks a C-type item with no critical value chosen; on save such an item
                    // writes no QunID rows.
                    m_SelectUsedGuiListViewItem.ForeColor = System.Drawing.Color.Red;
                }
                if (strSql.Length > 1)
                {
                    m_SelectUsedGuiListViewItem.ForeColor = System.Drawing.Color.Green;
                }
                // The new Tag is what btnOK_Click splits into QunIDs when saving.
                m_SelectUsedGuiListViewItem.Tag = strSql;
            }
        }

        #endregion

        #region 比较数组A和B,返回A中有，B中没有的元素集合

        /// <summary>
        /// Keeps each element of A that B does not hold, comparing with Equals, and returns it as a
        /// string.
        /// </summary>
        private ArrayList GetElementsInAButNotInB(ArrayList arrayA, ArrayList arrayB)
        {
            ArrayList newArray = new ArrayList();
            for (int i = 0; i < arrayA.Count; i++)
            {
                // Example: A = {"d,1","d,2"}, B = {"d,2"} gives {"d,1"}; duplicates in A are kept
                // as duplicates.
                if (!arrayB.Contains(arrayA[i])) newArray.Add(arrayA[i].ToString());
            }
            return newArray;
        }
        #endregion

        #region 在确定按钮事件中关联FaceGuiDef、WF_GuiQunDef,WF_GunDef表

        private void btnOK_Click(object sender, EventArgs e)
        {

            if (btnSelectWorkFace.Tag == null) return;

            // Collects "typeCode,GuiID" for every right item that is written, the same format as
            // m_ExistWFGunID, so the two can be compared below.
            ArrayList newFaceGuiList = new ArrayList();  //保存CQX将要使用的指标是指标

            try
            {
                using (var cnn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    cnn.Open();
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    // The two parameters are added once and reused by every statement, since each
                    // command text below only changes CommandText.
                    cmd.Parameters.AddWithValue("@FaceID", m_FaceID);
                    cmd.Parameters.AddWithValue("@UserID", m_UserLoginID);
                    string strSQl = "", strDelSQL1 = "", strDelSQL2 = "";
                    for (int i = 0; i < lvwUsedGuiInfo.Items.Count; i++)
                    {
                        // DarkRed items are not written and not added to newFaceGuiList, so one
                        // already stored is deleted by the pass after this loop.
                        if (lvwUsedGuiInfo.Items[i].ForeColor == System.Drawing.Color.DarkRed) continue;
                        // vars[0] is the type code and vars[1..] the chosen QunIDs, e.g. "d,3,8"
                        // gives QunIDs 3 and 8.
                        string[] vars = lvwUsedGuiInfo.Items[i].Tag.ToString().Split(',');
                        newFaceGuiList.Add(vars[0] + "," + lvwUsedGuiInfo.Items[i].Text.Trim());  //记录原有定量预警指标
                        // The key is built like the snapshot entries, so a match means this GuiID
                        // with this type is already stored for the face.
                        if (m_ExistWFGunID.Contains(lvwUsedGuiInfo.Items[i].Tag.ToString().Substring(0, 1) + "," + lvwUsedGuiInfo.Items[i].Text.Trim()))
                        {
                            #region 原有定义指标更改属性
                            // A stored P-type indicator keeps its row; only definer, time and
                            // IsUsed are refreshed.
                            if (Convert.ToInt32(lvwUsedGuiInfo.Items[i].Tag.ToString().Substring(0, 1)) == (int)EnumGuiPropertyType.P)
                            {
                                strSQl = "UpDate " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiDef)
                                         + " Set DefPerson=@UserID,DefTime=GetDate(),IsUsed=1 Where FaceID=@FaceID"
                                         + " And GuiID=" + Convert.ToInt32(lvwUsedGuiInfo.Items[i].Text.Trim());
                                cmd.CommandText = strSQl;
                                if (cnn.State != ConnectionState.Open) cnn.Open();
                                cmd.ExecuteNonQuery();
                            }
                            else if (Convert.ToInt32(lvwUsedGuiInfo.Items[i].Tag.ToString().Substring(0, 1)) == (int)EnumGuiPropertyType.C)
                            {
                                // A stored C-type indicator has all its QunID rows deleted and one
                                // row reinserted for each chosen QunID; with none chosen it is
                                // left with no rows.
                                strDelSQL1 = "Delete From " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiQunDef)
                                             + " Where GuiID=" + Convert.ToInt32(lvwUsedGuiInfo.Items[i].Text.Trim())
                                             + " And FaceID=@FaceID ";
                                cmd.CommandText = strDelSQL1;
                                if (cnn.State != ConnectionState.Open) cnn.Open();
                                cmd.ExecuteNonQuery();
                                for (int j = 1; j < vars.Length; j++)
                                {
                                    strSQl = "Insert Into " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiQunDef)
                                            + " (FaceID,GuiID,QunID,IsUsed,IsSheetInput,DefPerson,DefTime,ReMark) Values(@FaceID,"
                                             + Convert.ToInt32(lvwUsedGuiInfo.Items[i].Text.Trim()) + "," + Convert.ToInt32(vars[j])
                                             + ",1,0,@UserID,GetDate(),'')";
                                    cmd.CommandText = strSQl;
                                    if (cnn.State != ConnectionState.Open) cnn.Open();
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            #region 新定义指标
                            // A new P-type indicator gets one WorkFaceGuiDef row.
                            if (Convert.ToInt32(lvwUsedGuiInfo.Items[i].Tag.ToString().Substring(0, 1)) == (int)EnumGuiPropertyType.P)
                            {
                                strSQl = "Insert into " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiDef)
                                         + " (FaceID,GuiID,IsUsed,DefPerson,DefTime,Remark) Values(@FaceID,"
                                         + Convert.ToInt32(lvwUsedGuiInfo.Items[i].Text.Trim())
                                         + ",1,@UserID,GetDate(),'')";
                                cmd.CommandText = strSQl;
                                if (cnn.State != ConnectionState.Open) cnn.Open();
                                cmd.ExecuteNonQuery();
                            }
                            else if (Convert.ToInt32(lvwUsedGuiInfo.Items[i].Tag.ToString().Substring(0, 1)) == (int)EnumGuiPropertyType.C)
                            {
                                // A new C-type indicator gets one WorkFaceGuiQunDef row for each
                                // chosen QunID; with none chosen nothing is written for it.
                                for (int j = 1; j < vars.Length; j++)
                                {
                                    strSQl = "Insert Into " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiQunDef)
                                            + " (FaceID,GuiID,QunID,IsUsed,IsSheetInput,DefPerson,DefTime,ReMark) Values(@FaceID,"
                                             + Convert.ToInt32(lvwUsedGuiInfo.Items[i].Text.Trim()) + "," + Convert.ToInt32(vars[j])
                                             + ",1,0,@UserID,GetDate(),'')";
                                    cmd.CommandText = strSQl;
                                    if (cnn.State != ConnectionState.Open) cnn.Open();
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            #endregion
                        }
                    }

                    // Indicators in the old snapshot but missing from the written set were moved
                    // out of the right list or skipped as DarkRed, and are deleted.
                    ArrayList array2 = GetElementsInAButNotInB(m_ExistWFGunID, newFaceGuiList);
                    for (int i = 0; i < array2.Count; i++)
                    {
                        string strGuiID = array2[i].ToString();
                        string[] guiInfo = strGuiID.Split(',');
                        // Type P rows are removed from WorkFaceGuiDef; any other type code removes
                        // rows from WorkFaceGuiQunDef.
                        if (Convert.ToInt32(guiInfo[0]) == (int)EnumGuiPropertyType.P)  //如果是因子类型指标
                        {
                            strDelSQL2 = "Delete From " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiDef)
                                        + " Where FaceID=@FaceID And GuiID=" + Convert.ToInt32(guiInfo[1]);
                        }
                        else
                        {
                            strDelSQL2 = "Delete From " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiQunDef)
                                        + " Where FaceID=@FaceID And GuiID=" + Convert.ToInt32(guiInfo[1]);
                        }
                        cmd.CommandText = strDelSQL2;
                        if (cnn.State != ConnectionState.Open) cnn.Open();
                        cmd.ExecuteNonQuery();
                    }
                    cnn.Close();
                }

                #region 添加默认指标

                // After the lists are saved, default indicators are added without deleting others
                // (false), so they stay present whatever the user removed.
                if (btnSelectWorkFace.Tag != null)
                {
                    WorkFaceBaseInfo pWorkFaceInfo = (WorkFaceBaseInfo)btnSelectWorkFace.Tag;
                    WFPGuiBaseInfo.AddBaseGuiToWorkFace(pWorkFaceInfo, m_UserLoginID, false);
                }
                #endregion

                MessageBox.Show("保存成功!", "系统提示");
                // The snapshot is replaced only when every step succeeded; on an exception the old
                // snapshot stays, statements already run stay in the database, and the error is
                // logged.
                m_ExistWFGunID = newFaceGuiList;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }
        #endregion

        #region 工作面指标列表项点击事件,发生如下事件则处理如下

        private void lvwUsedGuiInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected the reference is cleared, so a later move or check does
                // not use a stale item.
                if (lvwUsedGuiInfo.Items.Count == 0 || lvwUsedGuiInfo.SelectedItems.Count == 0)
                {
                    m_SelectUsedGuiListViewItem = null;
                    return;
                }
                // Programmatic checks made by LoadCriticalValue must not rewrite the Tag they are
                // read from.
                m_IsLvGunGuiValueCheck = false; //设置集群指标项勾选变化不触发ItemChecked事件
                m_SelectUsedGuiListViewItem = lvwUsedGuiInfo.SelectedItems[0];
                // The Tag holds the type code first and then any chosen QunIDs, which become the
                // values to pre-check.
                string strPropertyType = lvwUsedGuiInfo.SelectedItems[0].Tag.ToString();
                string[] sArray = strPropertyType.Split(',');
                ArrayList array = new ArrayList();
                for (int i = 1; i < sArray.Length; i++)
                {
                    array.Add(sArray[i].ToString());
                }
                // Only C-type items have critical values to show; for others the list is cleared.
                if (Convert.ToInt32(sArray[0]) == (int)EnumGuiPropertyType.C)
                {
                    LoadCriticalValue(Convert.ToInt32(m_SelectUsedGuiListViewItem.Text), array); //当前选中的指标为集群型指标,加载这个指标对应的临界值
                }
                else
                {
                    lvwAllQunGuiValue.Items.Clear(); //如果当前选中的指标为因子型指标,则清空集群型指标的列表 
                }
                // Restored so that user checks update the selected item's Tag again.
                m_IsLvGunGuiValueCheck = true; //设置集群指标项勾选变化触发ItemChecked事件
            }
            catch (Exception ex)
            { }

        }

        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }




        #region 公用接口

        /// <summary>
        /// Entry point for callers: builds the form, stores the user ID used for DefPerson on save,
        /// and shows it modally over the given window.
        /// </summary>
        static public void DefineWorkFaceGui(IWin32Window ParentForm, string UserID)  //用于外部调用
        {
            frmWorkFaceGuiDefine f = new frmWorkFaceGuiDefine();
            f.m_UserLoginID = UserID;
            f.ShowDialog(ParentForm);
        }

        #endregion

    }
}

/*
 * Collects the fields of a new borehole record for one work face in a property grid, then saves
 * that record to the database. The static CreateBore methods set up the form, and LoadInfoToUi
 * creates a WorkFaceBoreInfo with default values. When a work face is known, InitUiByWorkFae
 * rebuilds the grid rows for a coal face or a dig face and queries the database for the latest
 * bore date, the group number and use type, the operation log ID and the next hole number. Each
 * grid edit goes through proGrdBoreInfo_ValueChanged into the same WorkFaceBoreInfo. The OK button
 * saves that object and returns it to the caller, and Cancel returns null.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;
using ESRI.ArcGIS.Carto;
using XtremePropertyGrid;


namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 创建钻孔预设
    /// </summary>
    public partial class frmCreateBore : Form
    {
        //最近一个钻孔的时间，以前的钻孔不容许进行编辑
        private DateTime m_NearestTime;

        //预设钻孔对象
        WorkFaceBoreInfo m_pWorkFaceBoreInfo = null;
        /// <summary>
        /// The work face the new bore belongs to. The four-argument CreateBore sets it, and so does
        /// InitUiByWorkFae. GetGroupID and InitWorkLogInfo dereference it, so they may only run
        /// after it has been assigned.
        /// </summary>
        MetadataLib.WorkFaceBaseInfo m_pWorkFaceBaseInfo = null;
        /// <summary>
        /// The operator ID. LoadInfoToUi copies it into OperatorID, and btnOk_Click copies it again
        /// just before saving.
        /// </summary>
        string m_UserID;
        //父窗体
        Form m_ParentForm;
        //巷道图层
        IFeatureLayer m_pTunnFeatureLayer;

        //存放钻孔用途类型信息
       Hashtable m_arrayUseType = new Hashtable();
        /// <summary>
        /// 构造函数
        /// </summary>
        public frmCreateBore()
        {
            // Only the category and two rows are built here: the read-only bore number and the
            // work face row. LoadInfoToUi needs the bore number row to exist already. The
            // remaining rows are added when a work face is chosen.
            InitializeComponent();
            // IniCoalFaceUi and IniDugFaceUi look this category up again by its caption, so the
            // caption must not change.
            XtremePropertyGrid.PropertyGridItem pItem = proGrdBoreInfo.AddCategory("钻孔信息");
            pItem.Expanded = true;
            XtremePropertyGrid.IPropertyGridItem bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeNumber, "钻孔编号", null);
            bitem.ReadOnly = true;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "所属工作面", null);
            // The expand button raises InplaceButtonDown. proGrdBoreInfo_InplaceButtonDown handles
            // it by opening the work face selector.
            bitem.Flags = XtremePropertyGrid.PropertyItemFlags.xtpFlagHasExpandButton;
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void IniCoalFaceUi()
        {
            // Rebuilds the rows for a coal face. The children are cleared first, so choosing a
            // work face again replaces the rows instead of appending a second set. Every caption
            // added here must match a case label in proGrdBoreInfo_ValueChanged or a FindItem
            // lookup, or edits to that row are ignored.
            XtremePropertyGrid.PropertyGridItem pItem = proGrdBoreInfo.FindItem("钻孔信息");           
            pItem.Expanded = true;
            pItem.Childs.Clear();
            XtremePropertyGrid.IPropertyGridItem bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeNumber, "钻孔编号", null);
            bitem.ReadOnly = true;
            // Childs.Clear removed the row that held the bore number, so the value is written
            // again here.
            bitem.Value = m_pWorkFaceBoreInfo.BoreID;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "所属工作面", null);
            // The work face name is left blank here. InitUiByWorkFae fills it in as soon as the
            // layout has been rebuilt.
            bitem.Flags = XtremePropertyGrid.PropertyItemFlags.xtpFlagHasExpandButton;

            // These read-only rows show the face's latest coal log. InitWorkLogInfo fills them in.
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "工作面采掘日志ID", null);
            bitem.ReadOnly = true;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeDate, "最近采掘日期", null);
            bitem.ReadOnly = true;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "最近采掘班次", null);
            bitem.ReadOnly = true;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "最近风巷进尺(米)", null);
            bitem.ReadOnly = true;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "最近机巷进尺(米)", null);
            bitem.ReadOnly = true;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "风巷总进尺(米)", null);
            bitem.ReadOnly = true;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "机巷总进尺(米)", null);
            bitem.ReadOnly = true;
            // The group number is read-only because GetGroupID computes it. InitUiByWorkFae writes
            // the result into this row.
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeNumber, "组号", null);
            bitem.ReadOnly = true;

            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "钻孔用途类型", null);
            // The combo options are loaded from the database in InitUiByWorkFae, together with the
            // caption-to-code table that the use-type case of ValueChanged relies on.
            bitem.Flags = XtremePropertyGrid.PropertyItemFlags.xtpFlagHasComboButton;
            bitem.ReadOnly = true;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "钻孔名称", null); 
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeNumber, "孔号", null);
            bitem.ReadOnly = true;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeDate, "钻孔日期", null);
            // This default is replaced in InitUiByWorkFae, either by the face's latest existing
            // bore date or by today.
            bitem.Value = DateTime.Now;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeDouble, "倾角(度)", null);
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeDouble, "距底板(米)", null);
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeDouble, "孔间距(米)", null);
            //新加入机巷位置
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "机巷位置", null);
            // In ValueChanged, "左" maps to MTunnDirection 0 and any other value maps to 1. The
            // default "左" matches the 0 that LoadInfoToUi sets.
            bitem.Flags = XtremePropertyGrid.PropertyItemFlags.xtpFlagHasComboButton;
            bitem.Constraints.Clear();
            bitem.Constraints.Add("左", null);
            bitem.Constraints.Add("右", null);
            bitem.Value = "左";
            //新加入钻孔位置
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "钻孔位置", null);
            // "距机巷" maps to CoalBoreDirection 0 and anything else to 1. The default matches the 0
            // that LoadInfoToUi sets.
            bitem.Flags = XtremePropertyGrid.PropertyItemFlags.xtpFlagHasComboButton;
            bitem.Constraints.Clear();
            bitem.Constraints.Add("距机巷", null);
            bitem.Constraints.Add("距风巷", null);
            bitem.Value = "距机巷";
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeDouble, "距巷道距离(米)", null);
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeDouble, "钻孔深度(米)", null);
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeDouble, "孔径(毫米)", null);
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "班次", null);
            // The default "早班" is the same string LoadInfoToUi puts in Class, so the object and
            // the grid agree before any edit.
            bitem.Flags = XtremePropertyGrid.PropertyItemFlags.xtpFlagHasComboButton;
            bitem.Constraints.Clear();
            bitem.Constraints.Add("早班", null);
            bitem.Constraints.Add("中班", null);
            bitem.Constraints.Add("夜班", null);
            bitem.Value = "早班";
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "备注", null);
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void IniDugFaceUi()
        {
            // Builds the layout for dig and tunnel faces. Unlike the coal layout, it has one drift
            // footage pair, plus a backsight, an angle direction, a computed angle to the center
            // line and a distance to the center line. It has no roadway side or bore position
            // rows.
            XtremePropertyGrid.PropertyGridItem pItem = proGrdBoreInfo.FindItem("钻孔信息");
            pItem.Expanded = true;
            pItem.Childs.Clear();
            XtremePropertyGrid.IPropertyGridItem bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeNumber, "钻孔编号", null);
            bitem.ReadOnly = true;
            bitem.Value = m_pWorkFaceBoreInfo.BoreID;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "所属工作面", null);
            bitem.Flags = XtremePropertyGrid.PropertyItemFlags.xtpFlagHasExpandButton;

            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "工作面采掘日志ID", null);
            bitem.ReadOnly = true;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeDate, "最近采掘日期", null);
            bitem.ReadOnly = true;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "最近采掘班次", null);
            bitem.ReadOnly = true;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "最近掘进进尺(米)", null);
            bitem.ReadOnly = true;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "掘进总进尺(米)", null);
            bitem.ReadOnly = true;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeNumber, "组号", null);
            bitem.ReadOnly = true;

            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "钻孔用途类型", null);
            bitem.Flags = XtremePropertyGrid.PropertyItemFlags.xtpFlagHasComboButton;
            bitem.ReadOnly = true;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "钻孔名称", null);
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeNumber, "孔号", null);
            bitem.ReadOnly = true;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeDate, "钻孔日期", null);
            bitem.Value = DateTime.Now;
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeDouble, "倾角(度)", null);
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeDouble, "距底板(米)", null);
            // Editing this value, or the distance to the center line, makes ValueChanged recompute
            // the read-only angle row below.
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeDouble, "后视点(米)", null);
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "与中线夹角方向", null);
            // In ValueChanged, "左方向" maps to Direction 0 and any other value maps to 1.
            bitem.Flags = XtremePropertyGrid.PropertyItemFlags.xtpFlagHasComboButton;
            bitem.Constraints.Clear();
            bitem.Constraints.Add("左方向", null);
            bitem.Constraints.Add("右方向", null);
            bitem.Value = "左方向";
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeDouble, "与中线夹角(度)", null);
            // Read-only because ValueChanged derives it from the backsight and the distance to the
            // center line.
            bitem.ReadOnly = true;

            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeDouble, "距中线(米)", null);
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeDouble, "钻孔深度(米)", null);
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeDouble, "孔径(毫米)", null);
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "班次", null);
            bitem.Flags = XtremePropertyGrid.PropertyItemFlags.xtpFlagHasComboButton;
            bitem.Constraints.Clear();
            bitem.Constraints.Add("早班", null);
            bitem.Constraints.Add("中班", null);
            bitem.Constraints.Add("夜班", null);
            bitem.Value = "早班";
            bitem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.xtpItemTypeText, "备注", null);
        }

        /// <summary>
        /// 初始化采掘日志ID，时间，班次，进尺
        /// </summary>
        private void InitWorkLogInfo()
        {
            // Fills the read-only log rows from the face's latest work log. The rows it looks up
            // only exist after IniCoalFaceUi or IniDugFaceUi has built the matching layout, and
            // m_pWorkFaceBaseInfo must already be set.
            PropertyGridItem pItem;
            int DugLogID = m_pWorkFaceBaseInfo.GetLatestWorkLogID() ;
            // Only CoalFace reads a coal log. Every other face type reads a dig log with the same
            // ID.
            if (m_pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.CoalFace)
            {
                CoalLogBaseInfo pCoalLog = new CoalLogBaseInfo(DugLogID);
                pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("工作面采掘日志ID");
                pItem.Value = pCoalLog.CoalLogID.ToString();
                pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("最近采掘日期");
                pItem.Value = pCoalLog.CoalDate;
                pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("最近采掘班次");
                // The shift is stored as an ID, so its display name is looked up in the database.
                pItem.Value = GetClassNameFromClassID(EnumWorkFaceType.CoalFace, pCoalLog.CoalClassID);
                pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("最近风巷进尺(米)");
                pItem.Value = pCoalLog.WTunLength.ToString();
                pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("最近机巷进尺(米)");
                pItem.Value = pCoalLog.MTunLength.ToString();
                pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("风巷总进尺(米)");
                pItem.Value = pCoalLog.TotalWLength.ToString();

                pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("机巷总进尺(米)");
                pItem.Value = pCoalLog.TotalMLength.ToString();

               
            }
            else
            {
                DugLogBaseInfo pDugLog = new DugLogBaseInfo(DugLogID);
                pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("工作面采掘日志ID");
                pItem.Value = pDugLog.DugLogID.ToString();
                pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("最近采掘日期");
                pItem.Value = pDugLog.DugDate;
                pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("最近采掘班次");
                // DigFace is passed for every non-coal face, which makes the lookup use the dig
                // shift table.
                pItem.Value = GetClassNameFromClassID(EnumWorkFaceType.DigFace, pDugLog.DugClassID);
                pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("最近掘进进尺(米)");
                pItem.Value = pDugLog.DugLength.ToString();
                pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("掘进总进尺(米)");
                pItem.Value = pDugLog.TotalLength.ToString();              
            
            }
      }
        /// <summary>
        /// 取得班次名称
        /// </summary>
        /// <param name="pWorkFaceType">工作面类型</param>
        /// <param name="ClassID">班次ID</param>
        /// <returns></returns>
        private string  GetClassNameFromClassID(EnumWorkFaceType pWorkFaceType, int ClassID)
        {
            // Chooses the table and column by face type and returns the first matching name. It
            // returns an empty string when no row matches, so the shift row then shows blank.
            string strSql = "";
            if (pWorkFaceType == EnumWorkFaceType.CoalFace)
            {
                strSql = "Select CoalClassName From "+ ZipClassName.GetLayerFullName(EnumLayerName.CHT_COALDESKWORK) +" Where CoalClassID=" + ClassID;
            }
            else
            {
                strSql = "Select DugClassName From "+ ZipClassName.GetLayerFullName(EnumLayerName.CHT_DIGDESKWORK) + " Where DugClassID=" + ClassID ;
            }
            //链接数据库，获取班次信息
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig .Instance.MSRPSdeDBConnString))
            {
                // The using block disposes of the connection when either return statement leaves
                // it.
                conn.Open();
                SqlCommand myCmd = new SqlCommand(strSql, conn);
                SqlDataReader reader = myCmd.ExecuteReader();
                if (reader.Read())
                {
                    return reader.GetString(0);
                }
                else
                { 
                    return ""; 
                }
            }


        }
     
        #region 接口
        /// <summary>
        /// 钻孔新建接口
        /// </summary>
        /// <param name="ParentForm">父窗体</param>
        /// <param name="UserID">操作者ID</param>
        /// <returns></returns>
        public static WorkFaceBoreInfo CreateBore(System.Windows.Forms.IWin32Window ParentForm,
            string UserID,IFeatureLayer pTunnFeatureLayer)
        {
            // Used when no work face is known yet. The grid shows only the two constructor rows
            // until the user picks a face with the expand button, which runs InitUiByWorkFae.
            frmCreateBore dlgDlgCreateBore = new frmCreateBore();
            // The parameter is an IWin32Window but it is cast to Form, so callers must pass a Form
            // or the cast throws.
            dlgDlgCreateBore.m_ParentForm = (Form)ParentForm;
            dlgDlgCreateBore.m_UserID = UserID;
            dlgDlgCreateBore.m_pTunnFeatureLayer = pTunnFeatureLayer;
            // This must run before ShowDialog, because ValueChanged writes into the object it
            // creates.
            dlgDlgCreateBore.LoadInfoToUi();

            // The result is OK only when btnOk_Click saved successfully and set DialogResult. Any
            // other way of closing gives null.
            if (dlgDlgCreateBore.ShowDialog(ParentForm) == DialogResult.OK)
            {
                return dlgDlgCreateBore.m_pWorkFaceBoreInfo;
            }
            else
            {
                return null;
            }

        }
        /// <summary>
        /// 钻孔新建接口
        /// </summary>
        /// <param name="ParentForm">父窗体</param>
        /// <param name="UserID">操作者ID</param>
        /// <param name="pWorkFaceBaseInfo">钻孔所属的工作面</param>
        /// <returns></returns>
        public static WorkFaceBoreInfo CreateBore(System.Windows.Forms.IWin32Window ParentForm,
            string UserID, IFeatureLayer pTunnFeatureLayer,WorkFaceBaseInfo pWorkFaceBaseInfo)
        {
            // Used when the caller already knows the work face, so the full layout and database
            // defaults are ready before the dialog appears.
            frmCreateBore dlgDlgCreateBore = new frmCreateBore();
            dlgDlgCreateBore.m_ParentForm = (Form)ParentForm;
            dlgDlgCreateBore.m_UserID = UserID;
            dlgDlgCreateBore.m_pTunnFeatureLayer = pTunnFeatureLayer;
            // This must come before InitUiByWorkFae, which writes ToWorkFaceID, GroupNum, UseType
            // and other values into the object created here. Reversing the order would dereference
            // null.
            dlgDlgCreateBore.LoadInfoToUi();
            dlgDlgCreateBore.m_pWorkFaceBaseInfo = pWorkFaceBaseInfo;
            // A null work face leaves the form with only its constructor rows, the same as the
            // three-argument overload.
            dlgDlgCreateBore.InitUiByWorkFae(pWorkFaceBaseInfo);
            if (dlgDlgCreateBore.ShowDialog(ParentForm) == DialogResult.OK)
            {
                return dlgDlgCreateBore.m_pWorkFaceBoreInfo;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 载入数据
        /// </summary>
        private void LoadInfoToUi()
        {
            // Creates a fresh bore object on each call. Its BoreID is shown in the read-only bore
            // number row.
            m_pWorkFaceBoreInfo = new WorkFaceBoreInfo();
            m_pWorkFaceBoreInfo.OperatorID = m_UserID ;//操作用户
            //载入钻孔编号
            PropertyGridItem pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("钻孔编号");
            pItem.Value = m_pWorkFaceBoreInfo.BoreID;
            //初始化钻孔默认值
            m_pWorkFaceBoreInfo.BoreDate = DateTime.Today;
            m_pWorkFaceBoreInfo.BoreDepth = 0;
            m_pWorkFaceBoreInfo.BoreFW = 0;
            m_pWorkFaceBoreInfo.BoreName = "";
            m_pWorkFaceBoreInfo.BoreQJ =0;
            m_pWorkFaceBoreInfo.BoreWZ1 = 0;
            m_pWorkFaceBoreInfo.BoreWZ2 = 0;
            m_pWorkFaceBoreInfo.BoreR = 0;
            m_pWorkFaceBoreInfo.ViewPoint = 0;
            m_pWorkFaceBoreInfo.BoreSpace = 0;
            // The same string as the shift combo's default, so a user who never touches that row
            // still saves a shift that matches what the grid shows.
            m_pWorkFaceBoreInfo.Class = "早班";
            // 0 corresponds to the "左" and "距机巷" combo defaults, as the mapping in ValueChanged
            // shows.
            m_pWorkFaceBoreInfo.MTunnDirection = 0;
            m_pWorkFaceBoreInfo.CoalBoreDirection = 0;

        }


        /// <summary>
        /// Routes each grid edit by its caption to one field of m_pWorkFaceBoreInfo, converting the
        /// value on the way. Captions that match no case fall through to default and change
        /// nothing. Conversion errors are not caught here.
        /// </summary>
        private void proGrdBoreInfo_ValueChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
        {
            //处理node改变带来的影响
            switch (e.item.Caption)
            {
                case "钻孔名称":
                    m_pWorkFaceBoreInfo.BoreName = e.item.Value.ToString();
                    break;
                case "钻孔日期":
                    //钻孔的更改时间可以延长，但是不能出现比已有的钻孔还要早的情况。
                    if (m_NearestTime > Convert.ToDateTime(e.item.Value))
                    {
                        MessageBox.Show("请选择比钻孔记录中的最近记录更晚的时间!", "系统提示");
                        e.item.Value = m_pWorkFaceBoreInfo.BoreDate;
                        return; //后面的处理就不要了
                    }
                    m_pWorkFaceBoreInfo.BoreDate = Convert.ToDateTime(e.item.Value);
                    break;
                case "组号":
                    m_pWorkFaceBoreInfo.GroupNum = Convert.ToInt32(this.m_arrayUseType.Values);
                    break;
                case "孔号":
                    m_pWorkFaceBoreInfo.BoreNum = Convert.ToInt32 (e.item.Value);
                    break;
                case "钻孔用途类型":
                    // Turns the chosen caption into its code through m_arrayUseType. A caption
                    // missing from the table gives null, which Convert.ToInt32 turns into 0.
                    m_pWorkFaceBoreInfo.UseType = (EnumBoreUseType)Convert.ToInt32(this.m_arrayUseType[e.item.Value.ToString()]);
                    break;
                case "与中线夹角方向":
                    // The value is trimmed before comparing, and every value other than "左方向" is
                    // stored as 1.
                    if (e.item.Value.ToString().Trim() == "左方向")
                    {
                        m_pWorkFaceBoreInfo.Direction = 0;
                    }
                    else
                    {
                        m_pWorkFaceBoreInfo.Direction = 1;
                    }
                    break;
                case "夹角值(度)":
                    m_pWorkFaceBoreInfo.BoreJJ =Convert.ToDouble(e.item.Value.ToString());
                    break;
                case "后视点(米)":
                    m_pWorkFaceBoreInfo.ViewPoint = Convert.ToDouble(e.item.Value.ToString());
                    PropertyGridItem pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("与中线夹角(度)");
                    // Angle = atan(|distance to center line| / backsight) in degrees. For example,
                    // BoreWZ1 = -3 and ViewPoint = 4 give atan(0.75) ≈ 36.87°. The sign is dropped
                    // because the side is kept in Direction. A backsight of zero or less gives 0
                    // and avoids dividing by it.
                    if (m_pWorkFaceBoreInfo.ViewPoint > 0)
                    {
                        m_pWorkFaceBoreInfo.BoreJJ = Math.Atan(Math.Abs(m_pWorkFaceBoreInfo.BoreWZ1) / m_pWorkFaceBoreInfo.ViewPoint) * 180.0 / Math.PI;
                        pItem.Value = m_pWorkFaceBoreInfo.BoreJJ;

                    }
                    else
                    {
                        m_pWorkFaceBoreInfo.BoreJJ =  0;
                        pItem.Value = m_pWorkFaceBoreInfo.BoreJJ;
                    }
                    break;
                case "孔径(毫米)":
                    m_pWorkFaceBoreInfo.BoreR =Convert.ToDouble(e.item.Value.ToString());
                    break;
                case "方位角(度)":
                    m_pWorkFaceBoreInfo.BoreFW =Convert.ToDouble(e.item.Value.ToString());
                    break;
                case "倾角(度)":
                    m_pWorkFaceBoreInfo.BoreQJ =Convert.ToDouble(e.item.Value.ToString());
                    break;
                case "距中线(米)":
                    // The same formula runs when the distance changes, using the stored ViewPoint.
                    // The angle therefore comes out the same whichever of the two fields is
                    // entered first.
                    m_pWorkFaceBoreInfo.BoreWZ1 =Convert.ToDouble(e.item.Value.ToString());
                    PropertyGridItem pItem1 = (PropertyGridItem)proGrdBoreInfo.FindItem("与中线夹角(度)");
                    if (m_pWorkFaceBoreInfo.ViewPoint > 0)
                    {
                        m_pWorkFaceBoreInfo.BoreJJ = Math.Atan(Math.Abs(m_pWorkFaceBoreInfo.BoreWZ1) / m_pWorkFaceBoreInfo.ViewPoint) * 180.0 / Math.PI;
                        pItem1.Value = m_pWorkFaceBoreInfo.BoreJJ;

                    }
                    else
                    {
                        m_pWorkFaceBoreInfo.BoreJJ = 0;
                        pItem1.Value = m_pWorkFaceBoreInfo.BoreJJ;
                    }
                    break;
                case "距底板(米)":
                    m_pWorkFaceBoreInfo.BoreWZ3 =Convert.ToDouble(e.item.Value.ToString());
                    break;
                case "距巷道距离(米)":
                    m_pWorkFaceBoreInfo.BoreWZ4 = Convert.ToDouble(e.item.Value.ToString());
                    break;
                case "孔间距(米)":
                    m_pWorkFaceBoreInfo.BoreSpace = Convert.ToDouble(e.item.Value.ToString());
                    break;
                case "钻孔深度(米)":
                    m_pWorkFaceBoreInfo.BoreDepth =Convert.ToDouble (e.item.Value.ToString());
                    break;
                case "机巷位置":
                    // Any value other than "左" is stored as 1.
                    if (e.item.Value.ToString() == "左")
                    {
                        m_pWorkFaceBoreInfo.MTunnDirection = 0;
                    }
                    else
                    {
                        m_pWorkFaceBoreInfo.MTunnDirection =1;
                    }
                    break;
                case "钻孔位置":
                    if (e.item.Value.ToString() == "距机巷")
                    {
                        m_pWorkFaceBoreInfo.CoalBoreDirection = 0;
                    }
                    else
                    {
                        m_pWorkFaceBoreInfo.CoalBoreDirection= 1 ;
                    }
                    break;
                case "班次":
                    m_pWorkFaceBoreInfo.Class =e.item.Value.ToString();
                    break;
                case "备注":
                    m_pWorkFaceBoreInfo.Remark = e.item.Value.ToString();
                    break;
                default: break;
            }
        }
        /// <summary>
        /// 取得钻孔组号，当IsNewGroup=True时加入下一个分组
        /// </summary>
        /// <param name="BoreUseType">钻孔用途类型</param>
        /// <param name="IsNewGroup">新开组</param>
        private int  GetGroupID(out EnumBoreUseType BoreUseType,bool IsNewGroup)
        {
            // Chooses the group number and the use type for the new bore from the bores already
            // recorded under the face's latest work log. The first query counts existing bores per
            // BoreUseType. The second finds the highest GroupNum among rows whose BoreUseType is
            // 1. Dig and tunnel faces use the dig log table, and every other face type uses the
            // coal log table.
            string sqlstr="";  //用于查询的SQL。用此sql可以取得FeatureClass的记录集
            string sqlstr2 = "";
            //执行钻孔用途类型，指定组号
            if (m_pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.DigFace ||
                m_pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.TunnelFace)
            {
                // 取得本次新建钻孔工作面的已有的分组的用途类型及个数
                sqlstr = "Select BoreUseType, count(BoreID) as Count From " + 
                              ZipClassName.GetLayerFullName(EnumLayerName.CHT_YUCEKONGSHUXINXI ) + 
                              " Where OperationLogID=(Select Max(DugLogID) From " + 
                              ZipClassName.GetLayerFullName(EnumLayerName.CHT_DIGDESK) + 
                              " Where DugFaceID=@FaceID) AND FaceID=@FaceID Group By BoreUseType";
               
                sqlstr2 = "Select Max(GroupNum) From " + ZipClassName.GetLayerFullName(EnumLayerName.CHT_YUCEKONGSHUXINXI) + 
                              " Where OperationLogID=(Select Max(DugLogID) From " + ZipClassName.GetLayerFullName(EnumLayerName.CHT_DIGDESK) + 
                              " Where DugFaceID=@FaceID) and BoreUseType=1 AND FaceID=@FaceID";
            }
            else
            {
                // 取得本次新建钻孔工作面的已有的分组的用途类型及个数
                sqlstr = "Select BoreUseType, count(BoreID) as Count From " + 
                              ZipClassName.GetLayerFullName(EnumLayerName.CHT_YUCEKONGSHUXINXI) +
                              " Where OperationLogID=(Select Max(CoalLogID) From " + 
                              ZipClassName.GetLayerFullName(EnumLayerName.CHT_COALDESK) + 
                              " Where CoalFaceID=@FaceID) AND FaceID=@FaceID Group By BoreUseType";
                sqlstr2 = "Select Max(GroupNum) as GroupNum From " + ZipClassName.GetLayerFullName(EnumLayerName.CHT_YUCEKONGSHUXINXI) + 
                              " Where OperationLogID=(Select Max(CoalLogID) From " + ZipClassName.GetLayerFullName(EnumLayerName.CHT_COALDESK) +
                              " Where CoalFaceID=@FaceID) and BoreUseType=1 AND FaceID=@FaceID";
            }
            
            //链接数据库，取出信息
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand myCmd = new SqlCommand(sqlstr, conn);
                // A null face code is sent as an empty string, so the parameter always carries a
                // value.
                myCmd.Parameters.AddWithValue("@FaceID", m_pWorkFaceBaseInfo.WorkFaceCode ?? "");
                SqlDataReader reader = myCmd.ExecuteReader();
                // When the latest log has no bores, no row is returned and control falls to the
                // end of the method: use type Check, group 1.
                if (reader.Read())
                {
                    //返回预设是预测钻孔还是验证钻孔
                    if ((EnumBoreUseType)reader["BoreUseType"] == EnumBoreUseType.Check)
                    {
                        if (Convert.ToInt32(reader["Count"]) == 0)
                        {
                            BoreUseType = EnumBoreUseType.Check;
                            return 1;
                        }
                        else
                        {
                            // With the first group row of type Check, a second row means bores of
                            // another use type exist as well. The group is then taken from the
                            // highest GroupNum and the type becomes Predict.
                            if (reader.Read())
                            {
                                if (Convert.ToInt32(reader["Count"]) == 0)
                                {
                                    BoreUseType = EnumBoreUseType.Check;
                                    return 1;
                                }
                                //执行选择，指定组号
                                using (SqlConnection conn2 = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                                {
                                    conn2.Open();
                                    SqlCommand myCmd2 = new SqlCommand(sqlstr2, conn2);
                                    myCmd2.Parameters.AddWithValue("@FaceID", m_pWorkFaceBaseInfo.WorkFaceCode ?? "");
                                    SqlDataReader reader2 = myCmd2.ExecuteReader();
                                    if (reader2.Read())
                                    {
                                        if (IsNewGroup)
                                        {
                                            BoreUseType = EnumBoreUseType.Predict;
                                            // If the highest existing GroupNum is 3, a new group
                                            // gives 4 and continuing gives 3.
                                            return Convert.ToInt32(reader2[0]) + 1;
                                        }
                                        else
                                        {//不是从新组开始则添加到当前组
                                            BoreUseType = EnumBoreUseType.Predict;
                                            return Convert.ToInt32(reader2[0]);
                                        }
                                    }

                                }

                            }
                            else
                            {
                                // With only Check bores present, starting a new group gives
                                // Predict in group 1, and continuing keeps Check in group 1.
                                if (IsNewGroup)
                                {
                                    BoreUseType = EnumBoreUseType.Predict;
                                    return 1;
                                }
                                else
                                {//不是从新组开始则添加到当前组
                                    BoreUseType = EnumBoreUseType.Check;
                                    return 1;
                                }
                                
                            }
                        }

                    }
                    else
                    {
                        // The out value from this call is overwritten on the next lines, so only
                        // its group number is used.
                        int i = WorkFaceBoreInfo.GetBoreGroupID(m_pWorkFaceBaseInfo, false, out BoreUseType);
                        if (IsNewGroup)
                        {
                            BoreUseType = EnumBoreUseType.Predict;
                            return i + 1;
                        }
                        else
                        {//不是从新组开始则添加到当前组
                            BoreUseType = EnumBoreUseType.Predict;
                            return i ;
                        }
                        
                    }
                }
                conn.Close();
                BoreUseType = EnumBoreUseType.Check;
                return 1;
            }


        }
        /// <summary>
        /// 工作面信息改变后的响应
        /// </summary>
        /// <param name="pWorkFaceBaseInfo"></param>
        private void InitUiByWorkFae(WorkFaceBaseInfo pWorkFaceBaseInfo)
        {
            // Every step runs inside one try block. An exception shows its message and skips the
            // remaining steps, leaving the fields filled so far.
            try
            {
                // A null work face leaves the form unchanged.
                if (pWorkFaceBaseInfo != null)
                {
                    if (pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.TunnelFace ||
                          pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.DigFace)
                    {
                        IniDugFaceUi();
                    }
                    else
                    {
                        IniCoalFaceUi();
                    }
                    PropertyGridItem pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("所属工作面");
                    pItem.Value = pWorkFaceBaseInfo.WorkFaceName;
                    this.m_pWorkFaceBoreInfo.ToWorkFaceID = pWorkFaceBaseInfo.WorkFaceCode;
                    // Assigned here because GetLatestWorkLogID, GetGroupID and InitWorkLogInfo
                    // below all read this field.
                    m_pWorkFaceBaseInfo = pWorkFaceBaseInfo;
                    string SqlStr;
                    bool  IsNewGroup;
                    int GroupNum;
                    EnumBoreUseType BoreUseType;
                    //取得钻孔最后的时间
                    using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                    {
                        // Reads the latest BoreDate across all logs of the face. It becomes the
                        // lower bound that the date check in ValueChanged enforces.
                        SqlStr = "Select  Max(BoreDate) From " + ZipClassName.GetLayerFullName(EnumLayerName.CHT_YUCEKONGSHUXINXI) + 
                            " Where FaceID=@FaceID";
                        conn.Open();
                        SqlCommand myCmd = new SqlCommand(SqlStr, conn);
                        myCmd.Parameters.AddWithValue("@FaceID", m_pWorkFaceBoreInfo.ToWorkFaceID ?? "");
                        SqlDataReader  reader = myCmd.ExecuteReader();
                        pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("钻孔日期");
                        if (reader.Read())
                        {
                            // When the face has no bores, Max returns NULL. The lower bound then
                            // becomes DateTime.MinValue, and both the grid and the object get
                            // today.
                            m_NearestTime = reader.IsDBNull(0) ? DateTime.MinValue : Convert.ToDateTime(reader[0]);
                            pItem.Value = reader.IsDBNull(0) ? DateTime.Today : Convert.ToDateTime(reader[0]);
                            pItem.ReadOnly = false;
                            m_pWorkFaceBoreInfo.BoreDate  = reader.IsDBNull(0) ? DateTime.Today : Convert.ToDateTime(reader[0]);
                        }
                        else
                            pItem.ReadOnly = false;
                    }
                    //取得组号
                    pItem =(PropertyGridItem )proGrdBoreInfo.FindItem("组号");
                    IsNewGroup = false;
                    int DugLogID = m_pWorkFaceBaseInfo.GetLatestWorkLogID();//取得最新采掘ID
                    using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                    {
                        string layername =ZipClassName.GetLayerFullName(EnumLayerName.CHT_YUCEKONGSHUXINXI );
                        //判断是否是添加此工作面到新组
                        string Sql = "SELECT COUNT(*) FROM " + layername + " WHERE OperationLogID=" + DugLogID.ToString() +
                                                            " AND FaceID=@FaceID";
                        SqlCommand myCmd = new SqlCommand(Sql,conn);
                        myCmd.Parameters.AddWithValue("@FaceID", m_pWorkFaceBaseInfo.WorkFaceCode ?? "");
                        conn.Open();
                        object obj = myCmd.ExecuteScalar();
                        if (obj != null)
                        {
                            if (Convert.ToInt32(obj) == 0)
                                IsNewGroup = true;
                            else IsNewGroup = false;
                        }
                    }
                    if (!IsNewGroup)
                    {
                        // The user is only asked when the latest log already has bores. Yes starts
                        // the next group, and No adds the bore to the current one.
                        if (MessageBox.Show("是否将此钻孔从新组开始添加？\n从新组开始将结束本次预测或者校验组钻孔的输入。\n输入的钻孔将输入下一个预测或者校验组的钻孔", "系统提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            GroupNum = GetGroupID(out BoreUseType, true);

                        }
                        else
                        {
                            GroupNum = GetGroupID(out BoreUseType, false);

                        }
                    }
                    else
                    {
                        GroupNum = GetGroupID(out BoreUseType, false);
                    }
                  
                    // The group number and use type are stored in the object as well as shown,
                    // because both rows are read-only and ValueChanged never receives them.
                    m_pWorkFaceBoreInfo.GroupNum = GroupNum;
                    pItem.Value = GroupNum;
                    m_pWorkFaceBoreInfo.UseType = BoreUseType;

                    // Called after the layout rebuild and after m_pWorkFaceBaseInfo is set,
                    // because it looks up rows added there and reads that field.
                    InitWorkLogInfo();
                    //初始钻孔用途类型
                    pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("钻孔用途类型");
                    // The old options are cleared, so choosing another work face does not add to
                    // them.
                    pItem.Constraints.Clear();
                    using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                    {
                        conn.Open();
                        string layername = ZipClassName.GetLayerFullName(EnumLayerName.FRM_INC);
                        string ChtLyrName = (EnumLayerName.CHT_YUCEKONGSHUXINXI).ToString();
                        // Lists the use-type names whose ClassCode equals the use type GetGroupID
                        // just chose, from entries whose TableEnum contains the enum name.
                        string Sql = "SELECT ClassName,ClassCode FROM " + layername + " WHERE TypeName='BoreUseType' AND TableEnum LIKE '%"+ChtLyrName +"%' AND ClassCode="+ Convert.ToInt32 (m_pWorkFaceBoreInfo.UseType);
                        SqlCommand myCmd = new SqlCommand(Sql, conn);
                        SqlDataReader myreader = myCmd.ExecuteReader();
                        // The old mapping is replaced. A repeated ClassName makes Add throw, and
                        // the catch below shows that message and carries on.
                        m_arrayUseType = new Hashtable ();
                        try
                        {
                            while (myreader.Read())
                            {
                                pItem.Constraints.Add(myreader[0].ToString(), null);
                                m_arrayUseType.Add(myreader[0].ToString(), Convert.ToInt32(myreader[1]));
                            }
                            myreader.Close();
                            pItem.Value = pItem.Constraints[1].Caption;
                        }
                        catch(Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        if (m_pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.TunnelFace || 
                            m_pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.DigFace)
                        {
                            Sql = "Select Max(DugLogID) From "+ ZipClassName.GetLayerFullName(EnumLayerName.CHT_DIGDESK) + 
                                     " Where DugFaceID=@FaceID";
                        }
                        else
                        {
                            Sql = "Select Max(CoalLogID) From "+ ZipClassName.GetLayerFullName(EnumLayerName.CHT_COALDESK) + 
                                     " Where CoalFaceID=@FaceID";
                        }
                        // The command is reused with new text. Only this query needs the @FaceID
                        // parameter, so it is added here.
                        myCmd.CommandText = Sql;
                        myCmd.Parameters.AddWithValue("@FaceID", m_pWorkFaceBaseInfo.WorkFaceCode ?? "");
                        myreader = myCmd.ExecuteReader();
                        if (myreader.Read())
                        {
                            // A face with no logs makes Max return NULL, which becomes
                            // OperationLogID 0.
                            m_pWorkFaceBoreInfo.OperationLogID = myreader.IsDBNull(0) ? 0 : Convert.ToInt32(myreader[0]);
                        }
                        else
                        {
                            m_pWorkFaceBoreInfo.OperationLogID = 0;
                        }
                    }
                    //初始化孔号
                    int i=0;
                    // The next hole number is the highest BoreNum for the same face, use type,
                    // group and log, plus one. Holes 1 to 5 give 6, and no holes gives 1.
                    string strSql = "Select Max(BoreNum) From "+ ZipClassName.GetLayerFullName(EnumLayerName.CHT_YUCEKONGSHUXINXI) + 
                                                  " Where FaceID=@FaceID And BoreUseType=" +Convert.ToInt32 (BoreUseType) + 
                                                  " And GroupNum="+GroupNum +
                                                  " And OperationLogID="+m_pWorkFaceBoreInfo.OperationLogID ;
                    using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                    {
                        conn.Open();
                        SqlCommand myCmd = new SqlCommand(strSql, conn);
                        myCmd.Parameters.AddWithValue("@FaceID", m_pWorkFaceBaseInfo.WorkFaceCode ?? "");
                        SqlDataReader reader = myCmd.ExecuteReader();
                        if (reader.Read())
                        {
                            i = reader.IsDBNull(0) ? 1 : reader.GetInt32(0) + 1;
                        }
                        else
                        {
                            i = 1;
                        }
                    }
                    pItem = (PropertyGridItem)proGrdBoreInfo.FindItem("孔号");
                    pItem.Value = i;
                    // The hole number row is read-only, so this assignment is the only place the
                    // object gets its BoreNum.
                    this.m_pWorkFaceBoreInfo.BoreNum = i;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "系统提示");
            }

        }
        /// <summary>
        /// 复杂属性编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void proGrdBoreInfo_InplaceButtonDown(object sender, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            try
            {
                // Only the work face row has an expand button. Buttons on any other row are
                // ignored.
                if (e.item.Caption != "所属工作面")
                    return;
                WorkFaceBaseInfo pWorkFaceBaseInfo = IXVOTEC.MSRP.WFPClient.frmWorkFaceSelector.SelectWorkFace(IXVOTEC.MSRP.ZipName.ZipClassName.MineCode, this,false);
                // Rebuilds the grid and all database defaults for the chosen face. Any exception
                // from the selector or from this call is caught below and the form stays as it
                // was.
                InitUiByWorkFae(pWorkFaceBaseInfo);

            }
            catch (Exception ex)
            {

            }
        }
        #endregion

        private void btnOk_Click(object sender, EventArgs e)
        {
            // OperatorID is set again right before saving, so the saved record always carries the
            // dialog's user.
            m_pWorkFaceBoreInfo.OperatorID = this.m_UserID;
            if (m_pWorkFaceBoreInfo.SaveToDB())
            {
                // DialogResult is set before Close, so ShowDialog in CreateBore returns OK and the
                // saved object goes back to the caller. When saving fails, the dialog stays open
                // for correction.
                this.DialogResult = DialogResult.OK;
                MessageBox.Show("保存成功", "系统提示");
                this.Close();
            }
            else
            {
                MessageBox.Show("保存失败", "系统提示");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel makes CreateBore return null, and this form saves nothing.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

      
    }
}

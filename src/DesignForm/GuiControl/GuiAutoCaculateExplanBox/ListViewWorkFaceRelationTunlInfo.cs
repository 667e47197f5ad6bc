/*
 * Shows in a details-view ListView the tunnels linked to one work face and keeps their codes for
 * later use. FunInitControl sets up the columns, reads the face type from the work-face layer and
 * then fills the list from one of two tables. A coal face is looked up in the coal-tunnel relation
 * table by code pattern; any other type, including an unknown one, is looked up in the dig-tunnel
 * line table. Each fill clears the items and replaces the sorted code collection exposed through
 * ProRelationTunlCodeCol.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.MSRPCommonUI.Common;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 自动判识的工作面，关联的巷道监测信息列表
    /// </summary>
    class ListViewWorkFaceRelationTunnlInfo : ListView
    {
        private EnumWorkFaceType m_FaceType;

        private string m_strWKFaceCode;

        protected IGuiCaculateMessagePath m_MessagePath;

        /// <summary>
        /// Holds tunnel codes as both key and value; it is replaced, not updated, on each fill.
        /// </summary>
        private System.Collections.SortedList m_ReletionTunnlCodeCol = new SortedList(0);

        /// <summary>
        /// Callers holding an earlier reference keep the old list after FunInitControl runs again,
        /// since the field is reassigned.
        /// </summary>
        public System.Collections.SortedList ProRelationTunlCodeCol
        {
            get { return m_ReletionTunnlCodeCol; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ListViewWorkFaceRelationTunnlInfo()
        {
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        /// <param name="strWKFaceCode"></param>
        /// <param name="pMessagePath"></param>
        public void FunInitControl(string strWKFaceCode,IGuiCaculateMessagePath pMessagePath)
        {
            // The face code is stored before FunGetWorkFaceType runs, because that method queries
            // by the field rather than its argument.
            m_MessagePath = pMessagePath;
            this.View=View.Details;
            this.FullRowSelect = true;
            FunCreateListViewColunms();
            this.Items.Clear();
            m_strWKFaceCode = strWKFaceCode;
            m_FaceType = FunGetWorkFaceType(m_strWKFaceCode);
            FunAddItem(m_strWKFaceCode, m_FaceType);
        }

        /// <summary>
        /// 取得邻巷风流场变化判定的查询条件
        /// </summary>
        /// <param name="GuiProType"></param>
        private string FunGetSearchWhereCluse(EnumGuiPropertyType GuiProType)
        {
            string strWhere = "";
            int intPropertyType = (int)GuiProType;
            // The enum's integer value is quoted as text, e.g. a property type with value 3 gives
            // "PropertyType='3'".
            strWhere = "PropertyType='" + intPropertyType.ToString() + "'";
            return strWhere;

        }

        /// <summary>
        /// 取得当前工作面的工作面类型
        /// </summary>
        /// <param name="strWKFaceCode"></param>
        /// <returns></returns>
        private EnumWorkFaceType FunGetWorkFaceType(string strWKFaceCode)
        {
            try
            {
                SqlConnection cn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                SqlCommand cm = cn.CreateCommand();
                string sqlString = "SELECT FaceType FROM "
                                + ZipClassName.GetLayerFullName(EnumLayerName.EnumWorkFaceLayer)
                                + " WHERE FaceID=@FaceID";
                // 99 matches none of the checks below, but it is always overwritten or skipped by
                // the catch when the query throws.
                int FaceType=99;
                using (cn)
                {
                    cm.CommandText = sqlString;
                    // A null face code is sent as an empty string so the parameter is never null.
                    cm.Parameters.AddWithValue("@FaceID", m_strWKFaceCode ?? string.Empty);
                    cn.Open();
                    // When no row matches, ExecuteScalar returns null and the int cast throws,
                    // which the catch turns into UnkownFace.
                    FaceType = (int)cm.ExecuteScalar();
                    cn.Close();
                }

                // Database codes map as 0 to OthersFace, 1 to DigFace, 2 to CoalFace; any other
                // value gives UnkownFace.
                if (FaceType == 0)
                    return EnumWorkFaceType.OthersFace;
                if (FaceType == 1)
                    return EnumWorkFaceType.DigFace;
                if (FaceType == 2)
                    return EnumWorkFaceType.CoalFace;
                return EnumWorkFaceType.UnkownFace;

            }
            catch
            {
                return EnumWorkFaceType.UnkownFace; 

            }
        }

        /// <summary>
        /// 添加巷道信息
        /// </summary>
        /// <param name="strWKFaceCode"></param>
        private void FunAddItem(string strWKFaceCode, EnumWorkFaceType pWKFaceType)
        {
            //自开采区域
            if (pWKFaceType == EnumWorkFaceType.CoalFace)
            {
                m_ReletionTunnlCodeCol = FunGetCoalTunnlInfoAndAddToListView(strWKFaceCode);   
            }

            //掘进区域
            else
            {
                // Dig faces, other faces and faces whose type could not be read all take this
                // branch.
                m_ReletionTunnlCodeCol = FunGetDigTunlInfoAndAddToListView(strWKFaceCode);
            }
        }


        /// <summary>
        /// 取得当前工作面的煤巷道信息，显示在面板的列表析
        /// </summary>
        /// <param name="strWKFaceCode"></param>
        /// <returns></returns>
        private SortedList FunGetCoalTunnlInfoAndAddToListView(string strWKFaceCode)
        {
            SqlConnection cn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            // In SQL LIKE each underscore matches exactly one character, so face code ABC matches
            // tunnel IDs such as ABC01 but not ABC1 or ABC001.
            string sqlString = "SELECT * FROM " + ZipClassName.GetLayerFullName(EnumLayerName.EnumCoalTunRelation) + " WHERE CoalTunID LIKE @CoalTunPattern ORDER BY TunNum";
            SqlDataAdapter adapter;
            System.Data.DataSet ds = new System.Data.DataSet();
            DataTable dataTable;
            //查询煤巷道信息
            using (cn)
            {
                cn.Open();
                adapter = new SqlDataAdapter(sqlString, cn); //创建数据适配器
                // With a null face code the pattern becomes "__" and matches any two-character ID.
                adapter.SelectCommand.Parameters.AddWithValue("@CoalTunPattern", strWKFaceCode + "__");
                adapter.Fill(ds, "TunInfo");
                dataTable = ds.Tables["TunInfo"];
                cn.Close();
            }
            string strCoalTunnlCode = "";
            string strCoalTunnlName = "";
            
            //初始化列表
            this.Items.Clear();
            SortedList	mSortLst = new SortedList(0);
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow rowTunInfo = dataTable.Rows[i];
                 strCoalTunnlCode = rowTunInfo["TunID"].ToString();
                 strCoalTunnlName = rowTunInfo["TunName"].ToString();
                ListViewItem pTunlItem = new ListViewItem(strCoalTunnlCode);
                pTunlItem.SubItems.Add(strCoalTunnlName);
                pTunlItem.Tag = rowTunInfo["TunID"].ToString();
                // SortedList.Add throws on a repeated TunID; no catch exists on this path, so the
                // exception leaves FunInitControl.
                mSortLst.Add(rowTunInfo["TunID"].ToString(), rowTunInfo["TunID"].ToString() );
                this.Items.Add(pTunlItem);            
            }
            return mSortLst;
        }

        /// <summary>
        /// 取得巷道信息
        /// </summary>
        /// <param name="strWKFaceCode">工作面编号</param>
        /// <returns></returns>
        private SortedList FunGetDigTunlInfoAndAddToListView(string strWKFaceCode)
        {

            SqlConnection cn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            string sqlString = "SELECT * FROM " + ZipClassName.GetLayerFullName(EnumLayerName.EnumDigTunNormLine)
                               + " WHERE DugFaceID=@DugFaceID";
            SqlDataAdapter adapter;
            System.Data.DataSet ds = new System.Data.DataSet();
            DataTable dataTable;
            //查询掘进巷道信息
            using (cn)
            {
                cn.Open();
                adapter = new SqlDataAdapter(sqlString, cn); //创建数据适配器
                adapter.SelectCommand.Parameters.AddWithValue("@DugFaceID", strWKFaceCode ?? string.Empty);
                adapter.Fill(ds, "TunlInfo");
                dataTable = ds.Tables["TunlInfo"];
                cn.Close();
            }
            string strCoalTunnlCode = "";
            string strCoalTunnlName = "";

            SortedList mSortLst=new SortedList(0);
            
            //初始化列表
            this.Items.Clear();
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow rowTunInfo = dataTable.Rows[i];
                ListViewItem pTunlItem;
                // A null ConstructTunID reads as an empty string through DBNull.ToString, so such
                // rows fall to the design-tunnel branch.
                if (rowTunInfo["ConstructTunID"].ToString() != "")
                {
                    strCoalTunnlCode = rowTunInfo["ConstructTunID"].ToString();
                    strCoalTunnlName = rowTunInfo["ConstructTunName"].ToString();
                    // Only constructed tunnels enter the returned code collection; design-only
                    // tunnels are shown but not collected.
                    mSortLst.Add(strCoalTunnlCode, strCoalTunnlCode);

                    pTunlItem = new ListViewItem(strCoalTunnlCode);
                    pTunlItem.ForeColor = Color.Black;
                    pTunlItem.SubItems.Add(strCoalTunnlName);
                    pTunlItem.Tag = strCoalTunnlCode;
                }
                else
                {
                    strCoalTunnlCode = rowTunInfo["DesignTunID"].ToString();
                    strCoalTunnlName = rowTunInfo["DesignTunName"].ToString();
                    pTunlItem = new ListViewItem(strCoalTunnlCode);
                    // Red marks a tunnel that exists only as a design, black one that has been
                    // constructed.
                    pTunlItem.ForeColor = Color.Red;
                    pTunlItem.SubItems.Add(strCoalTunnlName);
                    pTunlItem.Tag = strCoalTunnlCode;
                }
                this.Items.Add(pTunlItem);
            }

            return mSortLst;
        }

        /// <summary>
        /// 创建自动计算信息字段头
        /// </summary>
        private void FunCreateListViewColunms()
        {
            this.Columns.Clear();
            // Columns are rebuilt on every FunInitControl call, so repeated initialisation does
            // not add duplicate headers.
            this.Columns.Add("TunlCode", "巷道OID", 80);
            this.Columns.Add("TunlName", "巷道名称",200);

        }
    }
}

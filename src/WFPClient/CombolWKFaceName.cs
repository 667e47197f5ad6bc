/*
 * Loads the names of work faces of one type and state from the database into a drop-down list and
 * maps the chosen name back to its FaceID. FunInitControl must be called first: it stores the type
 * and state filters, then runs the query, fills the items and keeps the rows in m_WKFaceInfoTable.
 * Each later selection change looks the selected name up in that table and caches the FaceID that
 * ProSelectWKFaceCode returns.
 */
using System;
using System.Windows.Forms ;
using System.Data ;
using System.Data.OleDb ;
using System.Data.SqlClient ;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;
namespace IXVOTEC.MSRP.WFPClient
{
    class CombolWKFaceName:ComboBox
    {
        //给定工作面状态
        private EnumWorkFaceState m_WKFaceState;
        //给定工作面类型

        private EnumWorkFaceType m_WKFaceType;
        //获取选定的工作面ID

        private string m_SelectWKFaceID = "";
        public string ProSelectWKFaceCode
        {
            get { return m_SelectWKFaceID; }
        }
        //存储作面 的基本信息

        private DataTable m_WKFaceInfoTable;
        public CombolWKFaceName()
        {
            // The handler is attached here so that every selection change, including the one made
            // while items are loaded, refreshes the cached FaceID.
            this.SelectedIndexChanged += new EventHandler(FunOnThisSelectChanged);
        }

        private void FunOnThisSelectChanged(object sender, EventArgs e)
        {
            try
            {
                // On a failed lookup the previous ID is kept.
                m_SelectWKFaceID = FunGetWKFaceCode();
            }
            catch
            { }
        }
        public void FunInitControl(EnumWorkFaceType pWKFaceType, EnumWorkFaceState pWKFaceState)
        {
            // A drop-down list lets the user pick only a loaded item, so Text always matches a
            // FaceName in the table.
            DropDownStyle = ComboBoxStyle.DropDownList;
            m_WKFaceState = pWKFaceState;
            m_WKFaceType = pWKFaceType;
            // If loading fails, FunAddItem returns null and the table becomes null; later lookups
            // then fall into the catch and give "".
            m_WKFaceInfoTable = FunAddItem();

        }
        //初始化该控件

        private DataTable FunAddItem()
        {
            try
            {
                SqlConnection cn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);

                SqlDataAdapter da;

                DataSet ds = new DataSet();

                DataTable dtbWKFaceName;

                int intWkFaceState = 0;

                int intWkFaceType = 0;

                intWkFaceState = (int)m_WKFaceState;

                intWkFaceType = (int)m_WKFaceType;

                // Both enums are cast to int and compared as quoted text; ORDER BY FaceName makes
                // index 0 the alphabetically first name.
                string strSql = "SELECT * FROM " + ZipClassName.GetLayerFullName(EnumLayerName.工作面基本信息)
                    + " WHERE FaceType='" + intWkFaceType + "' AND State='" + intWkFaceState + "' ORDER BY FaceName";

                using (cn)
                {
                    //操作指定工作面的基本信息
                    cn.Open();
 
                    da = new SqlDataAdapter(strSql, cn);
                    da.Fill(ds, "WKFaceName");

                    dtbWKFaceName = ds.Tables["WKFaceName"];

                    cn.Close();
                }

                Items.Clear();
                for (int i = 0; i < dtbWKFaceName.Rows.Count; i++)
                {
                    DataRow dr = dtbWKFaceName.Rows[i];
                    Items.Add(dr["FaceName"].ToString());
                }

                // The table is set before SelectedIndex changes, because setting the index fires
                // the handler, which needs the table to find the FaceID.
                m_WKFaceInfoTable = dtbWKFaceName;

                //默认选中第一项
                if (Items.Count > 0)
                    this.SelectedIndex = 0;
                else
                    this.SelectedIndex = -1;
                return dtbWKFaceName;
            }
            catch(Exception)
            {
                return null;
            }
        }
        public string FunGetWKFaceCode()
        {
            try
            {
                string strName = this.Text;
                string strCode = "";
                // With no selection there is no name to look up, so "" is returned at once.
                if (this.SelectedIndex < 0)
                    return "";
                // Quotes are doubled for the filter syntax, so a name A'1 becomes FaceName='A''1'.
                // If several rows share a name, the first row's FaceID is used.
                DataRow[] dr = m_WKFaceInfoTable.Select("FaceName='" + strName.Replace("'", "''") + "'");
                if (dr.Length > 0)
                {
                    DataRow row = dr[0];
                    strCode = row["FaceID"].ToString();
                }
                return strCode;
            }
            catch (Exception)
            {
                return "";
            }
             
        }
        

    }
}

/*
 * Loads, for one work face and one indicator, a time series of per-time maximum indicator values
 * and a table that maps numeric values to display names from SQL Server, then answers
 * range-maximum and display-name queries from these cached tables. The constructor fills the time
 * series first, then the name table. Each load opens its own connection with the configured
 * connection string. After construction, FunGetMaxGuiValue and FunGetDipValue only filter the
 * in-memory tables with DataTable.Select and make no further database calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;
using System.Data.OleDb;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.MetadataLib;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.SystemUI;

namespace IXVOTEC.MSRP.WFPClient
{
    public class WKFaceRelationGuidInfo : WFPGuiBaseInfo
    {
        protected string m_strWKFaceID = "";

        /// <summary>
        /// 回采工作面指标与掘进工作面共用指标赋值和处理管理数据集
        /// </summary>
        protected DataTable m_GuiAllData = null;

        /// <summary>
        /// Rows pairing QulValue with QulName for this indicator; stays null when the property type
        /// is None.
        /// </summary>
        protected DataTable m_GuiValueChNameTable = null;

        /// <summary>
        /// 掘进准备时间
        /// </summary>
        protected DateTime m_WKFaceBeginWorkDate;

        public DataTable ProGuiData
        {
            get { return m_GuiAllData; }
        }

        public DateTime ProDugStartDate
        {
            get { return m_WKFaceBeginWorkDate; }
            set { m_WKFaceBeginWorkDate = value; }
        }

        public WKFaceRelationGuidInfo(int GuiID, string strWKFaceID, EnumGuiValueType CurGuiValueType)
            : base(GuiID)
        {
            m_strWKFaceID = strWKFaceID;
            // Any exception from either load leaves the constructor, so no instance is created
            // with a partial state.
            m_GuiAllData = FunGetGuiData(m_strWKFaceID, this.GuiID, CurGuiValueType);
            m_GuiValueChNameTable = this.FunGetGuiChValueTable(GuiID, this.GuiPropertyType);
        }

        /// <summary>
        /// 处理指标显示在查询导航信息窗口的值（返回值）
        /// </summary>
        public string FunGetDipValue(double Value)
        {
            try
            {
                // For Value 2 the filter is "QulValue=2" and the first matching row's QulName is
                // returned. When the name table is null, Select throws, and the catch below
                // returns the number as text.
                DataRow[] pRow = m_GuiValueChNameTable.Select("QulValue=" + Value.ToString());
                if (pRow.Length == 0)
                {
                    return Value.ToString();
                }
                DataRow DrowGuiData = pRow[0];
                string GuiDispValue = "";
                GuiDispValue = DrowGuiData["QulName"].ToString();
                return GuiDispValue;
            }
            catch
            {
                return Value.ToString();
            }

        }

        /// <summary>
        /// 返回当前时间范围内的指标最大处理值
        /// </summary>
        public double FunGetMaxGuiValue(DateTime pMinDate, DateTime pMaxDate)
        {
            try
            {
                double CurDestValue = 0, MaxDestValue = 0;
                // Both bounds are inclusive and are passed to the filter as quoted yyyy-MM-dd
                // HH:mm:ss strings.
                DataRow[] pDataRow = m_GuiAllData.Select("GuiGatherTime>='" + pMinDate.ToString("yyyy-MM-dd HH:mm:ss")
                    + "' AND GuiGatherTime<='" + pMaxDate.ToString("yyyy-MM-dd HH:mm:ss") +"'");
                // A result of -1 means no rows fell in the range, and the catch returns the same
                // value for any failure. Because the maximum starts at 0, stored values of -3 and
                // -1 yield 0, not -1.
                if (pDataRow.Length <= 0)
                {
                    return -1;
                }
                for (int DataIndex = 0; DataIndex < pDataRow.Length; DataIndex++)
                {
                    DataRow drow = pDataRow[DataIndex];
                    // The unboxing cast needs a double column value. A DBNull or another numeric
                    // type throws here and ends in the -1 path.
                    CurDestValue = (double)drow["GuiDestValue"];
                    if (CurDestValue > MaxDestValue)
                    {
                        MaxDestValue = CurDestValue;
                    }
                }
                return MaxDestValue; 
            }
            catch (Exception ex)
            {

                return -1;
            }
     
        }

        /// <summary>
        /// 返回掘进工作面 指标数据表
        /// </summary>
        private DataTable FunGetGuiData(string strWKFaceCode, int GuiID,EnumGuiValueType GuiValueSource)
        {
            try
            {
                using (SqlConnection MyCon = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    DataTable pMonitorTable;
                    SqlDataAdapter pMySqlAdapter;
                    DataSet m_MyDataSet = new DataSet();
                    string m_strSql = string.Empty;
                    if (GuiValueSource == EnumGuiValueType.PrewarningResult)
                    {
                        string PreHeadListName = ZipClassName.GetLayerFullName(EnumLayerName.GLSJ_PreHeadList);
                        string PreStepList = ZipClassName.GetLayerFullName(EnumLayerName.GLSJ_PreStepList);
                        // For prewarning results, head rows are joined to step rows of step type 0
                        // for this face. The result keeps the largest GuiDestValue for each gather
                        // time.
                        m_strSql = "SELECT MAX(A.GuiDestValue) AS GuiDestValue, B.GuiGatherTime FROM "
                             + PreHeadListName + " A INNER JOIN "
                             + PreStepList + " B ON A.PreMasterID=B.PreMasterID  WHERE A.GuiID="+GuiID + " AND B.FaceID=@FaceID"+" AND PreStepType="+0
                             +" GROUP BY B.GuiGatherTime";

                    }
                    else//IT指标的值
                    {
                        string BoreGuiValueName=ZipClassName.GetLayerFullName(EnumLayerName.ITSJ_TunneHeadRockGuiValue);
                        string SuspectRegionName=ZipClassName.GetLayerFullName(EnumLayerName.ITSJ_TunnelSuspectRegion);
                        string HeadZoneName=ZipClassName.GetLayerFullName(EnumLayerName.ITSJ_TunnelSensorHeadZone);
                   


                       // For IT values, per-date maxima of GuiSrcValue are taken from two tables,
                       // restricted to bores in the face's suspect regions. UNION only merges
                       // identical rows, so one date can appear twice with different maxima.
                       // FunGetMaxGuiValue still picks the larger of the two.
                       m_strSql = "SELECT MAX(GuiSrcValue) AS GuiDestValue,GuiDate AS GuiGatherTime FROM "
                        + HeadZoneName + " WHERE GuiID="+GuiID+ " AND BoreID IN (SELECT BoreID FROM "
                        +SuspectRegionName+" WHERE FaceID=@FaceID) GROUP BY GuiDate  UNION " 
                        + "SELECT MAX(GuiSrcValue) AS GuiDestValue,GuiDate AS GuiGatherTime FROM "
                        + BoreGuiValueName + " WHERE GuiID="+GuiID
                        +" AND BoreID IN (SELECT BoreID FROM "+SuspectRegionName+" WHERE FaceID=@FaceID)  GROUP BY GuiDate";
                    }
                    
                    MyCon.Open();
                    pMySqlAdapter = new SqlDataAdapter(m_strSql, MyCon);
                    // The face ID is bound as a parameter and a null becomes an empty string. The
                    // IT query uses the parameter twice.
                    pMySqlAdapter.SelectCommand.Parameters.AddWithValue("@FaceID", (object)strWKFaceCode ?? string.Empty);
                    pMySqlAdapter.Fill(m_MyDataSet, "GuiData");
                    pMonitorTable = m_MyDataSet.Tables["GuiData"];
                    MyCon.Close();
                    return pMonitorTable;
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown with the same message and the original as its inner
                // exception.
                throw new Exception(ex.Message, ex);
            }

        }

        /// <summary>
        /// 返回指标取指分级名称集合
        /// </summary>
        private DataTable FunGetGuiChValueTable(int pGuiID, EnumGuiPropertyType ItemGuiProType)
        {
            //如果是不取指类型的指标，返回空值
            if (ItemGuiProType == EnumGuiPropertyType.None)
            {
                // With a null table, FunGetDipValue always shows the raw number.
                return null;
            }
            SqlDataAdapter pMySqlAdapter;
            DataSet m_MyDataSet = new DataSet();
            DataTable pMonitorTable;
            // Every column of the display-value table is loaded for this indicator. FunGetDipValue
            // relies on its QulValue and QulName columns.
            string m_strSql = "SELECT * FROM " + ZipClassName.GetLayerFullName(EnumLayerName.GLZD_GuiDispValue) + " WHERE GuiID=" + pGuiID.ToString();

            try
            {
                using (SqlConnection MyCon = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    MyCon.Open();
                    pMySqlAdapter = new SqlDataAdapter(m_strSql, MyCon);
                    pMySqlAdapter.Fill(m_MyDataSet, "GuiDispValue");
                    pMonitorTable = m_MyDataSet.Tables["GuiDispValue"];
                    MyCon.Close();
                }
                return pMonitorTable;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
    }
}

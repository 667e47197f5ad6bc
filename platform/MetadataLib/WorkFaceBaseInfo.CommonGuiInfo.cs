/*
 * Builds the list of indicators a work face uses. One query picks every indicator whose GuiID is
 * listed for this face in either the factor-indicator or the cluster-indicator definition table,
 * and each row's property type decides whether a QulGuiInfo or a QunGuiInfo is created from its
 * ID. IDs and types go into two parallel lists first, so the objects are built only after the
 * reader and connection are closed.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MetadataLib
{
    public partial class WorkFaceBaseInfo
    {
        /// <summary>
        /// 工作面选用的所有指标（工作面因子指标表与集群指标表中的指标），按指标编号排序：
        /// 定性指标为 QulGuiInfo，定量指标为 QunGuiInfo；IsOnlyUsing 为 true 时只取在用的
        /// </summary>
        public List<WFPGuiBaseInfo> GetAllCommonGuiInfo(bool IsOnlyUsing)
        {
            // The IsUsed filter is added to both subqueries, so with IsOnlyUsing true an indicator
            // is kept if at least one of the two tables marks it in use.
            string strUsing = IsOnlyUsing ? " AND IsUsed=1" : "";
            List<int> ids = new List<int>();
            List<EnumGuiPropertyType> types = new List<EnumGuiPropertyType>();
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT GuiID,PropertyType FROM " + WFPGuiBaseInfo.TableName
                    + " WHERE GuiID IN (SELECT GuiID FROM " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiDef) + " WHERE FaceID=@FaceID" + strUsing
                    + ") OR GuiID IN (SELECT GuiID FROM " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiQunDef) + " WHERE FaceID=@FaceID" + strUsing
                    + ") ORDER BY GuiID", conn);
                cmd.Parameters.AddWithValue("@FaceID", m_WorkFaceCode);
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        ids.Add(Convert.ToInt32(rd[0]));
                        types.Add((EnumGuiPropertyType)WFPGuiBaseInfo.ToInt(rd[1]));
                    }
                }
            }
            List<WFPGuiBaseInfo> guis = new List<WFPGuiBaseInfo>();
            for (int i = 0; i < ids.Count; i++)
            {
                // Only the stored value 1 (Qualitative and its aliases) makes a QulGuiInfo; 0 or
                // any other number makes a QunGuiInfo.
                if (types[i] == EnumGuiPropertyType.Qualitative)
                    guis.Add(new QulGuiInfo(ids[i]));
                else
                    guis.Add(new QunGuiInfo(ids[i]));
            }
            return guis;
        }
    }
}

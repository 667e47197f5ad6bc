/*
 * Qualitative indicator built on the shared indicator base class. It adds the predefined function
 * name and a static query for the indicator's score levels. One constructor loads an existing
 * indicator by ID; the other starts a new unsaved one with an English name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.WFPCommon
{
    /// <summary>
    /// 定性指标：取量化分级值的指标，其量化定义在定性指标量化表（SDEGGG_W_WFPQULGUIINFO）中
    /// </summary>
    public class QulGuiInfo : WFPGuiBaseInfo
    {
        /// <summary>
        /// 从基础指标表读取定性指标
        /// </summary>
        public QulGuiInfo(int GuiID)
            : base(GuiID)
        {
        }

        /// <summary>
        /// 尚未保存的新定性指标
        /// </summary>
        public QulGuiInfo(int GuiID, string GuiEnName)
            : base(GuiID, EnumGuiPropertyType.Qualitative)
        {
            // A null name is stored as an empty string, as the DestineFuncName setter does below.
            m_GuiEnName = GuiEnName ?? "";
        }

        /// <summary>
        /// 空间状态类定性指标的预定义计算函数名称
        /// </summary>
        public string DestineFuncName
        {
            get { return m_DestineFuncName; }
            set { m_DestineFuncName = value ?? ""; }
        }

        /// <summary>
        /// 定性指标的量化分级：分值 → 量化说明
        /// </summary>
        public static SortedList<EnumQulGuiScore, string> GetQulGuiValueList(int GuiID)
        {
            SortedList<EnumQulGuiScore, string> values = new SortedList<EnumQulGuiScore, string>();
            // Each call opens its own connection, which is closed when the using block exits.
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT QulValue,QulName FROM " + ZipClassName.GetLayerFullName(EnumLayerName.SDEGGG_W_WFPQULGUIINFO)
                    + " WHERE GuiID=" + GuiID.ToString() + " ORDER BY QulValue", conn);
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    // A repeated QulValue keeps the name from the last row and a NULL name becomes
                    // an empty string; an ID with no rows gives an empty list.
                    while (rd.Read())
                        values[(EnumQulGuiScore)Convert.ToInt32(rd[0])] = rd.IsDBNull(1) ? "" : rd[1].ToString();
                }
            }
            return values;
        }
    }
}

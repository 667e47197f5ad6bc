/*
 * Adds prewarning index lookups to a work face record and loads the critical values chosen for a
 * quantitative index. Get2DefaultValueSetting turns the set of sheet-input indexes the face uses
 * into a form code. QunGuiValueInfo.GetWorkFaceQunGuiValueInfo returns the critical values the
 * face has switched on for one index. Each query opens its own connection and filters the work
 * face index table by FaceID and IsUsed=1.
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
    /// 预警工作面：工作面及其选用的预警指标
    /// </summary>
    public class WFPWorkFaceBaseInfo : WorkFaceBaseInfo
    {
        public WFPWorkFaceBaseInfo(string WorkFaceCode) : base(WorkFaceCode)
        {
        }

        /// <summary>
        /// 工作面选用的指标（工作面因子指标表和集群指标表中的指标，按编号排序）：定性指标为 QulGuiInfo，定量指标为 QunGuiInfo；
        /// MustIsUsing 时只取工作面在用（IsUsed=1）的
        /// </summary>
        public List<WFPGuiBaseInfo> GetAllGuiInfo(bool MustIsUsing)
        {
            return GetAllCommonGuiInfo(MustIsUsing);
        }

        /// <summary>
        /// 工作面以突出预测表单输入的两个指标（集群指标表中 IsSheetInput=1 的在用指标），按表单的指标组合代码：
        /// K1 与 Δh2 为 3，K1 与 S（Smax）为 4（采煤面 7），Δh2 与 S（Smax）为 5（采煤面 8）；不是这三种组合时为 0
        /// </summary>
        public int Get2DefaultValueSetting()
        {
            bool HasK1 = false, HasH2 = false, HasS = false;
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT EnName FROM " + WFPGuiBaseInfo.TableName + " WHERE GuiID IN (SELECT GuiID FROM "
                    + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiQunDef) + " WHERE FaceID=@FaceID AND IsUsed=1 AND IsSheetInput=1)", conn);
                cmd.Parameters.AddWithValue("@FaceID", m_WorkFaceCode);
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        // Names are uppercased before comparing, so k1, smax or Δh2 match in any
                        // case; the delta form compares as ΔH2 because ToUpper changes only the h.
                        string EnName = WFPGuiBaseInfo.ToStr(rd[0]).ToUpper();
                        if (EnName == "K1") HasK1 = true;
                        else if (EnName == "ΔH2") HasH2 = true;
                        else if (EnName == "S" || EnName == "SMAX") HasS = true;
                    }
                }
            }
            // K1 with Δh2 is checked first, so a face that has all three indexes returns 3. For
            // example, K1 and Smax give 7 on a coal face and 4 on any other face type, and a
            // single index alone gives 0.
            if (HasK1 && HasH2) return 3;
            bool IsCoalFace = m_WorkFaceType == EnumWorkFaceType.CoalFace;
            if (HasK1 && HasS) return IsCoalFace ? 7 : 4;
            if (HasH2 && HasS) return IsCoalFace ? 8 : 5;
            return 0;
        }
    }

    /// <summary>
    /// 定量指标的临界值（临界值表 QunGuiDef 的一行）
    /// </summary>
    public class QunGuiValueInfo
    {
        private int m_QunID;
        private double m_QunValue;

        /// <summary>
        /// The constructor is private, so instances come only from GetWorkFaceQunGuiValueInfo.
        /// </summary>
        private QunGuiValueInfo(int QunID, double QunValue)
        {
            m_QunID = QunID;
            m_QunValue = QunValue;
        }

        public int QunID { get { return m_QunID; } }
        public double QunValue { get { return m_QunValue; } }

        /// <summary>
        /// 工作面为一个定量指标选用的临界值（工作面集群指标表中在用的，按临界值编号排序）
        /// </summary>
        public static List<QunGuiValueInfo> GetWorkFaceQunGuiValueInfo(string WorkFaceCode, QunGuiInfo Gui)
        {
            List<QunGuiValueInfo> pList = new List<QunGuiValueInfo>();
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                // Keeps only the critical value rows for this index whose QunID the face has
                // marked in use for the same index, sorted by QunID; an empty list means none are
                // in use.
                SqlCommand cmd = new SqlCommand("SELECT QunID,QunValue FROM " + ZipClassName.GetLayerFullName(EnumLayerName.QunGuiDef)
                    + " WHERE GuiID=@GuiID AND QunID IN (SELECT QunID FROM " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiQunDef)
                    + " WHERE FaceID=@FaceID AND GuiID=@GuiID AND IsUsed=1) ORDER BY QunID", conn);
                // A null face code is sent as an empty string instead of DBNull.
                cmd.Parameters.AddWithValue("@FaceID", WorkFaceCode ?? "");
                cmd.Parameters.AddWithValue("@GuiID", Gui.GuiID);
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                        pList.Add(new QunGuiValueInfo(Convert.ToInt32(rd[0]), rd.IsDBNull(1) ? 0D : Convert.ToDouble(rd[1])));
                }
            }
            return pList;
        }
    }
}

/*
 * Static helpers that read lookup tables from the SDE SQL Server database into sorted lists keyed
 * by integer ID. Each method opens its own connection from MSRPBaseConfig's connection string and
 * resolves table names through ZipClassName.GetLayerFullName. Every method swallows exceptions.
 * GetAllGuiInfoList then returns a fresh empty list, while the other methods return whatever rows
 * had been added before the error. The class and team lookups read the dug tables for any work
 * face type except Stope, and the coal tables for Stope.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.MetadataLib;
using ESRI.ArcGIS.Geodatabase;
using System.Data;
using IXVOTEC.MSRP.SystemConfig;


namespace IXVOTEC.MSRP.WFPClient
{
    static class WFPClientDBUtil
    {
        /// <summary>
        /// 获取所有预警指标信息列表
        /// </summary>
        /// <returns></returns>
        internal static SortedList<int, WFPGuiBaseInfo> GetAllGuiInfoList(bool MustIsUsing)
        {
            try
            {
                SortedList<int, WFPGuiBaseInfo> lstAllGui = new SortedList<int, WFPGuiBaseInfo>();
                string strGuiBaseInfoFullName = ZipClassName.GetLayerFullName(EnumLayerName.MM_GuidLimitList);
                using (SqlConnection sdeSqlConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string strQuerySel = "SELECT GuiID,PropertyType,DefPerson  FROM " + strGuiBaseInfoFullName;
                    // With MustIsUsing true only rows with IsUsed=1 are returned; with false every
                    // indicator row is returned.
                    if (MustIsUsing) strQuerySel += " WHERE IsUsed=1";
                    strQuerySel += " ORDER BY GuiID";
                    SqlCommand sdeCmd = new SqlCommand(strQuerySel, sdeSqlConn);
                    sdeSqlConn.Open();
                    SqlDataReader sqlDR = sdeCmd.ExecuteReader();
                    while (sqlDR.Read())
                    {
                        int iGuiID = sqlDR.GetInt32(0);
                        // The stored type code is cast without a range check: Qualitative builds a
                        // QulGuiInfo, and every other value, including unknown codes, builds a
                        // QunGuiInfo.
                        EnumGuiPropertyType eGuiTpe = (EnumGuiPropertyType)sqlDR.GetInt32(1);
                        WFPGuiBaseInfo curWFPGuiBase;
                        if (eGuiTpe == EnumGuiPropertyType.Qualitative)
                            curWFPGuiBase = new QulGuiInfo(iGuiID);
                        else
                            curWFPGuiBase = new QunGuiInfo(iGuiID);
                        // A repeated GuiID makes Add throw, which sends control to the catch and
                        // discards the whole list.
                        lstAllGui.Add(iGuiID, curWFPGuiBase);
                    }
                }
                return lstAllGui;
            }
            catch (System.Exception )
            {
                // Rows read before the error are dropped; callers receive an empty list.
                return new SortedList<int, WFPGuiBaseInfo>();
            }

        }
        /// <summary>
        /// 装载一个定性指标可取值列表词典
        /// </summary>
        /// <returns></returns>
        internal static SortedList<int, string> LoadOneGuiValueListToList(QulGuiInfo CurQulGuiInfo)
        {
            SortedList<int, string> lstValueName = new SortedList<int, string>();
            try
            {
                using (SqlConnection sdeSqlConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string strGuiValueTabFullName = ZipClassName.GetLayerFullName(EnumLayerName.MM_GuidValueList);
                    // A null CurQulGuiInfo throws here and is caught, giving an empty list.
                    string strQuerySel = "SELECT QulValue,QulName FROM " + strGuiValueTabFullName + " WHERE GuiID=" + CurQulGuiInfo.GuiID.ToString();
                    SqlCommand sdeCmd = new SqlCommand(strQuerySel, sdeSqlConn);
                    sdeSqlConn.Open();
                    SqlDataReader sqlDR = sdeCmd.ExecuteReader();
                    int iValueCode; string strValueName;
                    while (sqlDR.Read())
                    {
                        iValueCode = sqlDR.GetInt32(0); strValueName = sqlDR.GetString(1);
                        // When a QulValue repeats, the first name read wins; the query has no
                        // ORDER BY, so the server decides which row that is.
                        if (!lstValueName.ContainsKey(iValueCode))
                            lstValueName.Add(iValueCode, strValueName);
                    }
                }
                return lstValueName;
            }
            catch (System.Exception )
            {
                // Returns the codes read before the failure, possibly none.
                return lstValueName;
            }
        }

        /// <summary>
        /// 综合工作面地测,安全处的工作类型名称列表
        /// </summary>
        /// <returns></returns>
        internal static SortedList<int, string> GetWorkClassNameList(EnumWorkFaceType CurFaceType)
        {
            SortedList<int, string> lstClassName = new SortedList<int, string>();
            try
            {
                using (SqlConnection sdeSqlConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string strQuerySel = "";
                    // Every face type other than Stope reads the dug class table.
                    if (CurFaceType != EnumWorkFaceType.Stope)
                    {
                        string strDugClassFullName = ZipClassName.GetLayerFullName(EnumLayerName.MM_DugClass);
                        // DISTINCT removes only identical ID and name pairs; one ID with two names
                        // still makes Add throw below.
                        strQuerySel = "SELECT DISTINCT DugClassID,DugClassName FROM " + strDugClassFullName;
                    }
                    else
                    {
                        string strCoalClassFullName = ZipClassName.GetLayerFullName(EnumLayerName.MM_CoalClass);
                        strQuerySel = "SELECT DISTINCT CoalClassID,CoalClassName FROM " + strCoalClassFullName;
                    }
                    SqlCommand sdeCmd = new SqlCommand(strQuerySel, sdeSqlConn);
                    sdeSqlConn.Open();
                    SqlDataReader sqlDr = sdeCmd.ExecuteReader();
                    while (sqlDr.Read())
                    {
                        // A duplicate ID or a NULL column throws and ends the loop, leaving the
                        // rows read so far.
                        lstClassName.Add(sqlDr.GetInt32(0), sqlDr.GetString(1));
                    }
                    sqlDr.Close();
                    sdeSqlConn.Close();
                }
                return lstClassName;

            }
            catch (System.Exception)
            {
                return lstClassName;
            }
        }

        internal static SortedList<int, string> GetWorkTeamIDNameList(EnumWorkFaceType CurFaceType)
        {
            SortedList<int, string> lstTeamID = new SortedList<int, string>();
            try
            {
                using (SqlConnection sdeSqlConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string strQuerySel = string.Empty;
                    if (CurFaceType != EnumWorkFaceType.Stope)
                    {
                        // Both team queries filter by the current mine's code through the
                        // @MineCode parameter.
                        strQuerySel = "SELECT DugTeamID, DugTeamName FROM " + ZipClassName.GetLayerFullName(EnumLayerName.MM_DugTeam) + " WHERE MineCode =@MineCode";
                    }
                    else
                    {
                        strQuerySel = "SELECT CoalTeamID,CoalTeamName FROM " + ZipClassName.GetLayerFullName(EnumLayerName.MM_CoalTeam) + " WHERE MineCode=@MineCode";
                    }
                    sdeSqlConn.Open();
                    SqlCommand sdeCmd = new SqlCommand(strQuerySel, sdeSqlConn);
                    // A null MineCode is sent as an empty string, so only teams stored with an
                    // empty MineCode match.
                    sdeCmd.Parameters.AddWithValue("@MineCode", ZipClassName.MineCode ?? string.Empty);
                    SqlDataReader sqlDr = sdeCmd.ExecuteReader();
                    while (sqlDr.Read())
                        lstTeamID.Add(sqlDr.GetInt32(0), sqlDr.GetString(1));
                    sqlDr.Close();
                    sdeSqlConn.Close();
                }
                return lstTeamID;
            }
            catch (System.Exception)
            {
                return lstTeamID;
            }
        }

    }
}

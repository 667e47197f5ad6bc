/*
 * Holds one warning indicator from the base indicator table and moves it between memory and the
 * database. An instance is either new, with only an ID and a property type set, or loaded by ID.
 * Callers change the settable properties and then call SaveToDB, which chooses UPDATE or INSERT by
 * checking whether the ID already has a row. Static helpers supply the next free ID, the property
 * type implied by an effect type, and the default indicators for each work-face type.
 * AddBaseGuiToWorkFace writes those defaults into the work face's cluster indicator table. Every
 * query opens its own connection from the configured SDE connection string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MetadataLib
{
    /// <summary>
    /// 预警指标基础信息：基础指标表（BaseWFPGui）的一行。按指标编号读取，SaveToDB 写回（新指标插入）。
    /// </summary>
    public class WFPGuiBaseInfo
    {
        /// <summary>
        /// The field initialisers are the values a new indicator is saved with. The loading
        /// constructor overwrites them only when a row for the ID exists.
        /// </summary>
        protected int m_GuiID = 0;
        protected string m_GuiChName = "";
        protected string m_GuiEnName = "";
        protected string m_GuiUnit = "";
        protected EnumGuiEffectType m_GuiEffectType;
        protected EnumGuiPurposeType m_GuiPurposeType;
        protected EnumGuiPropertyType m_GuiPropertyType;
        protected EnumGuiDimensionType m_GuiDimensionType;
        protected int m_GuiPhysicsType = 0;
        protected bool m_IsDirectPrewarning = true;
        protected EnumGuiProcessType m_GuiProcessType;
        protected EnumGuiInputType m_GuiInputType;
        protected string m_CalcExpression = "";
        protected EnumGuiValueOuterRefType m_OuterRefType;
        protected string m_OuterRefFieldOrGui = "";
        protected string m_DestineFuncName = "";
        protected bool m_IsInputVisible = true;
        protected bool m_IsOutputVisible = true;
        protected bool m_IsUsing = true;
        protected int m_GuiProcessPRI = 0;
        protected string m_DefPerson = "";
        /// <summary>
        /// DefTime defaults to the moment the object is built. The loader also falls back to the
        /// current time when the stored value is NULL.
        /// </summary>
        protected DateTime m_DefTime = DateTime.Now;
        protected string m_Remark = "";

        /// <summary>
        /// 尚未保存的新指标
        /// </summary>
        protected WFPGuiBaseInfo(int GuiID, EnumGuiPropertyType PropertyType)
        {
            // Only the ID and the property type are set here. A GuiID of 0 or less makes SaveToDB
            // assign the next free ID.
            m_GuiID = GuiID;
            m_GuiPropertyType = PropertyType;
        }

        /// <summary>
        /// 从基础指标表读取指标
        /// </summary>
        protected WFPGuiBaseInfo(int GuiID)
        {
            m_GuiID = GuiID;
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                // The ID is an int and is written straight into the SQL text. All columns are
                // selected and then read by name, so every column name used below must exist in
                // the table.
                SqlCommand cmd = new SqlCommand("SELECT * FROM " + TableName + " WHERE GuiID=" + GuiID.ToString(), conn);
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    // With no row for this ID the constructor returns without error. Every field
                    // keeps its initial value and GuiID keeps the requested number, so a later
                    // SaveToDB inserts a row under that ID.
                    if (!rd.Read()) return;
                    m_GuiChName = ToStr(rd["ChName"]);
                    m_GuiEnName = ToStr(rd["EnName"]);
                    m_GuiUnit = ToStr(rd["GuiUnit"]);
                    // Enum columns are stored as integers and cast back. A NULL becomes 0, which
                    // maps to the enum member with value 0 if there is one.
                    m_GuiEffectType = (EnumGuiEffectType)ToInt(rd["EffectType"]);
                    m_GuiPurposeType = (EnumGuiPurposeType)ToInt(rd["PurposeType"]);
                    m_GuiPropertyType = (EnumGuiPropertyType)ToInt(rd["PropertyType"]);
                    m_GuiDimensionType = (EnumGuiDimensionType)ToInt(rd["DimensionType"]);
                    m_GuiPhysicsType = ToInt(rd["PhysicsType"]);
                    // Flag columns are integers: any non-zero value reads as true, and NULL reads
                    // as false.
                    m_IsDirectPrewarning = ToInt(rd["IsDirectPrewarning"]) != 0;
                    m_GuiProcessType = (EnumGuiProcessType)ToInt(rd["GuiProcessType"]);
                    m_GuiInputType = (EnumGuiInputType)ToInt(rd["InputType"]);
                    m_CalcExpression = ToStr(rd["CalcExpression"]);
                    m_OuterRefType = (EnumGuiValueOuterRefType)ToInt(rd["OuterRefType"]);
                    m_OuterRefFieldOrGui = ToStr(rd["OuterRefFieldOrGui"]);
                    m_DestineFuncName = ToStr(rd["DestineFuncName"]);
                    m_IsInputVisible = ToInt(rd["IsInputVisible"]) != 0;
                    m_IsOutputVisible = ToInt(rd["IsOutputVisible"]) != 0;
                    m_GuiProcessPRI = ToInt(rd["ProcessPRI"]);
                    // The column is named IsUsed while the property is IsUsing. SaveToDB writes
                    // the flag back under the same column name.
                    m_IsUsing = ToInt(rd["IsUsed"]) != 0;
                    m_DefPerson = ToStr(rd["DefPerson"]);
                    m_DefTime = rd["DefTime"] is DBNull ? DateTime.Now : Convert.ToDateTime(rd["DefTime"]);
                    m_Remark = ToStr(rd["Remark"]);
                }
            }
        }

        /// <summary>
        /// The name is resolved through ZipClassName on every access, so each use gets the full
        /// table name of the BaseWFPGui layer.
        /// </summary>
        internal static string TableName
        {
            get { return ZipClassName.GetLayerFullName(EnumLayerName.BaseWFPGui); }
        }

        /// <summary>
        /// NULL and DBNull both become an empty string; any other value becomes its ToString text.
        /// </summary>
        internal static string ToStr(object Value)
        {
            return Value is DBNull || Value == null ? "" : Value.ToString();
        }

        /// <summary>
        /// NULL and DBNull both give 0. Any other value goes through Convert.ToInt32, which throws
        /// for text that is not a number.
        /// </summary>
        internal static int ToInt(object Value)
        {
            return Value is DBNull || Value == null ? 0 : Convert.ToInt32(Value);
        }

        /// <summary>
        /// GuiID, property type, physics type and processing priority have no setters. After
        /// construction, only SaveToDB can still change one of them, and only GuiID.
        /// </summary>
        public int GuiID { get { return m_GuiID; } }
        public EnumGuiPropertyType GuiPropertyType { get { return m_GuiPropertyType; } }
        public int GuiPhysicsType { get { return m_GuiPhysicsType; } }
        public int GuiProcessPRI { get { return m_GuiProcessPRI; } }

        /// <summary>
        /// The string setters turn null into an empty string, so a value set through these
        /// properties never reaches the save parameters as null.
        /// </summary>
        public string GuiChName { get { return m_GuiChName; } set { m_GuiChName = value ?? ""; } }
        public string GuiEnName { get { return m_GuiEnName; } set { m_GuiEnName = value ?? ""; } }
        public string GuiUnit { get { return m_GuiUnit; } set { m_GuiUnit = value ?? ""; } }
        public EnumGuiEffectType GuiEffectType { get { return m_GuiEffectType; } set { m_GuiEffectType = value; } }
        public EnumGuiPurposeType GuiPurposeType { get { return m_GuiPurposeType; } set { m_GuiPurposeType = value; } }
        public EnumGuiDimensionType GuiDimensionType { get { return m_GuiDimensionType; } set { m_GuiDimensionType = value; } }
        public bool IsDirectPrewarning { get { return m_IsDirectPrewarning; } set { m_IsDirectPrewarning = value; } }
        public EnumGuiProcessType GuiProcessType { get { return m_GuiProcessType; } set { m_GuiProcessType = value; } }
        public EnumGuiInputType GuiInputType { get { return m_GuiInputType; } set { m_GuiInputType = value; } }
        public bool IsInputVisible { get { return m_IsInputVisible; } set { m_IsInputVisible = value; } }
        public bool IsOutputVisible { get { return m_IsOutputVisible; } set { m_IsOutputVisible = value; } }
        public bool IsUsing { get { return m_IsUsing; } set { m_IsUsing = value; } }
        /// <summary>
        /// 定义人的登录名
        /// </summary>
        public string DefPerson { get { return m_DefPerson; } set { m_DefPerson = value ?? ""; } }
        public DateTime DefTime { get { return m_DefTime; } set { m_DefTime = value; } }
        public string Remark { get { return m_Remark; } set { m_Remark = value ?? ""; } }

        /// <summary>
        /// 保存指标：已有的指标更新，新的指标插入（没有编号的新指标取一个未用的编号）
        /// </summary>
        public bool SaveToDB()
        {
            try
            {
                // An ID of 0 or less is replaced by MAX(GuiID)+1 before the existence check. For
                // example, with 57 as the highest ID the new indicator becomes 58. The new ID
                // stays on the object even if the save then fails.
                if (m_GuiID <= 0) m_GuiID = GetMaxDTypeIDAvaibleValue();
                using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM " + TableName + " WHERE GuiID=" + m_GuiID.ToString(), conn);
                    // This existence check decides between UPDATE and INSERT. An object loaded for
                    // an ID that had no row is therefore inserted under that ID.
                    bool exists = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                    if (exists)
                        cmd.CommandText = "UPDATE " + TableName + " SET ChName=@ChName,EnName=@EnName,GuiUnit=@GuiUnit,EffectType=@EffectType,"
                            + "PurposeType=@PurposeType,PropertyType=@PropertyType,DimensionType=@DimensionType,PhysicsType=@PhysicsType,"
                            + "IsDirectPrewarning=@IsDirectPrewarning,GuiProcessType=@GuiProcessType,InputType=@InputType,CalcExpression=@CalcExpression,"
                            + "OuterRefType=@OuterRefType,OuterRefFieldOrGui=@OuterRefFieldOrGui,DestineFuncName=@DestineFuncName,"
                            + "IsInputVisible=@IsInputVisible,IsOutputVisible=@IsOutputVisible,ProcessPRI=@ProcessPRI,IsUsed=@IsUsed,"
                            + "DefPerson=@DefPerson,DefTime=@DefTime,Remark=@Remark WHERE GuiID=@GuiID";
                    else
                        cmd.CommandText = "INSERT INTO " + TableName + " (GuiID,ChName,EnName,GuiUnit,EffectType,PurposeType,PropertyType,DimensionType,"
                            + "PhysicsType,IsDirectPrewarning,GuiProcessType,InputType,CalcExpression,OuterRefType,OuterRefFieldOrGui,DestineFuncName,"
                            + "IsInputVisible,IsOutputVisible,ProcessPRI,IsUsed,DefPerson,DefTime,Remark) VALUES (@GuiID,@ChName,@EnName,@GuiUnit,"
                            + "@EffectType,@PurposeType,@PropertyType,@DimensionType,@PhysicsType,@IsDirectPrewarning,@GuiProcessType,@InputType,"
                            + "@CalcExpression,@OuterRefType,@OuterRefFieldOrGui,@DestineFuncName,@IsInputVisible,@IsOutputVisible,@ProcessPRI,"
                            + "@IsUsed,@DefPerson,@DefTime,@Remark)";
                    // Both statements use the same parameter names, so one parameter list serves
                    // either branch. Enums are sent as their integer values and flags as 1 or 0,
                    // which matches how the loading constructor reads them back.
                    cmd.Parameters.AddWithValue("@GuiID", m_GuiID);
                    cmd.Parameters.AddWithValue("@ChName", m_GuiChName);
                    cmd.Parameters.AddWithValue("@EnName", m_GuiEnName);
                    cmd.Parameters.AddWithValue("@GuiUnit", m_GuiUnit);
                    cmd.Parameters.AddWithValue("@EffectType", (int)m_GuiEffectType);
                    cmd.Parameters.AddWithValue("@PurposeType", (int)m_GuiPurposeType);
                    cmd.Parameters.AddWithValue("@PropertyType", (int)m_GuiPropertyType);
                    cmd.Parameters.AddWithValue("@DimensionType", (int)m_GuiDimensionType);
                    cmd.Parameters.AddWithValue("@PhysicsType", m_GuiPhysicsType);
                    cmd.Parameters.AddWithValue("@IsDirectPrewarning", m_IsDirectPrewarning ? 1 : 0);
                    cmd.Parameters.AddWithValue("@GuiProcessType", (int)m_GuiProcessType);
                    cmd.Parameters.AddWithValue("@InputType", (int)m_GuiInputType);
                    cmd.Parameters.AddWithValue("@CalcExpression", m_CalcExpression);
                    cmd.Parameters.AddWithValue("@OuterRefType", (int)m_OuterRefType);
                    cmd.Parameters.AddWithValue("@OuterRefFieldOrGui", m_OuterRefFieldOrGui);
                    cmd.Parameters.AddWithValue("@DestineFuncName", m_DestineFuncName);
                    cmd.Parameters.AddWithValue("@IsInputVisible", m_IsInputVisible ? 1 : 0);
                    cmd.Parameters.AddWithValue("@IsOutputVisible", m_IsOutputVisible ? 1 : 0);
                    cmd.Parameters.AddWithValue("@ProcessPRI", m_GuiProcessPRI);
                    cmd.Parameters.AddWithValue("@IsUsed", m_IsUsing ? 1 : 0);
                    cmd.Parameters.AddWithValue("@DefPerson", m_DefPerson);
                    // DefTime is written from the object, not taken from the server clock.
                    cmd.Parameters.AddWithValue("@DefTime", m_DefTime);
                    cmd.Parameters.AddWithValue("@Remark", m_Remark);
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, from the ID lookup or from the save, is logged through the first
                // event logger and reported to the caller only as false.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 使用本指标的工作面（工作面名称）：工作面因子指标表或集群指标表中有本指标的工作面
        /// </summary>
        public ArrayList WorkFaceUsingCurrentGui()
        {
            // Each entry has the form FaceName(FaceID); for example, face 12 named A gives A(12).
            // Entries come back in FaceID order.
            ArrayList faces = new ArrayList();
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                // Faces are selected from the work-face table through two IN lists. A face
                // referenced in both the factor and the cluster definition tables therefore
                // appears once per matching work-face row, not once per reference.
                SqlCommand cmd = new SqlCommand("SELECT FaceID,FaceName FROM " + ZipClassName.GetLayerFullName(EnumLayerName.MineWorkFace)
                    + " WHERE FaceID IN (SELECT FaceID FROM " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiDef) + " WHERE GuiID=" + m_GuiID.ToString()
                    + ") OR FaceID IN (SELECT FaceID FROM " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiQunDef) + " WHERE GuiID=" + m_GuiID.ToString()
                    + ") ORDER BY FaceID", conn);
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                        faces.Add(ToStr(rd[1]) + "(" + ToStr(rd[0]) + ")");
                }
            }
            return faces;
        }

        /// <summary>
        /// 指标的定性/定量属性由效用类型决定：空间状态类（Positive）和其余非定量代码为定性，空间距离类（Negative）和特征值类（Median）为定量
        /// </summary>
        public static EnumGuiPropertyType GetPropertyTypeByEffectType(EnumGuiEffectType EffectType)
        {
            // Only the two quantitative effect types are tested. Any other value, including one
            // outside the enum, falls through to Qualitative.
            if (EffectType == EnumGuiEffectType.Negative || EffectType == EnumGuiEffectType.Median)
                return EnumGuiPropertyType.Quantitative;
            return EnumGuiPropertyType.Qualitative;
        }

        /// <summary>
        /// 下一个可用的指标编号（现有最大编号加一）
        /// </summary>
        public static int GetMaxDTypeIDAvaibleValue()
        {
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                // MAX over an empty table is NULL, which ToInt turns into 0, so the first ID
                // handed out is 1.
                SqlCommand cmd = new SqlCommand("SELECT MAX(GuiID) FROM " + TableName, conn);
                return ToInt(cmd.ExecuteScalar()) + 1;
            }
        }

        /// <summary>
        /// 工作面的默认指标（以突出预测表单输入）：石门为 K1、Δh2，采煤面和煤巷掘进面为 Smax、Δh2
        /// </summary>
        private static string[] GetWorkFaceDefaultGuiEnNames(EnumWorkFaceType WorkFaceType)
        {
            // Only RockRoadway gets K1. Every other type, UnKnown included, gets Smax.
            if (WorkFaceType == EnumWorkFaceType.RockRoadway)
                return new string[] { "K1", "Δh2" };
            return new string[] { "Smax", "Δh2" };
        }

        public static string GetWorkFaceDefaultGuiName(EnumWorkFaceType WorkFaceType)
        {
            // Joins the English names with commas, giving for example K1,Δh2 for a rock roadway.
            return string.Join(",", GetWorkFaceDefaultGuiEnNames(WorkFaceType));
        }

        /// <summary>
        /// 给工作面加上默认指标：没有选用的默认指标按其全部在用临界值加入工作面集群指标表（表单输入）；
        /// DeleteOtherQunGui 为 true 时删除工作面的其它集群（定量）指标
        /// </summary>
        public static bool AddBaseGuiToWorkFace(WorkFaceBaseInfo WorkFace, string UserID, bool DeleteOtherQunGui)
        {
            try
            {
                string strFaceQunDef = ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiQunDef);
                string strQunGuiDef = ZipClassName.GetLayerFullName(EnumLayerName.QunGuiDef);
                using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    conn.Open();
                    // Collects the IDs of the default indicators that exist in the base table, in
                    // the order of the default names.
                    List<int> defaultIDs = new List<int>();
                    // One command is reused for every statement below. @FaceID, @UserID and
                    // @EnName are added once and stay attached while only the command text
                    // changes; a statement that does not reference a parameter simply ignores it.
                    SqlCommand cmd = new SqlCommand("", conn);
                    cmd.Parameters.AddWithValue("@FaceID", WorkFace.WorkFaceCode);
                    cmd.Parameters.AddWithValue("@UserID", UserID ?? "");
                    cmd.Parameters.AddWithValue("@EnName", "");
                    foreach (string enName in GetWorkFaceDefaultGuiEnNames(WorkFace.WorkFaceType))
                    {
                        cmd.CommandText = "SELECT GuiID FROM " + TableName + " WHERE EnName=@EnName";
                        cmd.Parameters["@EnName"].Value = enName;
                        // ExecuteScalar yields null when no base indicator has this English name,
                        // so a missing default is skipped. If several indicators share the name,
                        // only the first returned ID is used.
                        object id = cmd.ExecuteScalar();
                        if (id != null && !(id is DBNull)) defaultIDs.Add(Convert.ToInt32(id));
                    }
                    foreach (int guiID in defaultIDs)
                    {
                        cmd.CommandText = "SELECT COUNT(*) FROM " + strFaceQunDef + " WHERE FaceID=@FaceID AND GuiID=" + guiID;
                        // If the face already has cluster rows for this indicator, those rows are
                        // only flagged as sheet input. Their in-use state and other values stay as
                        // they are.
                        if (Convert.ToInt32(cmd.ExecuteScalar()) > 0)
                            cmd.CommandText = "UPDATE " + strFaceQunDef + " SET IsSheetInput=1 WHERE FaceID=@FaceID AND GuiID=" + guiID;
                        else
                            cmd.CommandText = "INSERT INTO " + strFaceQunDef + " (FaceID,GuiID,QunID,IsUsed,IsSheetInput,DefPerson,DefTime,ReMark)"
                                + " SELECT @FaceID,GuiID,QunID,1,1,@UserID,GETDATE(),'' FROM " + strQunGuiDef + " WHERE GuiID=" + guiID + " AND IsUsed=1";
                        // For an indicator the face does not have yet, the INSERT copies one row
                        // per in-use cluster of that indicator from the cluster indicator table,
                        // stamped with the user ID and the server time. An indicator with no
                        // in-use cluster adds nothing.
                        cmd.ExecuteNonQuery();
                    }
                    if (DeleteOtherQunGui)
                    {
                        // Builds the kept IDs with a leading comma, for example ,3,7. Substring(1)
                        // then drops that comma to give 3,7.
                        string strIDs = "";
                        foreach (int guiID in defaultIDs) strIDs += "," + guiID;
                        // If no default indicator was found, the ID list stays empty and the
                        // DELETE has no NOT IN clause, so every cluster indicator row of the face
                        // is removed.
                        cmd.CommandText = "DELETE FROM " + strFaceQunDef + " WHERE FaceID=@FaceID"
                            + (strIDs == "" ? "" : " AND GuiID NOT IN (" + strIDs.Substring(1) + ")");
                        cmd.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged and returned as false. Statements already executed before
                // the failure are not undone here.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }
    }
}

/*
 * Holds one graded level of a qualitative indicator's quantification and inserts it as one row of
 * the quantification table inside a transaction the caller owns. The string setters turn null into
 * an empty string, and the fields start empty, so the insert never sends null for name, expression
 * or definer. The owning indicator must be set before AddNewToDB, because its GuiID is read from
 * it.
 */
using System;
using System.Data.SqlClient;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.WFPCommon
{
    /// <summary>
    /// 定性指标的一级量化定义（定性指标量化表 SDEGGG_W_WFPQULGUIINFO 的一行）
    /// </summary>
    public class QulGuiValueInfo
    {
        private QulGuiInfo m_ToQulGuiInfo;
        private EnumQulGuiScore m_QulValue;
        private string m_QulName = "";
        private string m_QulExpression = "";
        private string m_DefPerson = "";

        public QulGuiValueInfo()
        {
        }

        /// <summary>
        /// 所属的定性指标
        /// </summary>
        public QulGuiInfo ToQulGuiInfo { get { return m_ToQulGuiInfo; } set { m_ToQulGuiInfo = value; } }
        /// <summary>
        /// The enum is stored as its integer value on insert.
        /// </summary>
        public EnumQulGuiScore QulValue { get { return m_QulValue; } set { m_QulValue = value; } }
        /// <summary>
        /// 量化说明：分级名称，或数值区间（如 x&lt;5、10&gt;=x&gt;=5、x&gt;10）
        /// </summary>
        public string QulName { get { return m_QulName; } set { m_QulName = value ?? ""; } }
        public string QulExpression { get { return m_QulExpression; } set { m_QulExpression = value ?? ""; } }
        public string DefPerson { get { return m_DefPerson; } set { m_DefPerson = value ?? ""; } }

        /// <summary>
        /// 作为新的量化定义在给定的事务中插入量化表（定义时间取服务器时间）
        /// </summary>
        public bool AddNewToDB(SqlTransaction Trans)
        {
            // The command joins the caller's transaction, so commit or rollback stays with the
            // caller, and DefTime is set by the server's GETDATE(), not by a client value.
            SqlCommand cmd = new SqlCommand("INSERT INTO " + ZipClassName.GetLayerFullName(EnumLayerName.SDEGGG_W_WFPQULGUIINFO)
                + " (GuiID,QulName,QulValue,QulExpression,DefPerson,DefTime) VALUES (@GuiID,@QulName,@QulValue,@QulExpression,@DefPerson,GETDATE())", Trans.Connection, Trans);
            cmd.Parameters.AddWithValue("@GuiID", m_ToQulGuiInfo.GuiID);
            cmd.Parameters.AddWithValue("@QulName", m_QulName);
            cmd.Parameters.AddWithValue("@QulValue", (int)m_QulValue);
            cmd.Parameters.AddWithValue("@QulExpression", m_QulExpression);
            cmd.Parameters.AddWithValue("@DefPerson", m_DefPerson);
            // True only when exactly one row was inserted; a database error throws instead of
            // returning false.
            return cmd.ExecuteNonQuery() == 1;
        }
    }
}

/*
 * Runs one parameterized query and returns all the rows it yields as a new DataTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace MSRPCommon.DBOperation
{
    /// <summary>
    /// 数据库操作
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// 执行查询，返回结果表
        /// </summary>
        public static DataTable ExecuteDataTable(string ConnString, string Sql, params SqlParameter[] Parameters)
        {
            // Fill opens and closes the connection itself, and the using block disposes it even if
            // Fill throws.
            using (SqlConnection conn = new SqlConnection(ConnString))
            {
                SqlCommand cmd = new SqlCommand(Sql, conn);
                cmd.Parameters.AddRange(Parameters);
                DataTable table = new DataTable();
                new SqlDataAdapter(cmd).Fill(table);
                return table;
            }
        }
    }
}

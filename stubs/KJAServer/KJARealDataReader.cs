// Stand-in for the mine-monitoring (KJA) data server: reads the newest value of each sensor of a mine from the KJA database.
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using IXVOTEC.MSRP.KJACommon;
using IXVOTEC.MSRP.KJASystemInfo;
using MSRPCommon.DBOperation;

namespace KJAServerStandIn
{
    /// <summary>
    /// 从监测系统数据库读取传感器实时值
    /// </summary>
    public static class KJARealDataReader
    {
        /// <summary>
        /// 一个矿井每个传感器（tbl_Sensor）的最新采样值：键为传感器编码，值为 KJSensorValueInfo；
        /// 值不小于传感器的报警上限即超限。还没有采样值的传感器不在其中。
        /// </summary>
        public static Hashtable ReadNewestValues(string GroupCode, string MineCode)
        {
            string conn = MSRPKJAConnInfo.KJAConnString;
            Hashtable values = new Hashtable();
            DataTable sensors = SqlHelper.ExecuteDataTable(conn, "SELECT SensorCode,UpperLimit FROM "
                + KJAZipClassName.GetFullTableName(EnumTableName.tbl_Sensor) + " WHERE MineCode=@MineCode",
                new SqlParameter("@MineCode", MineCode));
            foreach (DataRow sensor in sensors.Rows)
            {
                string code = Convert.ToString(sensor["SensorCode"]);
                string table = KJAZipClassName.GetShortTableName(EnumTableName.KJ_TCGRealValueTableName, MineCode, GroupCode, code);
                DataTable newest;
                try
                {
                    newest = SqlHelper.ExecuteDataTable(conn, "SELECT TOP 1 DataValue FROM " + table + " ORDER BY RecTime DESC");
                }
                catch (SqlException)
                {
                    continue;   //该传感器还没有采样值表
                }
                if (newest.Rows.Count == 0 || newest.Rows[0][0] == DBNull.Value) continue;
                double value = Convert.ToDouble(newest.Rows[0][0]);
                bool isOver = sensor["UpperLimit"] != DBNull.Value && value >= Convert.ToDouble(sensor["UpperLimit"]);
                values[code] = new KJSensorValueInfo(value, isOver);
            }
            return values;
        }
    }
}

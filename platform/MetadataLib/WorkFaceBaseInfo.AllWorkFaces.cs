/*
 * Lists the current mine's work faces: one query reads the face codes from the work face table,
 * and each code becomes a WorkFaceBaseInfo only after the connection has been disposed.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MetadataLib
{
    public partial class WorkFaceBaseInfo
    {
        /// <summary>
        /// 当前矿井（ZipClassName.MineCode）的所有工作面，按编码排序；IsIncludeOblit 为 false 时不含已废弃的工作面
        /// </summary>
        public static ArrayList GetAllWorkFaceBaseInfoOfArray(bool IsIncludeOblit)
        {
            ArrayList codes = new ArrayList();
            string sql = "SELECT FaceID FROM " + ZipClassName.GetLayerFullName(EnumLayerName.MineWorkFace) + " WHERE MineCode=@MineCode";
            // A NULL State counts as in work, so only rows whose State is exactly Oblit (1) are
            // dropped.
            if (!IsIncludeOblit) sql += " AND (State IS NULL OR State<>" + (int)EnumWorkFaceState.Oblit + ")";
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(sql + " ORDER BY FaceID", conn);
                cmd.Parameters.AddWithValue("@MineCode", ZipClassName.MineCode);
                // FaceID is read with GetString, so the column must hold strings; no matching rows
                // gives an empty list.
                using (SqlDataReader reader = cmd.ExecuteReader())
                    while (reader.Read()) codes.Add(reader.GetString(0));
            }
            ArrayList faces = new ArrayList();
            foreach (string code in codes) faces.Add(new WorkFaceBaseInfo(code));
            return faces;
        }
    }
}

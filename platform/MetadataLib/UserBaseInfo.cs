/*
 * Looks up a user's display name by login ID. The constructor is private, so GetUserBaseInfo is
 * the only way to build an instance, and it always runs the query.
 */
using System;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MetadataLib
{
    /// <summary>
    /// 系统用户：按登录名从用户表（SDEGGG_W_USERINFO）读取姓名
    /// </summary>
    public class UserBaseInfo
    {
        private string m_UserLoginID = "";
        private string m_UserName = "";

        private UserBaseInfo(string LoginID)
        {
            // A null login ID becomes an empty string, and that empty string is what gets queried.
            m_UserLoginID = LoginID ?? "";
        }

        public string UserLoginID { get { return m_UserLoginID; } }
        /// <summary>
        /// 用户姓名，用户表中没有该用户时为空
        /// </summary>
        public string UserName { get { return m_UserName; } }

        public static UserBaseInfo GetUserBaseInfo(string LoginID)
        {
            UserBaseInfo user = new UserBaseInfo(LoginID);
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT Name FROM " + ZipClassName.GetLayerFullName(EnumLayerName.SDEGGG_W_USERINFO)
                    + " WHERE LoginID=@LoginID", conn);
                cmd.Parameters.AddWithValue("@LoginID", user.m_UserLoginID);
                object name = cmd.ExecuteScalar();
                // No matching row (null) and a NULL name column (DBNull) both leave the name empty
                // instead of failing.
                if (name != null && !(name is DBNull)) user.m_UserName = name.ToString();
            }
            return user;
        }
    }
}

/*
 * Carries an immutable record of a client map update: who made it (login ID and user name), from
 * which client and subsystem, and when it was updated and received.
 */
using System;

namespace IXVOTEC.MSRP.WFPClient
{
    public class ClientMapUpdatedArgs : EventArgs
    {
        /// <summary>
        /// No setters exist, so these values are fixed once the constructor runs.
        /// </summary>
        private DateTime m_UpdatedTime;
        private DateTime m_ReceiveTime;
        private string m_UserLoginID = string.Empty;
        private string m_UserName = string.Empty;
        private string m_SubSystemName = string.Empty;
        private string m_ClientName = string.Empty;

        /// <summary>
        /// Values are stored as given, so a null argument replaces the string.Empty default and is
        /// what the getter returns. No relation between the two times is checked.
        /// </summary>
        public ClientMapUpdatedArgs(string UserLoginID, string UserName, string ClientName, string SubSystemName, DateTime UpdatedTime, DateTime ReceiveTime)
        {
            m_UserLoginID = UserLoginID;
            m_UserName = UserName;
            m_ClientName = ClientName;
            m_SubSystemName = SubSystemName;
            m_UpdatedTime = UpdatedTime;
            m_ReceiveTime = ReceiveTime;
        }

        public string UserLoginID
        {
            get
            {
                return m_UserLoginID;
            }
        }

        public string UserName
        {
            get
            {
                return m_UserName;
            }
        }

        public string ClientName
        {
            get
            {
                return m_ClientName;
            }
        }

        public string SubSystemName
        {
            get
            {
                return m_SubSystemName;
            }
        }

        public DateTime UpdatedTime
        {
            get
            {
                return m_UpdatedTime;
            }
        }

        public DateTime ReceiveTime
        {
            get
            {
                return m_ReceiveTime;
            }
        }
        
    }
}

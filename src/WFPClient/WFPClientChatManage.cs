/*
 * Keeps the state of one conversation with a single destination user. The login ID and name are
 * set once in the constructor and never change. The list of chat details, the chat form reference
 * and the open-on-receive flag can each be replaced through their setters. The class holds data
 * only and does nothing with it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.WFPClient
{
    internal class WFPClientChatInfo
    {
        /// <summary>
        /// 登录ID
        /// </summary>
        private string m_DestUserLoginID = string.Empty;

        /// <summary>
        /// 用户名称
        /// </summary>
        private string m_DestUserName = string.Empty;
        
        /// <summary>
        /// 聊天信息明细集合
        /// </summary>
        private List<WFPChatDetailInfo> m_ChartDetailsList = new List<WFPChatDetailInfo>();

        /// <summary>
        /// 聊天窗体
        /// </summary>
        private frmWFPUserChat m_ChartForm = null;

        /// <summary>
        /// 是否消息接收后打开窗体标识
        /// </summary>
        private bool m_OpenFormOnReceiveMsg = false;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="DestUserLoginID">接收人登录ID</param>
        /// <param name="DestUserName">接收人名称</param>
        public WFPClientChatInfo(string DestUserLoginID, string DestUserName)
        {
            // Both arguments are stored as given, with no check, so a null argument replaces the
            // empty-string default and the getter then returns null.
            m_DestUserLoginID = DestUserLoginID;
            m_DestUserName = DestUserName;
        }

        /// <summary>
        /// 接收人登录ID
        /// </summary>
        public string DestUserLoginID
        {
            get
            {
                // There is no setter, so the ID stays fixed for the life of this object and can
                // identify the conversation.
                return m_DestUserLoginID;
            }
        }

        /// <summary>
        /// 接收人名称
        /// </summary>
        public string DestUserName
        {
            get
            {
                return m_DestUserName;
            }
        }

        /// <summary>
        /// 聊天信息明细
        /// </summary>
        public List<WFPChatDetailInfo> ChartDetailsInfoList
        {
            get
            {
                return m_ChartDetailsList;
            }
            set
            {
                // The setter replaces the whole list reference, and null is accepted; anyone still
                // holding the previous list keeps that list and will not see entries added to the
                // new one.
                m_ChartDetailsList = value;
            }
        }

        /// <summary>
        /// 聊天窗体
        /// </summary>
        public frmWFPUserChat ChartForm
        {
            get
            {
                // The form stays null until a caller assigns one, so callers must check for null
                // before using it.
                return m_ChartForm;
            }
            set
            {
                m_ChartForm = value;
            }
        }
        
        /// <summary>
        /// 是否消息接收后打开窗体标识
        /// </summary>
        public bool OpenFormOnReceiveMsg
        {
            get
            {
                return m_OpenFormOnReceiveMsg;
            }
            set
            {
                // The flag starts as false, and nothing in this class reads it or acts on it.
                m_OpenFormOnReceiveMsg = value;
            }
        }
    }
}

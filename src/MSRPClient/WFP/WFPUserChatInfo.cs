/*
 * Keeps the chat history between two WFPListenerBase endpoints as an ordered list of
 * WFPChatDetailInfo entries. The one-argument AddChatMessage appends an outgoing message stamped
 * with the local current time. The two-argument form appends an incoming message with the time the
 * caller supplies. Entries stay in call order in one shared list, which GetLastChatTime reads and
 * the ClearChatMessage overloads prune. The list can be replaced through ChatDetail or the
 * three-argument constructor, while the two endpoints are fixed at construction.
 */
using System;
using System.Collections.Generic;
using IXVOTEC.MSRP.WFPCommon;
namespace IXVOTEC.MSRP.WFPClient
{    
    public class WFPUserChatInfo
    {
        /// <summary>
        /// 源客户端
        /// </summary>
        private WFPListenerBase m_SrcClientInfo = null;
        /// <summary>
        /// 通信客户端
        /// </summary>
        private WFPListenerBase m_DestClientInfo = null;
        /// <summary>
        /// 聊天的内容
        /// </summary>
        private List<WFPChatDetailInfo> m_ChatDetail = null;
        /// <summary>
        /// 通过两个终端构造一个用户聊天类
        /// </summary>
        /// <param name="SrcClientInfo">源客户端</param>
        /// <param name="DestClientInfo">通信客户端</param>
        public WFPUserChatInfo(WFPListenerBase SrcClientInfo,WFPListenerBase DestClientInfo)
        {
            m_SrcClientInfo = SrcClientInfo;
            m_DestClientInfo = DestClientInfo;
            m_ChatDetail = new List<WFPChatDetailInfo>();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public WFPUserChatInfo(WFPListenerBase SrcClientInfo, WFPListenerBase DestClientInfo, List<WFPChatDetailInfo> ExistsChatDetails)
        {
            m_SrcClientInfo = SrcClientInfo;
            m_DestClientInfo = DestClientInfo;
            // The caller's list is stored without copying, so adds and removals made here are seen
            // by the caller and the other way round; a null list makes later add, clear and
            // last-time calls throw.
            m_ChatDetail = ExistsChatDetails;
        }
        /// <summary>
        /// 添加一条聊天消息
        /// </summary>
        /// <param name="SendMessage">发送的消息</param>
        public void AddChatMessage(string SendMessage)
        { 
            WFPChatDetailInfo NewChatInfo = new WFPChatDetailInfo(SendMessage);
            m_ChatDetail.Add(NewChatInfo);
        }
        /// <summary>
        /// 添加一条聊天消息
        /// </summary>
        /// <param name="ReceiveMessage">接收到的消息</param>
        /// <param name="ReceiveTime">发送的时间</param>
        public void AddChatMessage(string ReceiveMessage, DateTime ReceiveTime)
        { 
            WFPChatDetailInfo NewChatInfo = new WFPChatDetailInfo(ReceiveMessage,ReceiveTime);
            m_ChatDetail.Add(NewChatInfo);
        }
        /// <summary>
        /// 清空聊天记录
        /// </summary>
        public void ClearChatMessage()
        {
            m_ChatDetail.Clear();
        }
        /// <summary>
        /// 清空某一时刻前的聊天记录
        /// </summary>
        /// <param name="BeforeTime">某一时刻</param>
        public void ClearChatMessage(DateTime BeforeTime)
        {
            // The comparison is strict: with BeforeTime at 10:00, an entry at 09:59 is removed but
            // one at exactly 10:00 is kept.
            m_ChatDetail.RemoveAll(ChatInfo => ChatInfo.ChatTime < BeforeTime);
        }
        /// <summary>
        /// 获取最后一条的聊天记录
        /// </summary>
        /// <returns>最后一条记录的聊天时间</returns>
        public DateTime GetLastChatTime()
        {
            // Returns the time of the last appended entry, not the greatest time: if an incoming
            // message with an older ReceiveTime is added after a sent one, the result is earlier
            // than the sent entry's time. An empty list yields the DatabaseUtil.CErrorDate value,
            // so callers should compare the result against it.
            if (m_ChatDetail.Count == 0) return DatabaseUtil.CErrorDate;
            else return m_ChatDetail[m_ChatDetail.Count - 1].ChatTime;
        }
        /// <summary>
        /// 保存到服务器的数据库上
        /// </summary>
        /// <returns>如果保存成功，返回true，失败返回false</returns>
        public bool SaveToServerDB()
        {
            return false;
        }
        /// <summary>
        /// 把内容保存到本地
        /// </summary>
        /// <returns>如果保存成功，返回true，失败返回false</returns>
        public bool SaveToLocal()
        {
            return false;
        }

        public WFPListenerBase SrcClientInfo
        {
            get { return m_SrcClientInfo; }
        }

        public WFPListenerBase DestClientInfo
        {
            get { return m_DestClientInfo; }
        }

        public List<WFPChatDetailInfo> ChatDetail
        {
            get { return m_ChatDetail; }
            // A new list takes effect for all later add, clear and last-time calls, and assigning
            // null makes those calls throw.
            set { m_ChatDetail = value; }
        }

    }
    /// <summary>
    /// 聊天详细内容信息
    /// </summary>
    public class WFPChatDetailInfo
    {
        /// <summary>
        /// 聊天的时间
        /// </summary>
        private DateTime m_ChatTime;
        /// <summary>
        /// 聊天的内容
        /// </summary>
        private string m_ChatContent;
        /// <summary>
        /// 是否自己发送的内容
        /// </summary>
        private bool m_IsSendToOther = false;

        /// <summary>
        /// 聊天的构造函数
        /// </summary>
        public WFPChatDetailInfo(string SendMessage)
        {
            this.m_ChatContent = SendMessage;
            // Sent messages use the local DateTime.Now, while received ones keep whatever time the
            // caller passes, so the ChatTime values in one list may come from different clocks.
            this.m_ChatTime = DateTime.Now;
            // True marks an outgoing message and false an incoming one; only the two constructors
            // set this flag.
            this.m_IsSendToOther = true;
        }
        /// <summary>
        /// 聊天的构造函数
        /// </summary>
        public WFPChatDetailInfo(string ReceiveMessage, DateTime ReceiveTime)
        {
            this.m_ChatContent = ReceiveMessage;
            this.m_ChatTime = ReceiveTime;
            this.m_IsSendToOther = false;
        }

        public DateTime ChatTime
        {
            get { return m_ChatTime; }
        }

        public string ChatContent
        {
            get { return m_ChatContent; }
        }

        public bool IsSendToOther
        {
            get { return m_IsSendToOther; }
        }
    }
}

/*
 * Holds a server object's connection details, filled from the matching ServerObject element of the
 * platform configuration. The constructor copies the host, the ID, the usage flag, the callback
 * port and the protocol/port pairs; if no element matches, every field keeps its default. The
 * protocol and port actually used start empty and are left for callers to set.
 */
using System;
using System.Collections.Specialized;
using System.Xml;

namespace IXVOTEC.MSRP.SystemConfig
{
    /// <summary>
    /// .Net Remoting 服务对象的连接信息（来自配置文件的 ServerObject 项）
    /// </summary>
    [Serializable]
    public class ServerObjectInfo
    {
        private string m_ServerObjectID = "";
        private string m_ServerNameOrIP = "";
        private bool m_IsUsing = false;
        private int m_ClientPort = 0;
        private NameValueCollection m_ProtocolAndPortInfo = new NameValueCollection();
        /// <summary>
        /// Set by the caller once a protocol is chosen; the constructor never assigns it or
        /// UsingServerPort.
        /// </summary>
        private string m_UsingServerProtocol = "";
        private int m_UsingServerPort = 0;

        public ServerObjectInfo(string GroupCode, string MineCode, string ServerObjectName)
        {
            XmlElement e = MSRPBaseConfig.Instance.FindServerObject(GroupCode, MineCode, ServerObjectName);
            // No match leaves an empty object with IsUsing false and no protocols.
            if (e == null) return;
            m_ServerObjectID = e.GetAttribute("ServerObjectID");
            m_ServerNameOrIP = e.GetAttribute("Host");
            // Only the exact text "false" disables the object; a missing attribute counts as in
            // use.
            m_IsUsing = e.GetAttribute("IsUsing") != "false";
            m_ClientPort = e.GetAttribute("ClientPort") == "" ? 0 : Convert.ToInt32(e.GetAttribute("ClientPort"));
            //形如 "TCP:8085;HTTP:8086"
            foreach (string item in e.GetAttribute("Protocols").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = item.Split(':');
                // Protocol keys are upper-cased and the port is kept as text: the item "tcp: 8085"
                // gives key TCP with value "8085".
                m_ProtocolAndPortInfo.Add(pair[0].Trim().ToUpper(), pair[1].Trim());
            }
        }

        public string ServerObjectID { get { return m_ServerObjectID; } }
        public string ServerNameOrIP { get { return m_ServerNameOrIP; } }
        public bool IsUsing { get { return m_IsUsing; } }
        /// <summary>
        /// 客户端回调通道端口，0 表示由系统分配
        /// </summary>
        public int ClientPort { get { return m_ClientPort; } }
        /// <summary>
        /// 协议名（大写）与端口
        /// </summary>
        public NameValueCollection ProtocolAndPortInfo { get { return m_ProtocolAndPortInfo; } }
        public string UsingServerProtocol
        {
            get { return m_UsingServerProtocol; }
            set { m_UsingServerProtocol = value; }
        }
        public int UsingServerPort
        {
            get { return m_UsingServerPort; }
            set { m_UsingServerPort = value; }
        }
    }
}

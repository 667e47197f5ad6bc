// Stand-in for the MSRP prewarning (WFP) server: starts and stops the remoting server, and holds the server's
// own console user, a WFP client living in the server (it can chat with and report advances to the other clients).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.WFPCommon;

namespace WFPServerStandIn
{
    public class WFPServerHost : MarshalByRefObject
    {
        private WFPServerObject m_ServerObject;
        private TcpChannel m_Channel;
        private ConsoleClient m_ConsoleClient;
        private int m_Port;

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public int Port { get { return m_Port; } }

        /// <summary>
        /// 在设置文件中 WFPServerObject 的对象名、端口上发布服务器对象
        /// </summary>
        /// <param name="Port">0 表示取设置文件的端口</param>
        /// <param name="ConsoleUserLoginID">服务器控制台用户的登录名，空则没有控制台用户</param>
        public void Start(int Port, string ConsoleUserLoginID)
        {
            ServerObjectInfo info = new ServerObjectInfo(MSRPBaseConfig.Instance.GetSetting("GroupCode"),
                MSRPBaseConfig.Instance.GetSetting("MineCode"), DatabaseUtil.CWFPServerObjectName);
            if (info.ServerObjectID == "") throw new InvalidOperationException("设置文件中没有 " + DatabaseUtil.CWFPServerObjectName);
            m_Port = Port != 0 ? Port : Convert.ToInt32(info.ProtocolAndPortInfo["TCP"]);
            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
            IDictionary props = new Hashtable();
            props["name"] = "WFPServer_" + m_Port;
            props["port"] = m_Port;
            m_Channel = new TcpChannel(props, new BinaryClientFormatterSinkProvider(), serverProvider);
            ChannelServices.RegisterChannel(m_Channel, false);
            m_ServerObject = new WFPServerObject();
            RemotingServices.Marshal(m_ServerObject, info.ServerObjectID, typeof(IWFPServerObject));
            if (!string.IsNullOrEmpty(ConsoleUserLoginID))
            {
                info.UsingServerProtocol = "TCP";
                info.UsingServerPort = m_Port;
                m_ConsoleClient = new ConsoleClient(ConsoleUserLoginID, info);
                m_ConsoleClient.Subscribe(m_ServerObject);
            }
        }

        public void Stop()
        {
            m_ServerObject.NotifyServerClosed();
            RemotingServices.Disconnect(m_ServerObject);
            ChannelServices.UnregisterChannel(m_Channel);
        }

        /// <summary>
        /// 在线的客户端，形如 "登录名@客户机"
        /// </summary>
        public string[] OnlineClients()
        {
            List<string> clients = new List<string>();
            foreach (WFPListenerBase client in m_ServerObject.OnlineClientInfo)
                clients.Add(client.UserLoginID + "@" + client.ClientName);
            return clients.ToArray();
        }

        /// <summary>
        /// 控制台用户向某登录名的在线客户端发送聊天消息，返回收到的客户端数
        /// </summary>
        public int Say(string DestUserLoginID, string Message)
        {
            int count = 0;
            foreach (WFPListenerBase client in m_ServerObject.OnlineClientInfo)
            {
                if (client == m_ConsoleClient || string.Compare(client.UserLoginID, DestUserLoginID, true) != 0) continue;
                m_ConsoleClient.NotifyOtherClient(client, EnumNotifyType.MessageText, Message);
                count++;
            }
            return count;
        }

        /// <summary>
        /// 控制台用户报告工作面推进了一天
        /// </summary>
        public void Advance(string WorkFaceCode)
        {
            m_ConsoleClient.AdvanceWorkFace(WorkFaceCode, EnumWorkFaceAdvanceType.AdvanceWorkFaceOneDayComplete);
        }

        /// <summary>
        /// 控制台用户收到的通知
        /// </summary>
        public string[] Received()
        {
            return m_ConsoleClient.Received();
        }
    }

    /// <summary>
    /// 服务器的控制台用户：一个就在服务器里的预警客户端
    /// </summary>
    public class ConsoleClient : WFPListenerBase
    {
        private List<string> m_Received = new List<string>();

        public ConsoleClient(string UserLoginID, ServerObjectInfo ServerInfo)
        {
            m_UserLoginID = UserLoginID;
            m_ClientName = "WFPServer";
            m_ClientIP = "127.0.0.1";
            m_ServerConnInfo = ServerInfo;
            m_UserLoginTime = DateTime.Now;
        }

        internal void Subscribe(IWFPServerObject Server)
        {
            Server.OnWorkFacePrewarninged += ServerPrewarningEventHandler;
            Server.OnWorkFaceNotifyed += ServerNotifyEventHandler;
            Server.OnMapHasUpdated += ServerMapUpdateEventHandler;
            Server.OnWorkFaceStatusUpdate += ServerWorkFaceUpdateEventHandler;
        }

        internal string[] Received()
        {
            lock (m_Received) return m_Received.ToArray();
        }

        private void Show(string Text)
        {
            lock (m_Received) m_Received.Add(Text);
            Console.WriteLine("{0:HH:mm:ss} [{1}] {2}", DateTime.Now, m_UserLoginID, Text);
        }

        public override void ClientNotifyEventHandler(object sender, SimpleNotifyEventArgs args)
        {
            WFPListenerBase from = sender as WFPListenerBase;
            Show((from == null ? "" : from.UserLoginID + "@" + from.ClientName) + " " + args.NotifyType + ": " + args.NotifyMessage);
        }

        public override void ClientWorkFaceUpdateEventHandler(object sender, WorkFaceStatusUpdateArgs args)
        {
            WFPListenerBase from = sender as WFPListenerBase;
            Show((from == null ? "" : from.UserLoginID) + " 工作面 " + args.WorkFaceBaseInfo.WorkFaceCode + " " + args.WorkFaceStatusUpdateType);
        }

        public override void ClientPrewarningEventHandler(object sender, PrewarningEventArgs args)
        {
            Show("预警结果 " + args.SirenResultInfo.CurWorkFaceInfo.WorkFaceCode + " " + WFPDataType.GetSirenGradeDescript(args.SirenResultInfo.SynGrade));
        }

        public override void ClientMapUpdateEventHandler(object sender, MapUpdatedEventArgs args)
        {
            Show(args.UserLoginID + "@" + args.ClientName + " 更新了地图");
        }

        public override void ClientNotifyClientServerSensorUpdateFinishedEnventHandler(object sender, SensorUpdateEventArgs Args, bool bIsUpdate) { }
        public override void ClientNotifyOneSensorIsExsitedFinishedEventHandler(bool pIsExsited) { }
        public override void ClientFaceGasExplodeForecastEventHander(List<GasExplodeForecastResultInfo> lstGasExplodeForecastResultInfo) { }
    }
}

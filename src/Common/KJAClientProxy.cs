/*
 * Keeps one client's connection to the monitoring system's remote data-sampling server object and
 * turns the server's sensor broadcasts into events for the client UI. LoginKJAServer looks up the
 * server's connection record for the group and mine codes and picks a protocol and port. It then
 * registers a client channel and builds the object URL. The private overload creates the remote
 * proxy and chains the server's release event through a KJAWaperClass wrapper into
 * SensorValueArriveEventHandler, which raises OnKJASensorValueArrive. ReloginKJAServer and
 * LogoutKJAServer undo that subscription chain when m_IsLogin is set. Every outcome of the three
 * public methods is reported through OnClientLogin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Serialization.Formatters;
using System.Data.SqlClient;

using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.KJACommon;
using IXVOTEC.MSRP.ServerCommon;
using IXVOTEC.MSRP.WFPCommon;

using AxXtremePropertyGrid;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 监测系统数据采样服务器的客户端代理对象
    /// 保存当前登录到监测系统数据服务器的接口以接收传感器实时数据
    /// </summary>
    [Serializable()]
    public class KJAClientProxy
    {
        private string m_GroupCode = string.Empty;
        private string m_MineCode = string.Empty;
        private string m_UserLoginID = string.Empty;
        private short m_SubSystemID = 0;//监测系统预警子系统编码
        private string m_ClientName = string.Empty;             //客户端名称
        private string m_ClientIP = string.Empty;                //客户端IP
        private int m_ClientChannelPort = 0;                    //客户端通道监听端口
        private string m_ClientChannelName = string.Empty;      //客户端通道监听名称
        private DateTime m_UserLoginTime;                       //登录系统的时间 

        private ServerObjectInfo m_KJAServerInfo = null;              //监测系统远程对象服务器信息
        private string m_KJAServerObjUrl = string.Empty;         //监测系统远程对象服务器URL信息
        private IKJADataPublisher m_KJAServerObject = null;           //监测系统远程对象服务器引用
        /// <summary>
        /// A new wrapper is created on every call of the private LoginKJAServer overload, replacing
        /// the previous one; it sits between the server's broadcast event and
        /// SensorValueArriveEventHandler.
        /// </summary>
        private KJAWaperClass m_KJAWraper = null;                     //传感器数据的发布类
        /// <summary>
        /// Set only after the remote proxy has been obtained and both event links are in place;
        /// LoginKJAServer refuses to run while it is true, and Relogin/Logout unsubscribe only when
        /// it is true.
        /// </summary>
        private bool m_IsLogin = false;                         //当前是否已经登录监测系统数据服务器

        //用户登录服务器事件
        public event ClientLoginEventHandler OnClientLogin;

        //绑定传感器数据到达触发的事件,客户端处理
        public event KJASensorArriveDelegate OnKJASensorValueArrive;

        /// <summary>
        /// 构造函数
        /// </summary>
        public KJAClientProxy(string GroupCode, string MineCode, string UserLoginID, short SubSystemID)
        {
            // The constructor only stores the identity values; no connection is made until
            // LoginKJAServer is called.
            this.m_GroupCode = GroupCode;
            this.m_MineCode = MineCode;
            this.m_UserLoginID = UserLoginID;
            this.m_SubSystemID = SubSystemID;
        }

        /// <summary>
        /// 连接到煤矿KJA服务器数据对象
        /// </summary>
        public void LoginKJAServer()
        {
            // Errors raised inside this try, including the attempt to log in twice, are caught
            // below and reported through OnClientLogin rather than thrown to the caller.
            try
            {
                //如果已经登录,就退出
                if (m_IsLogin) throw new Exception("已经连接到服务器,不能再次登录");

                //取得当前客户端的信息
                WFPClientSupport.GetClientMachineInfo(out m_ClientName, out m_ClientIP);

                //取得远程管理对象的信息
                m_KJAServerInfo = WFPClientSupport.GetRemotingServerInfo(m_GroupCode, m_MineCode, DatabaseUtil.CKJAServerObjectName);
                if (!m_KJAServerInfo.IsUsing)
                    throw new Exception("编码为" + m_MineCode + "的监测系统数据采样服务器对象已经停用,请与管理员联系");

                if (m_KJAServerInfo != null)
                {
                    // TCP is preferred whenever the server record lists a non-empty TCP port, e.g.
                    // entries HTTP=8080 and TCP=9000 give TCP on port 9000.
                    string tcpPort = m_KJAServerInfo.ProtocolAndPortInfo["TCP"];
                    if (!string.IsNullOrEmpty(tcpPort))
                    {
                        m_KJAServerInfo.UsingServerProtocol = "TCP";
                        m_KJAServerInfo.UsingServerPort = Convert.ToInt32(tcpPort);
                    }
                    else
                    {
                        // Without a TCP port the first listed protocol and its port are used, e.g.
                        // a record holding only HTTP=8080 gives HTTP on port 8080.
                        m_KJAServerInfo.UsingServerProtocol = m_KJAServerInfo.ProtocolAndPortInfo.Keys[0];
                        m_KJAServerInfo.UsingServerPort = Convert.ToInt32(m_KJAServerInfo.ProtocolAndPortInfo[0]);
                    }

                    int clientPort = 0;
                    string clientChannelName = "";
                    // The client channel is registered before the proxy is created so that the
                    // server has a channel to call the wrapper's handler back through; if
                    // registration returns false the previous channel port and name are kept.
                    if (ServerCommonUtil.RegisterClientChannel(m_ClientName, m_SubSystemID, m_KJAServerInfo.UsingServerProtocol,
                        m_KJAServerInfo.ClientPort, out clientPort, out clientChannelName))
                    {
                        m_ClientChannelPort = clientPort;
                        m_ClientChannelName = clientChannelName;
                    }

                    m_KJAServerObjUrl = m_KJAServerInfo.UsingServerProtocol + "://" + m_KJAServerInfo.ServerNameOrIP + ":"
                        + m_KJAServerInfo.UsingServerPort.ToString() + "/" + m_KJAServerInfo.ServerObjectID;
                    string ErrorMessage = "";
                    // A null result means the proxy or its event subscription failed, and
                    // ErrorMessage then carries that exception's text.
                    m_KJAServerObject = LoginKJAServer(m_KJAServerObjUrl, out ErrorMessage);
                    if (m_KJAServerObject != null)
                    {
                        m_IsLogin = true;
                        ClientLoginEventArgs cliLoginEventArgs = new ClientLoginEventArgs(true, m_KJAServerInfo, "登录服务器成功");
                        if (OnClientLogin != null) OnClientLogin(this, cliLoginEventArgs);
                    }
                    else throw new Exception(ErrorMessage);
                    // The login time is stamped after OnClientLogin has been raised, so handlers
                    // of that event still see the previous m_UserLoginTime.
                    m_IsLogin = true;
                    m_UserLoginTime = System.DateTime.Now;
                }
                else throw new Exception("取得远程服务器连接信息失败");
            }
            catch (Exception ex)
            {
                // The failure message is prefixed to the exception text and sent through the same
                // event as the success case.
                ClientLoginEventArgs cliLoginEventArgs = new ClientLoginEventArgs(true, m_KJAServerInfo, "登录服务器失败:" + ex.Message);
                if (OnClientLogin != null) OnClientLogin(this, cliLoginEventArgs);
            }
        }

        /// <summary>
        /// 重新连接到煤矿KJA服务器数据对象
        /// </summary>
        public bool ReloginKJAServer(string GrouCode, string MineCode, string UserLoginID)
        {
            // Unlike LoginKJAServer this can run while logged in, and it reports the outcome both
            // through OnClientLogin and as its return value.
            try
            {
                //如果已经登录,先取消事件订阅
                if (m_IsLogin)
                {
                    // Removing a freshly created delegate works because delegate equality compares
                    // target and method, so this detaches the handler added at login.
                    m_KJAServerObject.On_KJARealDataReleasetEvent -= new BroadCastEventHandler(m_KJAWraper.FunReleaseKJAData);
                    m_KJAWraper.On_KJASensorValueDataReceived -= new BroadCastEventHandler(this.SensorValueArriveEventHandler);
                }
                // The new codes are stored before the lookup, so they stay in place even when the
                // reconnection below fails.
                this.m_GroupCode = GrouCode;
                this.m_MineCode = MineCode;
                this.m_UserLoginID = UserLoginID;

                //取得远程管理对象的信息
                m_KJAServerInfo = WFPClientSupport.GetRemotingServerInfo(m_GroupCode, m_MineCode, DatabaseUtil.CKJAServerObjectName);
                if (!m_KJAServerInfo.IsUsing)
                    throw new Exception("编码为" + m_MineCode + "的煤矿监测系统数据采样服务器对象已经停用,请与管理员联系");

                if (m_KJAServerInfo != null)
                {
                    string tcpPort = m_KJAServerInfo.ProtocolAndPortInfo["TCP"];
                    if (!string.IsNullOrEmpty(tcpPort))
                    {
                        m_KJAServerInfo.UsingServerProtocol = "TCP";
                        m_KJAServerInfo.UsingServerPort = Convert.ToInt32(tcpPort);
                    }
                    else
                    {
                        m_KJAServerInfo.UsingServerProtocol = m_KJAServerInfo.ProtocolAndPortInfo.Keys[0];
                        m_KJAServerInfo.UsingServerPort = Convert.ToInt32(m_KJAServerInfo.ProtocolAndPortInfo[0]);
                    }
                }
                else throw new Exception("取得远程服务器连接信息失败");

                int clientPort = 0;
                string clientChannelName = "";
                // Channel registration follows the same rule as in LoginKJAServer: on a false
                // result the old port and name remain.
                if (ServerCommonUtil.RegisterClientChannel(m_ClientName, m_SubSystemID, m_KJAServerInfo.UsingServerProtocol,
                    m_KJAServerInfo.ClientPort, out clientPort, out clientChannelName))
                {
                    m_ClientChannelPort = clientPort;
                    m_ClientChannelName = clientChannelName;
                }

                m_KJAServerObjUrl = m_KJAServerInfo.UsingServerProtocol + "://" + m_KJAServerInfo.ServerNameOrIP + ":"
                       + m_KJAServerInfo.UsingServerPort.ToString() + "/" + m_KJAServerInfo.ServerObjectID;
                string ErrorMessage = "";
                m_KJAServerObject = LoginKJAServer(m_KJAServerObjUrl, out ErrorMessage);
                if (m_KJAServerObject != null)
                {
                    m_IsLogin = true;
                    ClientLoginEventArgs cliLoginEventArgs = new ClientLoginEventArgs(true, m_KJAServerInfo, "登录服务器成功");
                    if (OnClientLogin != null) OnClientLogin(this, cliLoginEventArgs);
                }
                else throw new Exception(ErrorMessage);
                m_IsLogin = true;
                m_UserLoginTime = DateTime.Now;
                return true;
            }
            catch (Exception ex)
            {
                // On failure only the wrapper-to-proxy link is removed here, the server reference
                // is dropped, and the proxy is marked as logged out.
                if (m_KJAServerObject != null)
                {
                    m_KJAWraper.On_KJASensorValueDataReceived -= new BroadCastEventHandler(this.SensorValueArriveEventHandler);
                    m_KJAServerObject = null;
                }
                m_IsLogin = false;
                ClientLoginEventArgs cliLoginEventArgs = new ClientLoginEventArgs(true, m_KJAServerInfo, "登录服务器失败:" + ex.Message);
                if (OnClientLogin != null) OnClientLogin(this, cliLoginEventArgs);
                return false;
            }
        }

        /// <summary>
        /// 从监测系统数据服务器退出
        /// </summary>
        public void LogoutKJAServer()
        {
            try
            {
                string strMessage = "";
                // Nothing is unsubscribed unless a login is recorded, so calling this twice
                // produces the "not connected" message the second time.
                if (m_IsLogin)
                {
                    m_KJAServerObject.On_KJARealDataReleasetEvent -= new BroadCastEventHandler(m_KJAWraper.FunReleaseKJAData);
                    m_KJAWraper.On_KJASensorValueDataReceived -= new BroadCastEventHandler(this.SensorValueArriveEventHandler);
                    m_KJAServerObject = null;
                    m_IsLogin = false;
                    strMessage = "退出服务器成功";
                }
                else strMessage = "退出服务器失败,还没有连接到服务器";
                // Logout events carry false as the first argument, while login events carry true.
                ClientLoginEventArgs cliLoginEventArgs = new ClientLoginEventArgs(false, m_KJAServerInfo, strMessage);
                if (OnClientLogin != null) OnClientLogin(this, cliLoginEventArgs);
            }
            catch (Exception ex)
            {
                ClientLoginEventArgs cliLoginEventArgs = new ClientLoginEventArgs(false, m_KJAServerInfo, "退出服务器失败" + ex.Message);
                if (OnClientLogin != null) OnClientLogin(this, cliLoginEventArgs);
            }
        }

        /// <summary>
        /// 用户当前登录的矿务局或集团编码
        /// </summary>
        public string GroupCode
        {
            get { return m_GroupCode; }
        }

        /// <summary>
        /// 用户当前登录的矿井编码
        /// </summary>
        public string MineCode
        {
            get { return m_MineCode; }
        }

        /// <summary>
        /// 用户当前登录标识
        /// </summary>
        public string UserLoginID
        {
            get { return m_UserLoginID; }
        }

        /// <summary>
        /// 当前子系统ID
        /// </summary>
        public short SubSystemID
        {
            get { return m_SubSystemID; }
        }

        /// <summary>
        /// 远程管理对象的服务器信息
        /// </summary>
        public ServerObjectInfo KJAServerInfo
        {
            get { return m_KJAServerInfo; }
        }


        /// <summary>
        /// 用户登录通讯服务对象的URL
        /// </summary>
        public string KJAServerUrl
        {
            // Empty until the first login attempt reaches the URL-building step; afterwards it
            // holds the last URL tried.
            get { return m_KJAServerObjUrl; }
        }


        /// <summary>
        /// 是否已经登录到通讯服务对象
        /// </summary>
        public bool IsLogin
        {
            get { return m_IsLogin; }
        }

        /// <summary>
        /// 登录到服务器
        /// </summary>
        /// <returns>IKJADataPublisher</returns>
        private IKJADataPublisher LoginKJAServer(string strServerObjUrl, out string ErrorMessage)
        {
            try
            {
                // Activator.GetObject only builds a proxy, so an unreachable server normally shows
                // up at the event subscription below, which is the first remote call, and ends in
                // the catch.
                IKJADataPublisher sePublisher = (IKJADataPublisher)Activator.GetObject(typeof(IKJADataPublisher), strServerObjUrl);
                m_KJAWraper = new KJAWaperClass();
                // Server broadcasts go to the wrapper first; the wrapper's own event then reaches
                // SensorValueArriveEventHandler on this proxy.
                sePublisher.On_KJARealDataReleasetEvent += new BroadCastEventHandler(m_KJAWraper.FunReleaseKJAData);
                m_KJAWraper.On_KJASensorValueDataReceived += new BroadCastEventHandler(this.SensorValueArriveEventHandler);

                ErrorMessage = "";
                return sePublisher;
            }
            catch (Exception exc)
            {
                // The failure is returned as text rather than thrown, and the caller turns a null
                // proxy into an exception with this message.
                ErrorMessage = exc.Message;
                return null;
            }
        }

        private void SensorValueArriveEventHandler(Hashtable RemotingTable)
        {
            try
            {
                // With no subscriber the Hashtable is not converted at all.
                if (OnKJASensorValueArrive == null) return;
                // The broadcast Hashtable is copied into a list sorted by sensor key; a key that
                // is not a string or a value that is not KJSensorValueInfo makes the cast throw,
                // and the catch below then drops the whole batch without raising the event.
                SortedList<string, KJSensorValueInfo> si = new SortedList<string, KJSensorValueInfo>();
                IDictionaryEnumerator enumerator = RemotingTable.GetEnumerator();
                while (enumerator.MoveNext())
                    si.Add((string)enumerator.Key, (KJSensorValueInfo)enumerator.Value);
                // Subscribers receive this proxy as sender and a fresh sorted copy for each
                // broadcast.
                OnKJASensorValueArrive(this, si);
            }
            catch (Exception ex)
            {

            }
        }    
    }
}

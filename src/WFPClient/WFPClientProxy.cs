/*
 * Connects a client to the remoting work-face prewarning server object and relays its callbacks to
 * local subscribers. Login picks a protocol and port from the server's connection info and
 * registers a client channel. It then builds the object URL, gets a remote proxy and subscribes
 * the inherited Server* handlers to its events. Login, relogin and logout report their outcome
 * through OnClientLogin rather than by throwing. The Client* overrides re-raise incoming callbacks
 * as this proxy's own events. m_WFPServerObject and m_IsLogin are the shared connection state that
 * every path sets or clears together.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ServerCommon;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.WFPClient
{
    public class WFPClientProxy : WFPListenerBase
    {
        #region 事件定义
        
        /// <summary>
        /// Each of these events is raised only from the matching Client* override below; a null
        /// event means no subscriber and is checked before every raise.
        /// </summary>
        public event WorkFacePrewarningDelegate OnWorkFacePrewarninged = null;
        public event SimpleNotifyEventHandler OnSimpleNotifyArrive = null;
        public event ClientLoginEventHandler OnClientLogin = null;
        public event MapHasUpdatedDelegate2 OnSdeMapLayerUpdated = null;
        public event ProxyNoticeClientSensorUpdateFinishedDelegate OnSensorUpdateFinished = null;
        public event ClientProxyNotifyClienCheckOneSensorIsExsitedFinishedDelegete OnClientProxyNotifyClienCheckOneSensorIsExsitedFinished = null;
        public event WorkFaceStatusUpdateDelegate OnWorkFaceStatusUpdate = null;
        public event FaceGasExplodeForecastDelegate OnFaceGasExplodeForecast = null;
        #endregion
        #region 属性变量
        private string m_WFPServerObjUrl = "";
        /// <summary>
        /// 注册的矿工作面预警服务对象URL
        /// </summary>
        public string WFPServerObjUrl
        {
            get { return m_WFPServerObjUrl; }
        }
        /// <summary>
        /// 矿工作面预警服务对象访问连接信息 
        /// </summary>
        public ServerObjectInfo WFPServerConnInfo
        {
            get { return m_ServerConnInfo; }
        }

        /// <summary>
        /// Remote proxy to the server object; null whenever the client is not connected, and
        /// callers test it before use.
        /// </summary>
        private IWFPServerObject m_WFPServerObject = null;
        private bool m_IsLogin = false;
        /// <summary>
        /// 用户是否登录到煤矿工作面预警服务器
        /// </summary>
        public bool IsLoginWFPServer
        {
            get { return m_IsLogin; }
        }

        /// <summary>
        /// Returns null both when not connected and when the remote call fails for any reason, so
        /// callers must treat null as "unknown" rather than "nobody online".
        /// </summary>
        public List<WFPListenerBase> OnlineClientInfo
        {
            get
            {
                try
                {
                    if (m_WFPServerObject != null)
                        return m_WFPServerObject.OnlineClientInfo;
                    return null;
                }
                catch 
                {
                    return null;
                }
            }
        }
        #endregion

        #region 接口实现
        /// <summary>
        /// Only stores the identity used to look up the server; no network work happens until
        /// LoginWFPServer is called.
        /// </summary>
        public WFPClientProxy (string GroupCode , string MineCode , string UserLoginID , short SubSystemID )
        {
            m_GroupCode = GroupCode;
            m_MineCode = MineCode;
            m_UserLoginID = UserLoginID;
            m_SubSystemID = SubSystemID;
        }
        /// <summary>
        /// Runs the full connect sequence in order: machine info, server lookup, protocol choice,
        /// client channel registration, URL, remote object and subscriptions, then notifies other
        /// clients. It never throws; success or failure reaches callers only through OnClientLogin.
        /// </summary>
        public void LoginWFPServer()
        {
            string strErrMsgInfo = "";
            int clientChannelPort = 0;
            string clientChannelName = "";

            try
            {
                // A second login while connected is turned into a failure message by the catch
                // below; the existing connection is left untouched because m_IsLogin is true.
                if (m_IsLogin) throw new Exception("已经连接到服务器,不能再次登录");
                // ClientName must be filled before RegisterClientChannel, which uses it.
                WFPClientSupport.GetClientMachineInfo(out m_ClientName, out m_ClientIP);

                m_ServerConnInfo = WFPClientSupport.GetRemotingServerInfo(m_GroupCode, m_MineCode, DatabaseUtil.CWFPServerObjectName);
                if (!m_ServerConnInfo.IsUsing) throw new Exception("编码为" + m_MineCode + "的矿工作面预警服务器对象已经停用,请与管理员联系");
                //获取连接url
                if (m_ServerConnInfo != null)
                {
                    // TCP is preferred when the server lists it: an entry TCP -> "8085" gives
                    // protocol "TCP" and port 8085. Otherwise the first listed protocol and its
                    // port are used. A non-numeric port makes Convert.ToInt32 throw, which ends in
                    // the failure event.
                    string strProtocol = m_ServerConnInfo.ProtocolAndPortInfo["TCP"];
                    if (!string.IsNullOrEmpty(strProtocol))
                    {
                        m_ServerConnInfo.UsingServerProtocol = "TCP";
                        m_ServerConnInfo.UsingServerPort = Convert.ToInt32(strProtocol);
                    }
                    else
                    {
                        m_ServerConnInfo.UsingServerProtocol = m_ServerConnInfo.ProtocolAndPortInfo.Keys[0];
                        m_ServerConnInfo.UsingServerPort = Convert.ToInt32(m_ServerConnInfo.ProtocolAndPortInfo[0]);
                    }
                }
                else throw new Exception("取得远程服务器连接信息失败");
                //注册通道
                if (ServerCommonUtil.RegisterClientChannel(
                        this.ClientName,
                        m_SubSystemID,
                        this.m_ServerConnInfo.UsingServerProtocol,
                        this.m_ServerConnInfo.ClientPort,
                        out clientChannelPort,
                        out clientChannelName))
                {
                    // The channel port and name are updated only when registration reports
                    // success; otherwise the previous values stay and login still continues.
                    this.m_ClientChannelPort = clientChannelPort;
                    this.m_ClientChannelName = clientChannelName;
                }
                m_WFPServerObjUrl = m_ServerConnInfo.UsingServerProtocol.ToLower() + "://" + m_ServerConnInfo.ServerNameOrIP + ":" + m_ServerConnInfo.UsingServerPort.ToString() + "/" + m_ServerConnInfo.ServerObjectID;
                // The private overload returns null and sets strErrMsgInfo instead of throwing, so
                // the null check below turns that message into an exception.
                m_WFPServerObject = LoginWFPServer(m_WFPServerObjUrl, out strErrMsgInfo);
                m_UserLoginTime = DateTime.Now;
                // When the remote object is null, OnlineClientInfo returns null and no
                // notifications are sent.
                NotifyOtherLogined();
                if (m_WFPServerObject != null)
                {
                    m_IsLogin = true;
                    ClientLoginEventArgs evnt = new ClientLoginEventArgs(true, m_ServerConnInfo, "登录服务器成功");
                    if (OnClientLogin != null) OnClientLogin(this, evnt);
                }
                else throw new Exception(strErrMsgInfo);
                m_IsLogin = true;
            }
            catch (Exception ex)
            {
                // Once m_IsLogin is set, the catch leaves the connection in place. This holds even
                // when a later step, such as an OnClientLogin subscriber, throws.
                if (m_WFPServerObject != null && !m_IsLogin)
                {
                    m_WFPServerObject.OnWorkFacePrewarninged -= ServerPrewarningEventHandler;
                    m_WFPServerObject.OnWorkFaceNotifyed -= ServerNotifyEventHandler;
                    m_WFPServerObject.OnMapHasUpdated -= ServerMapUpdateEventHandler;
                    m_WFPServerObject.OnSensorHasUpdated -= ServerSenserUpdateEventHandler;
                    m_WFPServerObject.OnFaceGasExplodeForecast -= ServerFaceGasExplodeForecastEventHander;
                    m_WFPServerObject = null;
                    m_IsLogin = false;
                }

                // Failures are reported through the same event as success; only the message prefix
                // distinguishes them.
                ClientLoginEventArgs evnt = new ClientLoginEventArgs(true, m_ServerConnInfo, "登录服务器失败:" + ex.Message);
                if (OnClientLogin != null) OnClientLogin(this, evnt);
            }
        }

        /// <summary>
        /// Switches the connection to a possibly different group, mine and user. It detaches from
        /// the current server object, then repeats the Login connect steps. Unlike LoginWFPServer,
        /// it reuses the existing ClientName without re-reading machine info and does not notify
        /// other clients. It also returns the outcome as a bool besides raising OnClientLogin.
        /// </summary>
        public bool ReloginWFPServer(string GrouCode, string MineCode, string UserLoginID)
        {
            string strErrMsgInfo = "";
            int clientChannelPort = 0;
            string clientChannelName = "";

            try
            {
                // Detaching first stops the old server's callbacks from reaching this proxy once
                // m_WFPServerObject is replaced.
                if (m_IsLogin)
                {
                    m_WFPServerObject.OnWorkFacePrewarninged -= ServerPrewarningEventHandler;
                    m_WFPServerObject.OnWorkFaceNotifyed -= ServerNotifyEventHandler;
                    m_WFPServerObject.OnMapHasUpdated -= ServerMapUpdateEventHandler;
                    m_WFPServerObject.OnSensorHasUpdated -= ServerSenserUpdateEventHandler;
                    m_WFPServerObject.OnWorkFaceStatusUpdate -= ServerWorkFaceUpdateEventHandler;
                    m_WFPServerObject.OnFaceGasExplodeForecast -= ServerFaceGasExplodeForecastEventHander;
                }


                // The new codes are stored before connecting, so they remain in effect even if the
                // relogin fails.
                m_GroupCode = GrouCode;
                m_MineCode = MineCode;
                m_UserLoginID = UserLoginID;
                
                m_ServerConnInfo = WFPClientSupport.GetRemotingServerInfo(m_GroupCode, m_MineCode, DatabaseUtil.CWFPServerObjectName);
                if (!m_ServerConnInfo.IsUsing) throw new Exception("编码为" + m_MineCode + "的煤矿工作面预警服务器对象已经停用,请与管理员联系");
                //获取连接url
                if (m_ServerConnInfo != null)
                {
                    string strProtocol = m_ServerConnInfo.ProtocolAndPortInfo["TCP"];
                    if (!string.IsNullOrEmpty(strProtocol))
                    {
                        m_ServerConnInfo.UsingServerProtocol = "TCP";
                        m_ServerConnInfo.UsingServerPort = Convert.ToInt32(strProtocol);
                    }
                    else
                    {
                        m_ServerConnInfo.UsingServerProtocol = m_ServerConnInfo.ProtocolAndPortInfo.Keys[0];
                        m_ServerConnInfo.UsingServerPort = Convert.ToInt32(m_ServerConnInfo.ProtocolAndPortInfo[0]);
                    }
                }
                else throw new Exception("取得远程服务器连接信息失败");
                //注册通道
                if (ServerCommonUtil.RegisterClientChannel(
                    this.ClientName,
                    m_SubSystemID, 
                    this.m_ServerConnInfo.UsingServerProtocol,
                    this.m_ServerConnInfo.ClientPort,
                    out clientChannelPort,
                    out clientChannelName))
                {
                    this.m_ClientChannelPort = clientChannelPort;
                    this.m_ClientChannelName = clientChannelName;
                }
                m_WFPServerObjUrl = m_ServerConnInfo.UsingServerProtocol + "://" + m_ServerConnInfo.ServerNameOrIP + ":" + m_ServerConnInfo.UsingServerPort.ToString() + "/" + m_ServerConnInfo.ServerObjectID;
                m_WFPServerObject = LoginWFPServer(m_WFPServerObjUrl, out strErrMsgInfo);
                if (m_WFPServerObject != null)
                {
                    m_IsLogin = true;
                    ClientLoginEventArgs evnt = new ClientLoginEventArgs(true, m_ServerConnInfo, "登录服务器成功");
                    if (OnClientLogin != null) OnClientLogin(this, evnt);
                }
                else throw new Exception(strErrMsgInfo);
                m_IsLogin = true;
                // The login time is stamped only after a successful connect.
                m_UserLoginTime = DateTime.Now;
                return true;
            }
            catch (Exception ex)
            {
                // Whatever object is current at the time of failure is detached and dropped. This
                // may still be the previous connection if the failure came before the new object
                // was obtained. Either way the proxy ends logged out.
                if (m_WFPServerObject != null)
                {
                    m_WFPServerObject.OnWorkFacePrewarninged -= ServerPrewarningEventHandler;
                    m_WFPServerObject.OnWorkFaceNotifyed -= ServerNotifyEventHandler;
                    m_WFPServerObject.OnMapHasUpdated -= ServerMapUpdateEventHandler;
                    m_WFPServerObject.OnSensorHasUpdated -= ServerSenserUpdateEventHandler;
                    m_WFPServerObject.OnWorkFaceStatusUpdate -= ServerWorkFaceUpdateEventHandler;
                    m_WFPServerObject.OnFaceGasExplodeForecast -= ServerFaceGasExplodeForecastEventHander;
                    m_WFPServerObject = null;
                }
                m_IsLogin = false;
                
                ClientLoginEventArgs evnt = new ClientLoginEventArgs(true, m_ServerConnInfo, "登录服务器失败:" + ex.Message);
                if (OnClientLogin != null) OnClientLogin(this, evnt);
                return false;
            }
        }
        /// <summary>
        /// Notifies other clients first, while the server object is still reachable. It then
        /// detaches all server subscriptions, clears local OnSimpleNotifyArrive subscribers and
        /// disconnects this object from remoting. Calling it when not logged in only produces a
        /// message.
        /// </summary>
        public void LogoutWFPServer()
        {
            string strMsg = "";
            try
            {
                
                strMsg = "";
                if (m_IsLogin)
                {
                    NofityOtherWillLogout();

                    m_WFPServerObject.OnWorkFacePrewarninged -= ServerPrewarningEventHandler;
                    m_WFPServerObject.OnWorkFaceNotifyed -= ServerNotifyEventHandler;
                    m_WFPServerObject.OnMapHasUpdated -= ServerMapUpdateEventHandler;
                    m_WFPServerObject.OnSensorHasUpdated -= ServerSenserUpdateEventHandler;
                    m_WFPServerObject.OnWorkFaceStatusUpdate -= ServerWorkFaceUpdateEventHandler;
                    m_WFPServerObject.OnFaceGasExplodeForecast -= ServerFaceGasExplodeForecastEventHander;
                    if (OnSimpleNotifyArrive != null)
                    {
                        // GetInvocationList returns a copy, so removing each delegate inside the
                        // loop is allowed and leaves the event null.
                        foreach (SimpleNotifyEventHandler ev in OnSimpleNotifyArrive.GetInvocationList())
                        {
                            OnSimpleNotifyArrive -= ev;
                        }
                    }
                    // Stops remoting from serving this object, so the server can no longer call
                    // back into it.
                    RemotingServices.Disconnect(this);
                    m_WFPServerObject = null;
                    m_IsLogin = false;
                    strMsg = "退出服务器成功";
                }
                else
                {
                    strMsg = "退出服务器失败,还没有连接到服务器";
                }

                // Both branches report with the flag true; only an exception yields false.
                ClientLoginEventArgs evnt = new ClientLoginEventArgs(true, m_ServerConnInfo, strMsg);
                if (OnClientLogin != null) OnClientLogin(this, evnt);
            }
            catch (Exception ex)
            {
                ClientLoginEventArgs evnt = new ClientLoginEventArgs(false, m_ServerConnInfo, "退出服务器失败" + ex.Message);
                if (OnClientLogin != null) OnClientLogin(this, evnt);
            }
        }

        /// <summary>
        /// Re-raises with this proxy as sender in place of the original one. There is no try/catch
        /// here, so a subscriber's exception propagates to the caller.
        /// </summary>
        public override void ClientPrewarningEventHandler(object sender, PrewarningEventArgs args)
        {
            if (OnWorkFacePrewarninged != null)
                {
                    OnWorkFacePrewarninged(this, args);
                }
        }

        /// <summary>
        /// Passes the original sender through; exceptions from subscribers are swallowed.
        /// </summary>
        public override void ClientNotifyClientServerSensorUpdateFinishedEnventHandler(object sensder , SensorUpdateEventArgs Args , bool bIsUpdate )
        {
            try
            {
                if (OnSensorUpdateFinished != null)
                    OnSensorUpdateFinished(sensder, Args, bIsUpdate);
            }
            catch (Exception)
            {
            }
        }
        public override void ClientNotifyOneSensorIsExsitedFinishedEventHandler(bool pIsExsited)
        {
            try
            {
                if (OnClientProxyNotifyClienCheckOneSensorIsExsitedFinished != null)
                {
                    OnClientProxyNotifyClienCheckOneSensorIsExsitedFinished(pIsExsited);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Chooses which client to present as sender. A notification from a different client is
        /// forwarded with that client. One carrying this client's own name and user, or a sender
        /// that is not a WFPListenerBase, is forwarded with this proxy. Any exception, including
        /// from subscribers, is swallowed.
        /// </summary>
        public override void ClientNotifyEventHandler(object sender, SimpleNotifyEventArgs args)
        {
            try
            {
                WFPListenerBase RecievedClient = null;
                
                if (sender is WFPListenerBase)
                {
                    WFPListenerBase Client = sender as WFPListenerBase;
                    // Both ClientName and UserLoginID must match for the sender to count as this
                    // client; the same user on another machine counts as another client.
                    if (Client.ClientName != ClientName || Client.UserLoginID != UserLoginID)
                        RecievedClient = Client;
                    else
                    {
                        if (args.NotifyType == EnumNotifyType.Logout)
                        {
                            // A Logout aimed at this client's own identity tears the connection
                            // down locally. It disconnects and clears the state, but raises no
                            // OnClientLogin event. The notification is still forwarded afterwards.
                            RemotingServices.Disconnect(this);
                            m_WFPServerObject = null;
                            m_IsLogin = false;
                        }
                        RecievedClient = this;
                    }
                }
                else
                {
                    RecievedClient = this;
                }

                if (OnSimpleNotifyArrive != null)
                    OnSimpleNotifyArrive(RecievedClient, args);
        }
            catch
        {
            
        }
        }
        /// <summary>
        /// Forwards only the user, client name and subsystem ID from args; the sender is dropped.
        /// </summary>
        public override void ClientMapUpdateEventHandler(object sender, MapUpdatedEventArgs args)
        {
            try
            {
                if(OnSdeMapLayerUpdated!=null)
                    OnSdeMapLayerUpdated(args.UserLoginID , args.ClientName , args.SubSystemID );
            }
            catch(Exception)
            { 
            }
        }

        /// <summary>
        /// The original sender is passed through unchanged.
        /// </summary>
        public override void ClientWorkFaceUpdateEventHandler(object sender, WorkFaceStatusUpdateArgs CurWorkFaceStateUpdateArgs)
        {
            try
            {
                if (OnWorkFaceStatusUpdate != null)
                {
                    OnWorkFaceStatusUpdate(sender, CurWorkFaceStateUpdateArgs);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The result list is handed to subscribers as received, without filtering.
        /// </summary>
        public override void ClientFaceGasExplodeForecastEventHander(List<GasExplodeForecastResultInfo> lstGasExplodeForecastResultInfo)
        {
            try
            {
                if (OnFaceGasExplodeForecast != null)
                {
                    OnFaceGasExplodeForecast(lstGasExplodeForecastResultInfo);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 方法实现
        /// <summary>
        /// Activator.GetObject only creates a local proxy without contacting the server. The first
        /// real remote calls are the += subscriptions, so an unreachable server usually fails
        /// there. That failure is caught and returned as null with the message. Subscribing needs
        /// the client channel registered beforehand so the server can call back.
        /// </summary>
        private IWFPServerObject LoginWFPServer(string strServerObjUrl, out string ErrorMessage)
        {
            try
            {
                IWFPServerObject wfpServerObject = (IWFPServerObject)Activator.GetObject(typeof(IWFPServerObject), strServerObjUrl);
                wfpServerObject.OnWorkFacePrewarninged += ServerPrewarningEventHandler;
                wfpServerObject.OnWorkFaceNotifyed += ServerNotifyEventHandler;
                wfpServerObject.OnMapHasUpdated += ServerMapUpdateEventHandler;
                wfpServerObject.OnSensorHasUpdated += ServerSenserUpdateEventHandler;
                wfpServerObject.OnWorkFaceStatusUpdate += ServerWorkFaceUpdateEventHandler;
                wfpServerObject.OnFaceGasExplodeForecast += ServerFaceGasExplodeForecastEventHander;
                ErrorMessage = "";
                return wfpServerObject;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return null;
            }

        }


        /// <summary>
        /// Sends a Login notice to each client in OnlineClientInfo. The per-client catch lets one
        /// failing client not stop the rest, and a null list means nothing is sent.
        /// </summary>
        private void NotifyOtherLogined()
        {
            try
            {
                List<WFPListenerBase> Infos = OnlineClientInfo;
                if (Infos == null) return;
                foreach (WFPListenerBase Info in Infos)
                {
                    try
                    {
                        NotifyOtherClient(Info, EnumNotifyType.Login, "");
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Public, and also called from LogoutWFPServer before the server subscriptions are
        /// removed, while OnlineClientInfo can still reach the server.
        /// </summary>
        public void NofityOtherWillLogout()
        {
            try
            {
                List<WFPListenerBase> Infos = OnlineClientInfo;
                if (Infos == null) return;
                foreach (WFPListenerBase Info in Infos)
                {
                    try
                    {
                        NotifyOtherClient(Info, EnumNotifyType.PreparratoryToLogout, "");
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
    }


   
}

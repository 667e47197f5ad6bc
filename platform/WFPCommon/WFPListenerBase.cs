/*
 * Base for a client-side Remoting listener that receives callbacks from the server and other
 * clients and sends requests back to the server. Each public Server* method only forwards its
 * arguments to a matching abstract Client* method, so the derived class decides how to react.
 * Outgoing requests go through GetServerObject, which builds a new proxy from m_ServerConnInfo on
 * every call. That field must be set before any request is sent, or an InvalidOperationException
 * follows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.WFPCommon
{
    /// <summary>
    /// 预警系统客户端的监听者：服务器和其它客户端通过 .Net Remoting 回调它。
    /// Server* 方法是订阅服务器事件的处理方法，转给派生类的 Client* 回调。
    /// </summary>
    public abstract class WFPListenerBase : MarshalByRefObject
    {
        /// <summary>
        /// The identity fields start empty or zero and are only read here, through the properties
        /// below; they are protected so that a derived class can set them.
        /// </summary>
        protected string m_GroupCode = "";
        protected string m_MineCode = "";
        protected string m_UserLoginID = "";
        protected short m_SubSystemID = 0;
        protected string m_ClientName = "";
        protected string m_ClientIP = "";
        /// <summary>
        /// Null until it is assigned; while it is null, GetServerObject refuses to build a proxy.
        /// </summary>
        protected ServerObjectInfo m_ServerConnInfo = null;
        protected int m_ClientChannelPort = 0;
        protected string m_ClientChannelName = "";
        /// <summary>
        /// This holds the time the object was created, not the time of a login, unless a derived
        /// class overwrites it.
        /// </summary>
        protected DateTime m_UserLoginTime = DateTime.Now;

        /// <summary>
        /// 监听者在登录期间一直有效
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // Returning null gives the object an infinite Remoting lease, so it is not
            // disconnected while the server still holds it for callbacks.
            return null;
        }

        public string ClientName { get { return m_ClientName; } }
        public string ClientIP { get { return m_ClientIP; } }
        public string GroupCode { get { return m_GroupCode; } }
        public string MineCode { get { return m_MineCode; } }
        public string UserLoginID { get { return m_UserLoginID; } }
        public short ClientSubSystemID { get { return m_SubSystemID; } }
        public DateTime UserLoginTime { get { return m_UserLoginTime; } }

        #region 服务器事件的处理方法
        public void ServerPrewarningEventHandler(object sender, PrewarningEventArgs args)
        {
            ClientPrewarningEventHandler(sender, args);
        }
        public void ServerNotifyEventHandler(object sender, SimpleNotifyEventArgs args)
        {
            ClientNotifyEventHandler(sender, args);
        }
        public void ServerMapUpdateEventHandler(object sender, MapUpdatedEventArgs args)
        {
            ClientMapUpdateEventHandler(sender, args);
        }
        /// <summary>
        /// The sensor update is routed to the sensor-update-finished callback, with bIsUpdate
        /// passed through unchanged.
        /// </summary>
        public void ServerSenserUpdateEventHandler(object sender, SensorUpdateEventArgs args, bool bIsUpdate)
        {
            ClientNotifyClientServerSensorUpdateFinishedEnventHandler(sender, args, bIsUpdate);
        }
        public void ServerWorkFaceUpdateEventHandler(object sender, WorkFaceStatusUpdateArgs args)
        {
            ClientWorkFaceUpdateEventHandler(sender, args);
        }
        public void ServerFaceGasExplodeForecastEventHander(List<GasExplodeForecastResultInfo> lstGasExplodeForecastResultInfo)
        {
            ClientFaceGasExplodeForecastEventHander(lstGasExplodeForecastResultInfo);
        }
        #endregion

        #region 客户端回调
        public abstract void ClientPrewarningEventHandler(object sender, PrewarningEventArgs args);
        public abstract void ClientNotifyClientServerSensorUpdateFinishedEnventHandler(object sender, SensorUpdateEventArgs Args, bool bIsUpdate);
        public abstract void ClientNotifyOneSensorIsExsitedFinishedEventHandler(bool pIsExsited);
        public abstract void ClientNotifyEventHandler(object sender, SimpleNotifyEventArgs args);
        public abstract void ClientMapUpdateEventHandler(object sender, MapUpdatedEventArgs args);
        public abstract void ClientWorkFaceUpdateEventHandler(object sender, WorkFaceStatusUpdateArgs args);
        public abstract void ClientFaceGasExplodeForecastEventHander(List<GasExplodeForecastResultInfo> lstGasExplodeForecastResultInfo);
        #endregion

        #region 向其它客户端、服务器发送
        /// <summary>
        /// 向另一个客户端发送通知，对方收到的 sender 就是本监听者
        /// </summary>
        public void NotifyOtherClient(WFPListenerBase DestClient, EnumNotifyType NotifyType, string NotifyMessage)
        {
            // If DestClient is a Remoting proxy this is a remote call into the other client, and
            // its handler sees this listener as the sender.
            DestClient.ClientNotifyEventHandler(this, new SimpleNotifyEventArgs(NotifyType, NotifyMessage));
        }

        /// <summary>
        /// 向另一个客户端发送消息（字体只用于本地显示，消息以文本发送）
        /// </summary>
        public void NotifyOtherClient(WFPListenerBase DestClient, EnumNotifyType NotifyType, string NotifyMessage, Font MessageFont)
        {
            // The font argument is dropped; only the notify type and the text are sent.
            NotifyOtherClient(DestClient, NotifyType, NotifyMessage);
        }

        /// <summary>
        /// 告诉服务器工作面推进了
        /// </summary>
        public void AdvanceWorkFace(string WorkFaceCode, EnumWorkFaceAdvanceType AdvanceType)
        {
            GetServerObject().AdvanceWorkFace(this, WorkFaceCode, AdvanceType);
        }

        /// <summary>
        /// 告诉服务器工作面状态更新了
        /// </summary>
        public void NotifyWorkFaceStatusUpdate(WorkFaceStatusUpdateArgs Args)
        {
            GetServerObject().NotifyWorkFaceStatusUpdate(this, Args);
        }

        /// <summary>
        /// 告诉服务器地图更新了
        /// </summary>
        public void NotifyServerMapUpdated(bool WillExit, bool IsNeedSnatchMap)
        {
            GetServerObject().NotifyMapUpdated(this, WillExit, IsNeedSnatchMap);
        }

        /// <summary>
        /// 按登录时取得的服务器连接信息取得服务器对象
        /// </summary>
        private IWFPServerObject GetServerObject()
        {
            if (m_ServerConnInfo == null) throw new InvalidOperationException("还没有连接到工作面预警服务器");
            string url = m_ServerConnInfo.UsingServerProtocol.ToLower() + "://" + m_ServerConnInfo.ServerNameOrIP + ":"
                + m_ServerConnInfo.UsingServerPort.ToString() + "/" + m_ServerConnInfo.ServerObjectID;
            // Activator.GetObject only creates a proxy and does not contact the server, so a wrong
            // address surfaces as an exception from the call that follows, such as
            // AdvanceWorkFace.
            return (IWFPServerObject)Activator.GetObject(typeof(IWFPServerObject), url);
        }
        #endregion
    }
}

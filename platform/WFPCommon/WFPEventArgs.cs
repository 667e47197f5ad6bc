/*
 * Defines the notification codes, delegate signatures and event-argument classes passed between
 * the warning server and its clients. The argument classes are [Serializable]; each one that
 * carries data takes it in its constructor and exposes it only through read-only properties, and
 * time stamps come from DateTime.Now when the object is constructed. WorkFaceStatusUpdateArgs is
 * the one the host's MainForm forwards to the client proxy after a plug-in form reports a status
 * change.
 */
using System;
using System.Collections.Generic;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.WFPCommon
{
    /// <summary>
    /// 客户端之间、服务器与客户端之间的通知类型。同一含义的不同叫法取同一个值。
    /// </summary>
    public enum EnumNotifyType
    {
        //服务器的提示（如服务器已经关闭）
        SimpleTip = 0,
        //在线人数变化
        LogCountChanged = 1,
        //聊天消息
        UserChat = 2,
        /// <summary>
        /// MessageText has its own value 3, apart from UserChat (2).
        /// </summary>
        MessageText = 3,
        //某用户已经登录
        UDPAutoCallInNotify = 4,
        /// <summary>
        /// Login and UDPAutoCallInNotify are the same value 4, so a switch can list only one of
        /// them as a case label.
        /// </summary>
        Login = 4,
        //某用户即将退出
        UDPAutoCallOutNotify = 5,
        PreparratoryToLogout = 5,
        //要求退出服务器
        Logout = 6
    }

    /// <summary>
    /// 工作面状态更新的类型。状态面板与操作日志两套叫法，同一操作取同一个值。
    /// </summary>
    public enum EnumWorkFaceStatusUpdateType
    {
        //录入了新的进尺（推进日志）
        WorkFaceEffectiveCheckIndexAdded = 1,
        //新建了工作面
        WorkFaceCreated = 2,
        //新建了钻孔
        CoalFeceDrillingCreated = 3,
        //定义了指标（把指标关联到工作面）
        CoalFeceIndexAdded = 4,
        //录入了指标并预警
        CoalFeceIndexAdded_WarningHasBuild = 5,
        //录入了指标但未预警
        CoalFeceIndexAdded_WarningHasNOTBuild = 6,
        //工作面状态已经重新确定
        SolveCompleteStatus = 7
    }

    /// <summary>
    /// 客户端向服务器报告工作面推进的类型
    /// </summary>
    public enum EnumWorkFaceAdvanceType
    {
        //录入了一天（一个循环）的进尺
        AdvanceWorkFaceOneDayComplete = 0,
        //录入了钻孔指标，申请预警
        DrillHole = 1,
        //录入了预测表单，申请预警
        Assign = 2,
        //录入了回采/掘进预警数据，申请预警
        BackAnDigMine = 3
    }

    /// <summary>
    /// Five of these eight delegates follow the sender-plus-args pattern; the other three pass
    /// plain values or a result list.
    /// </summary>
    public delegate void WorkFacePrewarningDelegate(object sender, PrewarningEventArgs args);
    public delegate void SimpleNotifyEventHandler(object sender, SimpleNotifyEventArgs args);
    public delegate void MapHasUpdatedDelegate(object sender, MapUpdatedEventArgs args);
    public delegate void MapHasUpdatedDelegate2(string UserLoginID, string ClientName, short SubSystemID);
    public delegate void ProxyNoticeClientSensorUpdateFinishedDelegate(object sender, SensorUpdateEventArgs args, bool bIsUpdate);
    public delegate void ClientProxyNotifyClienCheckOneSensorIsExsitedFinishedDelegete(bool pIsExsited);
    public delegate void WorkFaceStatusUpdateDelegate(object sender, WorkFaceStatusUpdateArgs args);
    public delegate void FaceGasExplodeForecastDelegate(List<GasExplodeForecastResultInfo> lstGasExplodeForecastResultInfo);

    /// <summary>
    /// 工作面预警结果（状态预警与趋势预警）
    /// </summary>
    [Serializable]
    public class PrewarningEventArgs : EventArgs
    {
        private WFSirenResultInfo m_SirenResultInfo;
        private WFForecastResultInfo m_ForecastResultInfo;
        /// <summary>
        /// Captured when the sender builds the object; deserialization restores field values
        /// without rerunning initializers, so a receiver sees the sender's time.
        /// </summary>
        private DateTime m_ReleaseTime = DateTime.Now;

        /// <summary>
        /// Either result may be passed as null; nothing here checks them.
        /// </summary>
        public PrewarningEventArgs(WFSirenResultInfo SirenResultInfo, WFForecastResultInfo ForecastResultInfo)
        {
            m_SirenResultInfo = SirenResultInfo;
            m_ForecastResultInfo = ForecastResultInfo;
        }
        public WFSirenResultInfo SirenResultInfo { get { return m_SirenResultInfo; } }
        public WFForecastResultInfo ForecastResultInfo { get { return m_ForecastResultInfo; } }
        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime ReleaseTime { get { return m_ReleaseTime; } }
    }

    /// <summary>
    /// 简单通知（聊天、登录、退出、服务器提示）
    /// </summary>
    [Serializable]
    public class SimpleNotifyEventArgs : EventArgs
    {
        private EnumNotifyType m_NotifyType;
        private string m_NotifyMessage;

        public SimpleNotifyEventArgs(EnumNotifyType NotifyType, string NotifyMessage)
        {
            m_NotifyType = NotifyType;
            // A null message is stored as an empty string, so NotifyMessage is never null.
            m_NotifyMessage = NotifyMessage ?? "";
        }
        public EnumNotifyType NotifyType { get { return m_NotifyType; } }
        public string NotifyMessage { get { return m_NotifyMessage; } }
    }

    /// <summary>
    /// 登录、退出服务器的结果
    /// </summary>
    [Serializable]
    public class ClientLoginEventArgs : EventArgs
    {
        private bool m_IsLoginOrOut;
        private ServerObjectInfo m_ServerInfo;
        private string m_NotifyMessage;

        public ClientLoginEventArgs(bool IsLoginOrOut, ServerObjectInfo ServerInfo, string NotifyMessage)
        {
            m_IsLoginOrOut = IsLoginOrOut;
            m_ServerInfo = ServerInfo;
            // Storing null as an empty string keeps IsSuccess from throwing: it calls IndexOf on
            // the message and treats any text containing 失败 as failure, so a message of 登录失败 gives
            // false while a null or empty message gives true.
            m_NotifyMessage = NotifyMessage ?? "";
        }
        public bool IsLoginOrOut { get { return m_IsLoginOrOut; } }
        public ServerObjectInfo ServerInfo { get { return m_ServerInfo; } }
        public string NotifyMessage { get { return m_NotifyMessage; } }
        /// <summary>
        /// 登录/退出是否成功：失败时消息里写明“失败”
        /// </summary>
        public bool IsSuccess { get { return m_NotifyMessage.IndexOf("失败") < 0; } }
    }

    /// <summary>
    /// 某客户端更新了空间数据库中的地图
    /// </summary>
    [Serializable]
    public class MapUpdatedEventArgs : EventArgs
    {
        private string m_UserLoginID;
        private string m_ClientName;
        private short m_SubSystemID;

        /// <summary>
        /// Mirrors the parameters of MapHasUpdatedDelegate2, so a handler of that delegate can be
        /// fed from these properties.
        /// </summary>
        public MapUpdatedEventArgs(string UserLoginID, string ClientName, short SubSystemID)
        {
            m_UserLoginID = UserLoginID;
            m_ClientName = ClientName;
            m_SubSystemID = SubSystemID;
        }
        public string UserLoginID { get { return m_UserLoginID; } }
        public string ClientName { get { return m_ClientName; } }
        public short SubSystemID { get { return m_SubSystemID; } }
    }

    /// <summary>
    /// 服务器更新传感器的结果（客户端只转发）
    /// </summary>
    [Serializable]
    public class SensorUpdateEventArgs : EventArgs
    {
    }

    /// <summary>
    /// 工作面状态更新
    /// </summary>
    [Serializable]
    public class WorkFaceStatusUpdateArgs : EventArgs
    {
        private WorkFaceBaseInfo m_WorkFaceBaseInfo;
        private EnumWorkFaceStatusUpdateType m_WorkFaceStatusUpdateType;
        /// <summary>
        /// Set when the object is constructed, like PrewarningEventArgs.ReleaseTime.
        /// </summary>
        private DateTime m_SendTime = DateTime.Now;

        public WorkFaceStatusUpdateArgs(WorkFaceBaseInfo CurWorkFaceInfo, EnumWorkFaceStatusUpdateType UpdateType)
        {
            // CurWorkFaceInfo is kept as given, with no null check; MainForm's
            // NotityWorkFaceStatusUpdate hands the whole object to the proxy only while the panel
            // is connected.
            m_WorkFaceBaseInfo = CurWorkFaceInfo;
            m_WorkFaceStatusUpdateType = UpdateType;
        }
        public WorkFaceBaseInfo WorkFaceBaseInfo { get { return m_WorkFaceBaseInfo; } }
        public EnumWorkFaceStatusUpdateType WorkFaceStatusUpdateType { get { return m_WorkFaceStatusUpdateType; } }
        public DateTime SendTime { get { return m_SendTime; } }
    }
}

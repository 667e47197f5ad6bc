/*
 * Contract of the workface prewarning server object that clients reach through .NET Remoting.
 * Clients report advances, status changes and map updates through its methods, each naming the
 * sending listener. They receive prewarnings, notices, map, sensor and status updates and gas
 * explosion forecasts through its events.
 */
using System;
using System.Collections.Generic;

namespace IXVOTEC.MSRP.WFPCommon
{
    /// <summary>
    /// 工作面预警服务器对象（.Net Remoting 发布）。客户端通过订阅它的事件登录，
    /// 订阅了事件的客户端即在线客户端。
    /// </summary>
    public interface IWFPServerObject
    {
        /// <summary>
        /// Six events in all, one for each kind of push from the server to clients.
        /// </summary>
        event WorkFacePrewarningDelegate OnWorkFacePrewarninged;
        event SimpleNotifyEventHandler OnWorkFaceNotifyed;
        event MapHasUpdatedDelegate OnMapHasUpdated;
        event ProxyNoticeClientSensorUpdateFinishedDelegate OnSensorHasUpdated;
        event WorkFaceStatusUpdateDelegate OnWorkFaceStatusUpdate;
        event FaceGasExplodeForecastDelegate OnFaceGasExplodeForecast;

        /// <summary>
        /// 所有在线客户端
        /// </summary>
        List<WFPListenerBase> OnlineClientInfo { get; }

        /// <summary>
        /// 客户端报告工作面推进
        /// </summary>
        void AdvanceWorkFace(WFPListenerBase Sender, string WorkFaceCode, EnumWorkFaceAdvanceType AdvanceType);

        /// <summary>
        /// 客户端报告工作面状态更新
        /// </summary>
        void NotifyWorkFaceStatusUpdate(WFPListenerBase Sender, WorkFaceStatusUpdateArgs Args);

        /// <summary>
        /// 客户端报告地图已经更新
        /// </summary>
        void NotifyMapUpdated(WFPListenerBase Sender, bool WillExit, bool IsNeedSnatchMap);
    }
}

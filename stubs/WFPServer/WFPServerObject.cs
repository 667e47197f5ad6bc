// Stand-in for the MSRP prewarning (WFP) server (the maker's, not available here): the remoting object the
// WFP client subscribes to. It keeps the subscribed clients, passes work face advances, status and map updates
// on to every client, and sends the newest prewarning record of an advanced face from the database.
// It computes no forecast.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ZipName;

namespace WFPServerStandIn
{
    public class WFPServerObject : MarshalByRefObject, IWFPServerObject
    {
        public event WorkFacePrewarningDelegate OnWorkFacePrewarninged;
        public event SimpleNotifyEventHandler OnWorkFaceNotifyed;
        public event MapHasUpdatedDelegate OnMapHasUpdated;
        public event ProxyNoticeClientSensorUpdateFinishedDelegate OnSensorHasUpdated;
        public event WorkFaceStatusUpdateDelegate OnWorkFaceStatusUpdate;
        public event FaceGasExplodeForecastDelegate OnFaceGasExplodeForecast;

        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// 订阅了事件的客户端
        /// </summary>
        public List<WFPListenerBase> OnlineClientInfo
        {
            get
            {
                List<WFPListenerBase> clients = new List<WFPListenerBase>();
                foreach (Delegate handlers in new Delegate[] { OnWorkFaceNotifyed, OnWorkFacePrewarninged, OnMapHasUpdated,
                    OnSensorHasUpdated, OnWorkFaceStatusUpdate, OnFaceGasExplodeForecast })
                {
                    if (handlers == null) continue;
                    foreach (Delegate one in handlers.GetInvocationList())
                    {
                        WFPListenerBase client = one.Target as WFPListenerBase;
                        if (client == null || clients.Contains(client)) continue;
                        try { string id = client.UserLoginID; }   //a client gone without logging out
                        catch { DropClient(client); continue; }
                        clients.Add(client);
                    }
                }
                return clients;
            }
        }

        public void AdvanceWorkFace(WFPListenerBase Sender, string WorkFaceCode, EnumWorkFaceAdvanceType AdvanceType)
        {
            WorkFaceBaseInfo face = new WorkFaceBaseInfo(WorkFaceCode);
            int preMasterID = GetNewestPrewarningID(WorkFaceCode);
            EnumWorkFaceStatusUpdateType updateType = EnumWorkFaceStatusUpdateType.WorkFaceEffectiveCheckIndexAdded;
            if (AdvanceType != EnumWorkFaceAdvanceType.AdvanceWorkFaceOneDayComplete)
                updateType = preMasterID < 0 ? EnumWorkFaceStatusUpdateType.CoalFeceIndexAdded_WarningHasNOTBuild
                    : EnumWorkFaceStatusUpdateType.CoalFeceIndexAdded_WarningHasBuild;
            WorkFaceStatusUpdateArgs status = new WorkFaceStatusUpdateArgs(face, updateType);
            PrewarningEventArgs warning = preMasterID < 0 ? null
                : new PrewarningEventArgs(new WFSirenResultInfo(preMasterID), new WFForecastResultInfo(preMasterID));
            List<GasExplodeForecastResultInfo> gasResults = GetAllGasExplodeForecastResult();
            Console.WriteLine("{0:HH:mm:ss} {1}@{2} 推进了工作面 {3} ({4})", DateTime.Now, Sender.UserLoginID, Sender.ClientName, WorkFaceCode, AdvanceType);
            //在另一线程上通知客户端：报告者此时还在等待本方法返回
            ThreadPool.QueueUserWorkItem(delegate
            {
                Raise(OnWorkFaceStatusUpdate, Sender, status);
                if (warning != null) Raise(OnWorkFacePrewarninged, Sender, warning);
                Raise(OnFaceGasExplodeForecast, gasResults);
            });
        }

        public void NotifyWorkFaceStatusUpdate(WFPListenerBase Sender, WorkFaceStatusUpdateArgs Args)
        {
            Console.WriteLine("{0:HH:mm:ss} {1}@{2} 更新了工作面 {3} 的状态 ({4})", DateTime.Now, Sender.UserLoginID, Sender.ClientName,
                Args.WorkFaceBaseInfo.WorkFaceCode, Args.WorkFaceStatusUpdateType);
            ThreadPool.QueueUserWorkItem(delegate { Raise(OnWorkFaceStatusUpdate, Sender, Args); });
        }

        public void NotifyMapUpdated(WFPListenerBase Sender, bool WillExit, bool IsNeedSnatchMap)
        {
            MapUpdatedEventArgs args = new MapUpdatedEventArgs(Sender.UserLoginID, Sender.ClientName, Sender.ClientSubSystemID);
            Console.WriteLine("{0:HH:mm:ss} {1}@{2} 更新了地图", DateTime.Now, args.UserLoginID, args.ClientName);
            ThreadPool.QueueUserWorkItem(delegate { Raise(OnMapHasUpdated, Sender, args); });
        }

        /// <summary>
        /// 告诉所有客户端服务器已经关闭
        /// </summary>
        internal void NotifyServerClosed()
        {
            Raise(OnWorkFaceNotifyed, null, new SimpleNotifyEventArgs(EnumNotifyType.SimpleTip, "服务器已经关闭"));
        }

        /// <summary>
        /// 工作面最新的状态预警结果编号，没有时为 -1
        /// </summary>
        private static int GetNewestPrewarningID(string WorkFaceCode)
        {
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT TOP 1 PreMasterID FROM " + ZipClassName.GetLayerFullName(EnumLayerName.MineWorkPreMasterResult)
                    + " WHERE FaceID=@FaceID AND PreUseType=@PreUseType ORDER BY PreDate DESC, PreMasterID DESC", conn);
                cmd.Parameters.AddWithValue("@FaceID", WorkFaceCode);
                cmd.Parameters.AddWithValue("@PreUseType", (int)EnumPrewarnUseType.Q0PredictResult);
                object id = cmd.ExecuteScalar();
                return id == null ? -1 : Convert.ToInt32(id);
            }
        }

        /// <summary>
        /// 读出所有工作面的瓦斯爆炸预警结果
        /// </summary>
        private static List<GasExplodeForecastResultInfo> GetAllGasExplodeForecastResult()
        {
            List<GasExplodeForecastResultInfo> list = new List<GasExplodeForecastResultInfo>();
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT FaceID,WarningGrade,WarningDescript,WarningTime FROM "
                    + ZipClassName.GetLayerFullName(EnumLayerName.TWfpGaWarning), conn);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        list.Add(new GasExplodeForecastResultInfo(new WorkFaceBaseInfo(reader.GetString(0)),
                            reader.IsDBNull(1) ? EnumExplosionSynGrade.Normal : (EnumExplosionSynGrade)reader.GetInt32(1),
                            reader.IsDBNull(2) ? "" : reader.GetString(2),
                            reader.IsDBNull(3) ? DatabaseUtil.CErrorDate : reader.GetDateTime(3)));
                }
            }
            return list;
        }

        /// <summary>
        /// 逐个回调订阅者；回调失败（客户端已经不在）的，从所有事件中去掉
        /// </summary>
        private void Raise(Delegate Handlers, params object[] Args)
        {
            if (Handlers == null) return;
            foreach (Delegate one in Handlers.GetInvocationList())
            {
                try
                {
                    one.DynamicInvoke(Args);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("{0:HH:mm:ss} 去掉不能回调的客户端: {1}", DateTime.Now, ex.GetBaseException().Message);
                    DropClient(one.Target);
                }
            }
        }

        private void DropClient(object Client)
        {
            OnWorkFacePrewarninged = Without(OnWorkFacePrewarninged, Client);
            OnWorkFaceNotifyed = Without(OnWorkFaceNotifyed, Client);
            OnMapHasUpdated = Without(OnMapHasUpdated, Client);
            OnSensorHasUpdated = Without(OnSensorHasUpdated, Client);
            OnWorkFaceStatusUpdate = Without(OnWorkFaceStatusUpdate, Client);
            OnFaceGasExplodeForecast = Without(OnFaceGasExplodeForecast, Client);
        }

        private static T Without<T>(T Handlers, object Client) where T : Delegate
        {
            if (Handlers == null) return null;
            Delegate rest = Handlers;
            foreach (Delegate one in Handlers.GetInvocationList())
                if (one.Target == Client) rest = Delegate.Remove(rest, one);
            return (T)rest;
        }
    }
}

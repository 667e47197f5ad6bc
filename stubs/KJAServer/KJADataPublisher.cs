// Stand-in for the mine-monitoring (KJA) data server: the remoting object that the clients subscribe to.
using System;
using System.Collections;
using System.Collections.Generic;
using IXVOTEC.MSRP.KJACommon;

namespace KJAServerStandIn
{
    /// <summary>
    /// 监测系统数据服务器发布的远程对象：保存订阅的客户端，向它们广播实时数据
    /// </summary>
    public class KJADataPublisher : MarshalByRefObject, IKJADataPublisher
    {
        private List<BroadCastEventHandler> m_Subscribers = new List<BroadCastEventHandler>();

        public event BroadCastEventHandler On_KJARealDataReleasetEvent
        {
            add { lock (m_Subscribers) m_Subscribers.Add(value); }
            remove { lock (m_Subscribers) m_Subscribers.Remove(value); }
        }

        /// <summary>
        /// 把实时数据发给每个订阅者；调用失败（客户端已断开）的订阅者被移除
        /// </summary>
        public void Broadcast(Hashtable Values)
        {
            BroadCastEventHandler[] subscribers;
            lock (m_Subscribers) subscribers = m_Subscribers.ToArray();
            foreach (BroadCastEventHandler subscriber in subscribers)
            {
                try
                {
                    subscriber(Values);
                }
                catch (Exception)
                {
                    lock (m_Subscribers) m_Subscribers.Remove(subscriber);
                }
            }
        }

        /// <summary>
        /// 服务器运行期间一直有效
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}

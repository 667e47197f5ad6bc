using System;
using System.Collections;

namespace IXVOTEC.MSRP.KJACommon
{
    /// <summary>
    /// 监测系统实时数据广播委托：键为传感器编码，值为 KJSensorValueInfo
    /// </summary>
    public delegate void BroadCastEventHandler(Hashtable RemotingTable);

    /// <summary>
    /// 监测系统数据服务器发布的 .Net Remoting 对象接口：客户端订阅实时数据广播
    /// </summary>
    public interface IKJADataPublisher
    {
        event BroadCastEventHandler On_KJARealDataReleasetEvent;
    }

    /// <summary>
    /// 客户端的回调包装对象：服务器通过客户端通道调用 FunReleaseKJAData，
    /// 它在客户端转发给 On_KJASensorValueDataReceived 的订阅者
    /// </summary>
    public class KJAWaperClass : MarshalByRefObject
    {
        public event BroadCastEventHandler On_KJASensorValueDataReceived;

        public void FunReleaseKJAData(Hashtable RemotingTable)
        {
            // The event is copied to a local before the check, so a subscriber removed on another
            // thread cannot cause a null call. With no subscribers, the table is dropped.
            BroadCastEventHandler handler = On_KJASensorValueDataReceived;
            if (handler != null) handler(RemotingTable);
        }

        /// <summary>
        /// 回调对象在客户端退出前一直有效
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // A null lease keeps the remoting infrastructure from ever expiring this callback
            // object, which the server calls back by reference.
            return null;
        }
    }

    /// <summary>
    /// 一个传感器的最新实时值
    /// </summary>
    [Serializable]
    public class KJSensorValueInfo
    {
        private double m_RealDataValue;
        private bool m_ProIsOver;

        public KJSensorValueInfo(double RealDataValue, bool ProIsOver)
        {
            m_RealDataValue = RealDataValue;
            m_ProIsOver = ProIsOver;
        }

        /// <summary>
        /// 实时值
        /// </summary>
        public double RealDataValue { get { return m_RealDataValue; } }

        /// <summary>
        /// 是否超限
        /// </summary>
        public bool ProIsOver { get { return m_ProIsOver; } }
    }
}

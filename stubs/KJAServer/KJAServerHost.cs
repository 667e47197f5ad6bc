// Stand-in for the mine-monitoring (KJA) data server: publishes IKJADataPublisher over .NET Remoting (TCP) and,
// at an interval, broadcasts to the subscribed clients the newest value of each sensor of the mine (tbl_Sensor)
// read from its sample table in the KJA database.
using System;
using System.Collections;
using System.Data;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using IXVOTEC.MSRP.KJACommon;
using IXVOTEC.MSRP.KJASystemInfo;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.WFPCommon;
using MSRPCommon.DBOperation;

namespace KJAServerStandIn
{
    public class KJAServerHost
    {
        private KJADataPublisher m_Publisher;
        private TcpChannel m_Channel;
        private Timer m_Timer;
        private string m_GroupCode;
        private string m_MineCode;
        private int m_Port;
        private int m_Interval;

        public int Port { get { return m_Port; } }
        public int Interval { get { return m_Interval; } }

        /// <summary>
        /// 在设置文件中 KJAServerObject 的对象名、端口上发布服务器对象，并开始定时广播设置文件中矿井的传感器最新值
        /// </summary>
        /// <param name="Port">0 表示取设置文件的端口</param>
        /// <param name="Interval">广播间隔（毫秒），0 表示取监测主机的采样间隔（HostConfig），没有时为 1000</param>
        public void Start(int Port, int Interval)
        {
            m_GroupCode = MSRPBaseConfig.Instance.GetSetting("GroupCode");
            m_MineCode = MSRPBaseConfig.Instance.GetSetting("MineCode");
            ServerObjectInfo info = new ServerObjectInfo(m_GroupCode, m_MineCode, DatabaseUtil.CKJAServerObjectName);
            if (info.ServerObjectID == "") throw new InvalidOperationException("设置文件中没有 " + DatabaseUtil.CKJAServerObjectName);
            m_Port = Port != 0 ? Port : Convert.ToInt32(info.ProtocolAndPortInfo["TCP"]);
            m_Interval = Interval > 0 ? Interval : ReadSampleInterval();

            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
            IDictionary props = new Hashtable();
            props["name"] = "KJAServer_" + m_Port;
            props["port"] = m_Port;
            m_Channel = new TcpChannel(props, new BinaryClientFormatterSinkProvider(), serverProvider);
            ChannelServices.RegisterChannel(m_Channel, false);
            m_Publisher = new KJADataPublisher();
            RemotingServices.Marshal(m_Publisher, info.ServerObjectID, typeof(IKJADataPublisher));
            m_Timer = new Timer(Broadcast, null, m_Interval, m_Interval);
        }

        public void Stop()
        {
            m_Timer.Dispose();
            RemotingServices.Disconnect(m_Publisher);
            ChannelServices.UnregisterChannel(m_Channel);
        }

        private static int ReadSampleInterval()
        {
            DataTable table = SqlHelper.ExecuteDataTable(MSRPKJAConnInfo.KJAConnString,
                "SELECT SampleInterv FROM " + KJAZipClassName.GetFullTableName(EnumTableName.HostConfig));
            foreach (DataRow row in table.Rows)
                if (row[0] != DBNull.Value && Convert.ToInt32(row[0]) > 0) return Convert.ToInt32(row[0]);
            return 1000;
        }

        private void Broadcast(object state)
        {
            try
            {
                Hashtable values = KJARealDataReader.ReadNewestValues(m_GroupCode, m_MineCode);
                if (values.Count > 0) m_Publisher.Broadcast(values);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("{0:HH:mm:ss} {1}", DateTime.Now, ex.Message);
            }
        }
    }
}

/*
 * Draws one sensor's real-time values as a line chart. The constructor subscribes to the owning
 * KJSensorUIControl's event, and OnFormClosed unsubscribes, so a closed window stops receiving
 * batches.
 */
using System;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 用曲线显示一个传感器的实时值：窗口打开期间，监测面板每收到一批实时数据就添加该传感器的一个点
    /// </summary>
    public class frmViewRealDataInGraphics : Form
    {
        private string m_SensorCode;
        private KJSensorUIControl m_Owner;
        private TChart m_Chart = new TChart();
        private Line m_Line = new Line();

        public frmViewRealDataInGraphics(string SensorCode, string UserLoginID, KJSensorUIControl Owner)
        {
            m_SensorCode = SensorCode;
            m_Owner = Owner;
            Text = "传感器" + SensorCode + "实时值曲线";
            Width = 640;
            Height = 420;

            new InitTChartPara().TChartSetDefaultParameter(m_Chart);
            m_Chart.Dock = DockStyle.Fill;
            m_Line.Title = SensorCode;
            m_Chart.Series.Add(m_Line);
            Controls.Add(m_Chart);

            m_Owner.RealDataArrivingForViewInGraphicsEvent += new RealDataArrivingForViewInGraphicsHandle(Owner_RealDataArriving);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // A new delegate instance still removes the handler, because delegates with the same
            // target and method compare equal. Without this, the owner would keep the closed form
            // alive and keep calling into it.
            m_Owner.RealDataArrivingForViewInGraphicsEvent -= new RealDataArrivingForViewInGraphicsHandle(Owner_RealDataArriving);
            base.OnFormClosed(e);
        }

        //实时数据在远程调用线程上到达，转到界面线程添加
        private void Owner_RealDataArriving(object sender, RealDataArrivingEventArgs e)
        {
            if (!e.SensorValueList.ContainsKey(m_SensorCode)) return;
            double value = e.SensorValueList[m_SensorCode].RealDataValue;
            // The point is stamped with the local time when the batch reaches this handler, not
            // with any time from the sensor data.
            DateTime time = DateTime.Now;
            MethodInvoker add = delegate
            {
                m_Line.Add(time, value);
                m_Chart.Refresh();
            };
            // BeginInvoke queues the add on the UI thread without blocking the calling thread.
            if (InvokeRequired) BeginInvoke(add);
            else add();
        }
    }
}

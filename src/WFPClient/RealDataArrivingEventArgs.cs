/*
 * Carries one batch of sensor real-time values, keyed by sensor code, to the handlers of a
 * real-time data event; the list reference is kept as passed, not copied.
 */
using System;
using System.Collections.Generic;
using IXVOTEC.MSRP.KJACommon;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 传感器实时数据到达事件参数
    /// </summary>
    public class RealDataArrivingEventArgs : EventArgs
    {
        private SortedList<string, KJSensorValueInfo> m_SensorValueList;

        public RealDataArrivingEventArgs(SortedList<string, KJSensorValueInfo> SensorValueList)
        {
            m_SensorValueList = SensorValueList;
        }

        /// <summary>
        /// 到达的实时值：键为传感器编码
        /// </summary>
        public SortedList<string, KJSensorValueInfo> SensorValueList
        {
            get { return m_SensorValueList; }
        }
    }
}

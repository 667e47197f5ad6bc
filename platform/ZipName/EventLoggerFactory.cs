/*
 * Appends timestamped exception text to a log file. A single static factory holds one logger that
 * points at WFPClient.log in the application base directory, and both GetLoggerFactory and
 * CurFactory return that same factory.
 */
using System;
using System.IO;

namespace IXVOTEC.MSRP.ZipName
{
    /// <summary>
    /// 事件日志：把异常追加写入程序目录下的日志文件
    /// </summary>
    public class EventLogger
    {
        private string m_LogFile;
        public EventLogger(string LogFile)
        {
            m_LogFile = LogFile;
        }
        public void LogEvent(Exception ex)
        {
            try
            {
                // The lock stops concurrent calls on the same logger from writing at once. Any
                // failure while writing, such as a locked or missing path, is silently dropped, so
                // LogEvent does not throw.
                lock (this)
                    File.AppendAllText(m_LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ex + Environment.NewLine);
            }
            catch { }
        }
    }

    public class EventLoggerFactory
    {
        private static EventLoggerFactory m_Factory = new EventLoggerFactory();
        private EventLogger m_FirstEventLogger = new EventLogger(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WFPClient.log"));
        public static EventLoggerFactory GetLoggerFactory()
        {
            return m_Factory;
        }
        public static EventLoggerFactory CurFactory
        {
            get { return m_Factory; }
        }
        public EventLogger FirstEventLogger
        {
            get { return m_FirstEventLogger; }
        }
    }
}

/*
 * Loads platform settings and server object definitions from one XML file per process and serves
 * them through a lazily created single instance. Setting elements become a name-to-value map.
 * ServerObject elements are kept as XML elements so that FindServerObject can match them by name,
 * group code and mine code.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;

namespace IXVOTEC.MSRP.SystemConfig
{
    /// <summary>
    /// 平台基础配置：读取与程序一起发布的配置文件 MSRPSettings.xml
    /// （环境变量 MSRP_SETTINGS 可指向另一个配置文件）。
    /// </summary>
    public class MSRPBaseConfig
    {
        public const string CSettingsFileName = "MSRPSettings.xml";
        private static MSRPBaseConfig m_Instance = null;
        private Dictionary<string, string> m_Settings = new Dictionary<string, string>();
        private List<XmlElement> m_ServerObjects = new List<XmlElement>();

        private MSRPBaseConfig(string SettingsFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(SettingsFile);
            // Only direct children of the root element are read; a repeated setting name keeps the
            // value of the last element.
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("Setting"))
                m_Settings[e.GetAttribute("name")] = e.GetAttribute("value");
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("ServerObject"))
                m_ServerObjects.Add(e);
        }

        public static MSRPBaseConfig Instance
        {
            get
            {
                // If loading throws, m_Instance stays null and the next access tries the load
                // again.
                if (m_Instance == null)
                {
                    string file = Environment.GetEnvironmentVariable("MSRP_SETTINGS");
                    if (string.IsNullOrEmpty(file))
                        file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CSettingsFileName);
                    m_Instance = new MSRPBaseConfig(file);
                }
                return m_Instance;
            }
        }

        public string GetSetting(string Name)
        {
            string value;
            // A missing setting gives an empty string, not null.
            return m_Settings.TryGetValue(Name, out value) ? value : "";
        }

        /// <summary>
        /// 空间数据库（SDE）连接串
        /// </summary>
        public string MSRPSdeDBConnString
        {
            get { return GetSetting("MSRPSdeDBConnString"); }
        }

        /// <summary>
        /// 取得某个矿井的服务对象配置；没有时返回 null
        /// </summary>
        internal XmlElement FindServerObject(string GroupCode, string MineCode, string ServerObjectName)
        {
            foreach (XmlElement e in m_ServerObjects)
            {
                if (e.GetAttribute("name") != ServerObjectName) continue;
                // An empty GroupCode or MineCode attribute matches any code, so an element with
                // only a name matches every group and mine. The first matching element in file
                // order wins, so a specific entry must come before a general one to be found.
                if (e.GetAttribute("GroupCode") != "" && e.GetAttribute("GroupCode") != GroupCode) continue;
                if (e.GetAttribute("MineCode") != "" && e.GetAttribute("MineCode") != MineCode) continue;
                return e;
            }
            return null;
        }
    }
}

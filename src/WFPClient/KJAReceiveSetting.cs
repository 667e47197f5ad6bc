/*
 * Holds one user's monitoring-panel display settings and stores them as a BinaryFormatter blob in
 * the KJPannelSetting column of the client attribute table, keyed by LoginID. GetSettingFromDB is
 * the load path: when the row's blob is NULL it first saves defaults, then deserializes the stored
 * blob through a binder that admits only this class and byte arrays. SaveToDB serializes the
 * instance and updates or inserts the row. The marker symbol is stored as bytes: GetObjectData and
 * the deserialization constructor convert it to and from ArcObjects XML-stream bytes, and both
 * must use the same key names.
 */
using System;
using System.IO;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data.SqlClient;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.KJASystemInfo;

namespace IXVOTEC.MSRP.WFPClient
{
    [Serializable]
    public class KJAReceiveSetting:ICompSettingInfo,ISerializable
    {
        private ISimpleMarkerSymbol m_pSimpleMarkerSymbol;
        /// <summary>
        /// This initializer runs for every constructor, including the deserialization one, so each
        /// new instance queries the KJA host configuration. A failed query leaves 0, and
        /// deserialization later overwrites the value.
        /// </summary>
        private int m_ReceiveDataRadio = KJAReceiveSetting.GetSampleInterv();
        private string m_ListVGroupBy = "传感器类型";
        private int m_RealDataQuerySegment = 1;//实时数据时间段
        private int m_HistoryDataQuerySegment = 24;//历史数据时间段
        private int m_AverageDataReceiveTime = 24;//平均瓦斯预测数据小时预测段
        private int m_AverageDataQuerySegment = 1;//平均瓦斯数据显示时间段

        private string m_UserLoginID = string.Empty;//用户登录账号，以存储不同用户的监控中心模块配色方案

        /// <summary>
        /// GetSettingFromDB sets this true for instances not yet stored. Only a successful SaveToDB
        /// clears it, because the IsUpdate setter cannot.
        /// </summary>
        private bool m_IsUpdate = false;

        #region Constructions

        public KJAReceiveSetting(string UserLoginID)
        {
            m_UserLoginID = UserLoginID;
        }

        public KJAReceiveSetting()
        { }

        /// <summary>
        ///  从数据库中读取显示设置信息
        /// </summary>
        public static ICompSettingInfo GetSettingFromDB(string UserLoginID)
        {
            // Three outcomes. No row for the login returns a fresh unsaved instance. A row with a
            // NULL blob first gets a default instance saved into it and then falls through. A row
            // with a blob falls straight through. The second query below then deserializes
            // whatever blob is stored. Any exception, including a failed save that leaves the blob
            // NULL and breaks the byte[] cast, logs the error and returns a fresh instance.
            try
            {
                string strLayerFullName = ZipClassName.GetLayerFullName(EnumLayerName.ClientAttribute);
                SqlConnection pSqlConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                string SqlReadClientSettings = "SELECT LoginID,KJPannelSetting FROM " + strLayerFullName + " WHERE LoginID=@LoginID";
                SqlCommand pSqlCommand;
                SqlDataReader pSqlDataReader;

                using (pSqlConnection)
                {
                    pSqlCommand = new SqlCommand(SqlReadClientSettings, pSqlConnection);
                    pSqlCommand.Parameters.AddWithValue("@LoginID", UserLoginID ?? string.Empty);
                    pSqlConnection.Open();
                    pSqlDataReader = pSqlCommand.ExecuteReader();

                    IXVOTEC.MSRP.WFPClient.KJAReceiveSetting pKJAReceiveSetting;
                    if (pSqlDataReader.Read())
                    {
                        if (pSqlDataReader["KJPannelSetting"] is DBNull)
                        {
                            pKJAReceiveSetting = new KJAReceiveSetting();
                            // These defaults differ from the field initializers:
                            // AverageDataQuerySegment becomes 30 instead of 1, and ListVGroupBy
                            // gets a different grouping text.
                            pKJAReceiveSetting.AverageDataQuerySegment = 30;
                            pKJAReceiveSetting.RealDataQuerySegment = 1;
                            pKJAReceiveSetting.HistoryDataQuerySegment = 24;
                            pKJAReceiveSetting.AverageDataQueryTime = 24;
                            pKJAReceiveSetting.ListVGroupBy = "所属工作面";
                            pKJAReceiveSetting.ReceiveDataRadio = KJAReceiveSetting.GetSampleInterv();
                            pKJAReceiveSetting.UserLoginID = UserLoginID;
                            pKJAReceiveSetting.IsUpdate = true;

                            ISimpleMarkerSymbol pSimpleMarkerSymbol = new SimpleMarkerSymbolClass();
                            IRgbColor pColor = new RgbColorClass();

                            pColor.Red = 100;
                            pColor.Blue = 10;
                            pColor.Green = 30;
                            pSimpleMarkerSymbol.Color = pColor;
                            pSimpleMarkerSymbol.Size = 10;
                            pSimpleMarkerSymbol.Style = esriSimpleMarkerStyle.esriSMSCircle;

                            pKJAReceiveSetting.SimpleMarkerSymbol = pSimpleMarkerSymbol;

                            // IsUpdate is still true when SaveToDB serializes, so the stored blob,
                            // and the instance later deserialized from it, report IsUpdate true.
                            pKJAReceiveSetting.SaveToDB();

                            pSqlConnection.Close();
                        }
                    }
                    else
                    {
                        pSqlConnection.Close();

                        KJAReceiveSetting pKJAReceiveSetting2 = new KJAReceiveSetting(UserLoginID);

                        pKJAReceiveSetting2.m_UserLoginID = UserLoginID;
                        pKJAReceiveSetting2.m_IsUpdate = true;
                        return pKJAReceiveSetting2;
                    }
                }

                // Opens a new connection because the using block disposed the first one. This is
                // reached when a row existed, whether its blob was already present or just saved.
                strLayerFullName = ZipClassName.GetLayerFullName(EnumLayerName.ClientAttribute);
                pSqlConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);

                SqlReadClientSettings = "SELECT LoginID,KJPannelSetting FROM " + strLayerFullName + " WHERE LoginID=@LoginID";
                using (pSqlConnection)
                {
                    pSqlCommand = new SqlCommand(SqlReadClientSettings, pSqlConnection);
                    pSqlCommand.Parameters.AddWithValue("@LoginID", UserLoginID ?? string.Empty);
                    pSqlConnection.Open();
                    pSqlDataReader = pSqlCommand.ExecuteReader();
                    if (pSqlDataReader.Read())
                    {
                        Object pInfoFromBytes = pSqlDataReader["KJPannelSetting"];

                        BinaryFormatter pDeseralizationFormatter = new BinaryFormatter();
                        // Only types accepted by KJAReceiveSettingBinder can be bound; an
                        // unexpected type name throws and lands in the catch below.
                        pDeseralizationFormatter.Binder = new KJAReceiveSettingBinder();
                        MemoryStream pKJPanelSetingMemoryStream = new MemoryStream((byte[])pInfoFromBytes);
                        KJAReceiveSetting pKJASettingInfoFromDB = (KJAReceiveSetting)pDeseralizationFormatter.Deserialize(pKJPanelSetingMemoryStream);
                        // The login is taken from column 0 of the row, overriding whatever
                        // UserLoginID the blob carried.
                        pKJASettingInfoFromDB.UserLoginID = Convert.ToString(pSqlDataReader.GetString(0));
                        pSqlConnection.Close();

                        return pKJASettingInfoFromDB;
                    }
                    else
                    {
                        pSqlConnection.Close();
                        KJAReceiveSetting pKJAReceiveSetting3 = new KJAReceiveSetting(UserLoginID);

                        pKJAReceiveSetting3.m_UserLoginID = UserLoginID;
                        pKJAReceiveSetting3.m_IsUpdate = true;
                        return pKJAReceiveSetting3;
                    }
                }

            }
            catch (Exception ex)
            {
                KJAReceiveSetting pKJAReceiveSetting3 = new KJAReceiveSetting(UserLoginID);

                pKJAReceiveSetting3.m_UserLoginID = UserLoginID;
                pKJAReceiveSetting3.m_IsUpdate = true;
                //获取失败写日志
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return pKJAReceiveSetting3;
            }
        }

        /// <summary>
        /// Reads SampleInterv from the KJA host configuration table over its own connection string.
        /// With several rows, the last one read wins. No rows, a NULL value or any failure gives 0.
        /// </summary>
        public static int GetSampleInterv()
        {
            //查询采样间隔
            string ReadSampleInterv = "SELECT SampleInterv FROM " + KJAZipClassName.GetFullTableName(EnumTableName.HostConfig);
            SqlConnection pSqlConnection = new SqlConnection(MSRPKJAConnInfo.KJAConnString);

            int intSampleInterv = 0;
            try 
            {
                using (pSqlConnection)
                {
                    SqlCommand pSqlCommand = pSqlConnection.CreateCommand();
                    pSqlCommand.CommandText = ReadSampleInterv;
                    pSqlConnection.Open();
                    SqlDataReader pReader = pSqlCommand.ExecuteReader();

                    while (pReader.Read())
                    {
                        intSampleInterv = Convert.ToInt32(pReader["SampleInterv"]);
                    }
                    pSqlConnection.Close();

                    return intSampleInterv;
                }

                
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion

        #region ISerializable 成员

        /// <summary>
        /// Keys must match GetObjectData exactly, and several differ from the property names; for
        /// example, AverageDataQueryTime is stored as AverageMazMinReceiveTime. Values are read in
        /// this order. A missing key logs the error and stops the rest, leaving later fields at
        /// their initializer values.
        /// </summary>
        public KJAReceiveSetting(SerializationInfo info, StreamingContext context)
        {
            try
            {
                m_AverageDataReceiveTime = info.GetInt32("AverageMazMinReceiveTime");
                m_AverageDataQuerySegment = info.GetInt32("AverageMazMinReceiveTimeSegment");
                m_HistoryDataQuerySegment = info.GetInt32("HistoryDataReceiveTimeSegment");
                m_IsUpdate = info.GetBoolean("IsUpdate");
                m_ListVGroupBy = info.GetString("ListVGroupBy");
                try
                {
                    // A null symbol was saved as a null array, so .Length throws and the inner
                    // catch yields null; an empty or unreadable array also yields null. The field
                    // is set directly, bypassing the setter's default-symbol fallback.
                    byte[] BytesSimpleMarkerSym = (byte[])info.GetValue("SimpleMarkerSymbol",typeof(byte[]));

                    if (BytesSimpleMarkerSym.Length != 0)
                        m_pSimpleMarkerSymbol = LoadSimpleMarkerSymbolFromBlod(BytesSimpleMarkerSym);
                    else
                        m_pSimpleMarkerSymbol = null;
                }
                catch (Exception)
                {
                    m_pSimpleMarkerSymbol = null;
                }

                m_ReceiveDataRadio = info.GetInt32("ReceiveDataRadio");
                m_UserLoginID = info.GetString("UserLoginID");
                m_RealDataQuerySegment = info.GetInt32("RealDataReceiveTimeSegment");
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }
        #endregion

        #region ClassVariables
        public int ReceiveDataRadio
        {
            get
            {
                return m_ReceiveDataRadio;
            }
            set
            {
                m_ReceiveDataRadio = value;
            }
        }

        public string ListVGroupBy
        {
            get
            {
                return m_ListVGroupBy;
            }
            set
            {
                m_ListVGroupBy = value;
            }
        }

        public int RealDataQuerySegment
        {
            get
            {
                return m_RealDataQuerySegment;
            }
            set
            {
                m_RealDataQuerySegment = value;
            }
        }

        public int HistoryDataQuerySegment
        {
            get
            {
                return m_HistoryDataQuerySegment;
            }
            set
            {
                m_HistoryDataQuerySegment = value;
            }
        }

        public int AverageDataQueryTime
        {
            get
            {
                return m_AverageDataReceiveTime;
            }
            set
            {
                m_AverageDataReceiveTime = value;
            }
        }

        public int AverageDataQuerySegment
        {
            get
            {
                return m_AverageDataQuerySegment;
            }
            set
            {
                m_AverageDataQuerySegment = value;
            }
        }

        public ISimpleMarkerSymbol SimpleMarkerSymbol
        {
            get
            {
                return m_pSimpleMarkerSymbol;
            }
            // Assigning null installs a default 8-point outlined marker instead. A null field
            // therefore comes only from the initial state or from deserialization.
            set
            {
                if (value != null)
                {
                    m_pSimpleMarkerSymbol = value;
                }
                else
                {
                    ISimpleMarkerSymbol pSimpleMarkerSymbol = new SimpleMarkerSymbolClass();
                    IRgbColor pColor = new RgbColorClass();
                    pColor.Red = 120;
                    pColor.Blue = 0;
                    pColor.Green = 200;
                    pSimpleMarkerSymbol.Color = pColor;
                    pSimpleMarkerSymbol.Outline = true;
                    pSimpleMarkerSymbol.Size = 8;

                    m_pSimpleMarkerSymbol = pSimpleMarkerSymbol;
                }
            }
        }

        /// <summary>
        /// Saves the symbol through its IPersistStream interface into an XML stream and returns
        /// those bytes. A null symbol, or one without IPersistStream, throws inside; the error is
        /// logged and null is returned.
        /// </summary>
        public static byte[] SaveSimpleMarkerSymbolToBlod(ISimpleMarkerSymbol pSimpleMarkerSym)
        {
            try
            {
                IPersistStream pPreserveStream = pSimpleMarkerSym as IPersistStream;
                IXMLStream pXmlStream = new XMLStreamClass() as IXMLStream;
                //存储
                pPreserveStream.Save(pXmlStream as IStream, 0);

                return pXmlStream.SaveToBytes();
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return null;
            }
        }

        /// <summary>
        /// Reverse of SaveSimpleMarkerSymbolToBlod: loads the bytes into an XML stream and lets a
        /// new SimpleMarkerSymbolClass read itself from it. If loading fails, the error is logged
        /// and null is returned.
        /// </summary>
        public static ISimpleMarkerSymbol LoadSimpleMarkerSymbolFromBlod(byte[] BytesSimpleMarkerSymbol)
        {
            try
            {
                ISimpleMarkerSymbol pSimpleMarkerSymbol = new SimpleMarkerSymbolClass();
                IXMLStream pXmlStream = new XMLStreamClass();

                pXmlStream.LoadFromBytes(ref BytesSimpleMarkerSymbol);
                IPersistStream pPreserveStream = pSimpleMarkerSymbol as IPersistStream;
                pPreserveStream.Load(pXmlStream as IStream);

                pXmlStream.Reset();

                return pSimpleMarkerSymbol;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return null;
            }
        }

        public string UserLoginID
        {
            get
            {
                return m_UserLoginID;
            }
            set
            {
                m_UserLoginID = value;
            }
        }

        #region ICompSettingInfo 成员
        public bool IsUpdate
        {
            get
            {
                return m_IsUpdate;
            }
            // Any assignment sets the flag true, whatever value is given; SaveToDB is what resets
            // it to false.
            set
            {
                m_IsUpdate = true;
            }
        }

        #endregion
        #endregion

        #region ClassPublicFunctions
        public bool SaveToDB()
        {
            try
            {
                string strLayerFullName = ZipClassName.GetLayerFullName(EnumLayerName.ClientAttribute);
                using (SqlConnection pSqlConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    MemoryStream pKJPanelSettingMemoryStream = new MemoryStream();
                    BinaryFormatter pBinaryFormatter = new BinaryFormatter();
                    pBinaryFormatter.Serialize(pKJPanelSettingMemoryStream, this);

                    //判断该行是否已经存储过配置
                    string SqlReadClientSettings = "SELECT LoginID FROM " + strLayerFullName + " WHERE LoginID=@LoginID";
                    SqlCommand pSqlCommand = new SqlCommand(SqlReadClientSettings, pSqlConnection);
                    pSqlCommand.Parameters.AddWithValue("@LoginID", m_UserLoginID ?? string.Empty);
                    pSqlConnection.Open();
                    object pObject = pSqlCommand.ExecuteScalar();
                    if (pObject != null && pObject.ToString() != "")
                    {
                        //用户存储过客户端配置
                        SqlReadClientSettings = "UPDATE " + strLayerFullName + " SET KJPannelSetting=@KJPannelSetting WHERE LoginID=@LoginID";
                    }
                    else
                    {
                        //新建用户配置
                        SqlReadClientSettings = "INSERT INTO " + strLayerFullName + "(LoginID,KJPannelSetting) VALUES(@LoginID,@KJPannelSetting)";
                    }
                    pSqlCommand.CommandText = SqlReadClientSettings;
                    pSqlCommand.Parameters.Add("@KJPannelSetting", SqlDbType.Image);
                    pSqlCommand.Parameters["@KJPannelSetting"].Value = pKJPanelSettingMemoryStream.ToArray();
                    pSqlCommand.ExecuteNonQuery();

                    pKJPanelSettingMemoryStream.Close();
                    pSqlConnection.Close();
                }

                m_IsUpdate = false;

                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// Opens the settings form modally; the form is not given this instance. Returns true once
        /// the dialog closes, or false if showing it throws.
        /// </summary>
        public bool ShowSetting()
        {
            try
            {
                frmKJAClientSetting fKJAClientSetting = new frmKJAClientSetting();
                fKJAClientSetting.ShowDialog();
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }


        /// <summary>
        /// Modeless variant owned by ParentForm; it returns as soon as the form is shown.
        /// </summary>
        public bool ShowSetting(Form ParentForm)
        {
            try
            {
                frmKJAClientSetting fKJAClientSetting = new frmKJAClientSetting();

                fKJAClientSetting.Show(ParentForm);

                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        #region ISerializable 成员
        /// <summary>
        /// Writes the fields under the keys the deserialization constructor reads. The symbol goes
        /// in as XML-stream bytes, or as null if conversion fails. An exception midway is logged
        /// and leaves later keys unwritten, so loading stops at the first missing key.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("ReceiveDataRadio", this.ReceiveDataRadio);
                info.AddValue("RealDataReceiveTimeSegment", this.RealDataQuerySegment);
                info.AddValue("HistoryDataReceiveTimeSegment", this.HistoryDataQuerySegment);
                info.AddValue("AverageMazMinReceiveTime", this.AverageDataQueryTime);
                info.AddValue("AverageMazMinReceiveTimeSegment", this.AverageDataQuerySegment);
                byte[] BytesSimpleMarkerSymbol = SaveSimpleMarkerSymbolToBlod(m_pSimpleMarkerSymbol);
                info.AddValue("SimpleMarkerSymbol", BytesSimpleMarkerSymbol);
                info.AddValue("ListVGroupBy", m_ListVGroupBy);
                info.AddValue("IsUpdate", m_IsUpdate);
                info.AddValue("UserLoginID", m_UserLoginID);

            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Matches by full type name only, ignoring the assembly name. Any other name throws
        /// SerializationException.
        /// </summary>
        private sealed class KJAReceiveSettingBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(KJAReceiveSetting).FullName)
                {
                    return typeof(KJAReceiveSetting);
                }
                if (typeName == typeof(byte[]).FullName)
                {
                    return typeof(byte[]);
                }
                throw new SerializationException("Unexpected type in stored setting: " + typeName);
            }
        }
    }
}

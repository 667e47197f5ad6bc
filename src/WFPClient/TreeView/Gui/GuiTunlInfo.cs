/*
 * Finds the tunnel polyline for a working face in one of two ways. The first reads a tunnel
 * centreline by OBJECTID from the auxiliary tunnel layer in the map, and for user-created faces
 * cuts it down to a vertex range taken from the face-tunnel attribute table. The second reads a
 * serialized machine or wind tunnel polyline from the working-face table. Almost every lookup
 * catches its own failures and returns null or -1, so ProTunlLine may be null after either
 * constructor. The layer and polyline helpers are static and can be called without an instance.
 */
using System;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.ZipName;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 在图上显示的回采工作面对应的System_TN 信息
    /// </summary>
    internal class GuiTunlInfo
    {
        //的巷道树唯一标识码
        protected string m_strTunlID;
        protected IPolyline m_TunlLine;
        protected IMap m_Map;
        protected IFeatureLayer m_TunlLayer;
        /// <summary>
        /// Assigned only by FunGetLine when the OBJECTID query finds a feature; the second
        /// constructor never sets it.
        /// </summary>
        protected IFeature m_TunlFeature;

        protected GuiWKFaceBaseInfo m_WKFaceBaseInfo;

        public IPolyline ProTunlLine
        {
            get { return m_TunlLine; }
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strTunlID">巷道编号</param>
        /// <param name="pMap">地图对象</param>
        /// <param name="pWKFaceInfo">工作面信息</param>
        public GuiTunlInfo(string strTunlID, IMap pMap, GuiWKFaceBaseInfo pWKFaceInfo)
        {
            m_strTunlID = strTunlID;
            m_Map = pMap;
            // Null when no layer with this dataset name is in the map, which later makes
            // FunGetLine return null.
            m_TunlLayer = FunGetLayer(ZipClassName.GetLayerFullName(EnumLayerName.AuxSystemTunnel, EnumGeometryType.POLYLINE), pMap) as IFeatureLayer;
            m_WKFaceBaseInfo = pWKFaceInfo;

            // Must run after m_TunlLayer is assigned, because FunGetLine reads that field rather
            // than its pMap argument.
            m_TunlLine = FunGetLine(m_strTunlID, m_Map, pWKFaceInfo);
        }
        public GuiTunlInfo(IMap pMap, GuiWKFaceBaseInfo pWKFaceInfo, EnumGuiWKFaceTunlState pTunnlType)
        {
            m_Map = pMap;
            m_TunlLayer = FunGetLayer(ZipClassName.GetLayerFullName(EnumLayerName.AuxSystemTunnel, EnumGeometryType.POLYLINE), pMap) as IFeatureLayer;
            m_WKFaceBaseInfo = pWKFaceInfo;
            // Any state other than ItemMTunl falls through to the wind polyline.
            if (pTunnlType == EnumGuiWKFaceTunlState.ItemMTunl)
            {
                m_TunlLine = FunGetMachinePolyline(pWKFaceInfo.WorkFaceCode);
            }
            else
            {
                m_TunlLine = FunGetWindPolyLine(pWKFaceInfo.WorkFaceCode);
            }
        }
        /// <summary>
        /// 通过ID和地图获取当前工作面的巷道中线
        /// </summary>
        /// <param name="strTunlID"></param>
        /// <param name="pMap"></param>
        /// <returns></returns>
        private IPolyline FunGetLine(string strTunlID, IMap pMap, GuiWKFaceBaseInfo pWKFaceInfo)
        {
            IFeatureLayer pFeatureLayer;
            IFeatureClass pFeatureClass;
            if (m_TunlLayer != null)
            {
                pFeatureLayer = m_TunlLayer;
                pFeatureClass = pFeatureLayer.FeatureClass;
            }
            else
            {
                return null;
            }
            //构造查询
            IQueryFilter pFilter = new QueryFilterClass();//IQueryFilter查询
            int nTunlID;
            // A non-numeric ID such as "12a" yields null; "15" becomes the filter OBJECTID=15.
            if (!int.TryParse(strTunlID, out nTunlID))
            {
                return null;
            }
            pFilter.WhereClause = @"OBJECTID=" + nTunlID.ToString();
            IFeatureCursor pFeatureCursor = pFeatureClass.Search(pFilter, false);
            // Only the first feature returned by the cursor is used.
            IFeature pFeature = pFeatureCursor.NextFeature();
            if (pFeature != null)
            {
                m_TunlFeature = pFeature;
                //需要判断巷道类型：如果是用户自定义的巷道，需要获取工作面属性表辅助坐标点，根据辅助坐标点坐标判断巷道中线上的那两个点是工作面的两个端点
                if (pWKFaceInfo.WorkFaceType == MetadataLib.EnumWorkFaceType.UserCreate)
                {
                    int nStartIndex = -1;
                    int nEndIndex = -1;
                    //查询工作面属性表，获取该工作面的开始和结束的Pnt在巷道中线上的点位序号
                    FunGetPolyLineStartAndEndPntIndex(Convert.ToInt32(strTunlID), pWKFaceInfo.WorkFaceCode, out nStartIndex, out nEndIndex);
                    // With indices -1 and -1, the start is clamped to 0 and the end stays -1, so
                    // an empty polyline is returned rather than null.
                    IPolyline pUserLine = FunGetUserLine(pFeature.Shape as IPolyline, nStartIndex, nEndIndex);
                    return pUserLine;
                }
                else
                {
                    return pFeature.Shape as IPolyline;
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Copies the vertices from StartVerticIndex to EndVerticIndex inclusive into a new
        /// polyline, clamping both ends to the source. For a 10-point line with start 2 and end 20,
        /// the end becomes 9 and points 2 to 9 (eight points) are copied. If start is greater than
        /// end, the result is empty.
        /// </summary>
        private IPolyline FunGetUserLine(IPolyline pLine, int StartVerticIndex, int EndVerticIndex)
        {
            IPointCollection pPntCln = (IPointCollection)pLine;
            IPointCollection pNewPline = new PolylineClass();
            IPoint pPnt;
            // Passing Type.Missing for both the before and after arguments makes AddPoint append
            // at the end.
            object o1 = Type.Missing;
            object o2 = Type.Missing;

            if (StartVerticIndex < 0)
            {
                StartVerticIndex = 0;
            }
            if(EndVerticIndex>pPntCln.PointCount-1)
            {
                EndVerticIndex = pPntCln.PointCount - 1;
            }
            for (int t = StartVerticIndex; t <= EndVerticIndex; t++)
            {
                pPnt = pPntCln.get_Point(t);
                pNewPline.AddPoint(pPnt, ref o1, ref o2);
            }
            return pNewPline as IPolyline;
        }

        /// <summary>
        /// 根据巷道编号 工作面编码查询出起始位置
        /// </summary>
        /// <param name="TunlCode"></param>
        /// <param name="strWKFaceCode"></param>
        /// <param name="StartIndex"></param>
        /// <param name="EndIndex"></param>
        private void FunGetPolyLineStartAndEndPntIndex(int TunlCode, string strWKFaceCode, out int StartIndex, out int EndIndex)
        {
            try
            {
                StartIndex = -1;
                EndIndex = -1;
                using (System.Data.SqlClient.SqlConnection pConnection = new System.Data.SqlClient.SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    System.Data.SqlClient.SqlCommand sqlCommand = pConnection.CreateCommand();
                    // In SQL Server each underscore matches exactly one character, so a CoalTunID
                    // matches when it is the face code followed by any two characters. TunID is
                    // compared as the integer code.
                    string strQuery = @"SELECT * FROM " + ZipClassName.GetLayerFullName(EnumLayerName.AuxSystemWorkFaceTunlAttr) + " WHERE CoalTunID LIKE @WKFaceCode + '__' AND TunID=" + TunlCode.ToString();
                    sqlCommand.CommandText = strQuery;
                    sqlCommand.Parameters.AddWithValue("@WKFaceCode", (object)strWKFaceCode ?? string.Empty);
                    pConnection.Open();

                    System.Data.SqlClient.SqlDataReader pReader;
                    pReader = sqlCommand.ExecuteReader();
                    // If several rows match, the indices come from the last row read.
                    while (pReader.Read())
                    {
                        // A NULL or non-int column makes this cast throw, and the catch below then
                        // resets both indices to -1.
                        StartIndex= (int)pReader["TunStart"];
                        EndIndex = (int)pReader["TunEnd"];
                    }
                    pConnection.Close();
                }
            }
            catch
            {
                StartIndex = -1;
                EndIndex = -1;
            }
        }

        /// <summary>
        /// 通过名称和地图对象获取图层
        /// </summary>
        /// <param name="strLayerName"></param>
        /// <param name="pMap"></param>
        /// <returns></returns>
        public static ILayer FunGetLayer(string strLayerName, IMap pMap)
        {
            try
            {
                ILayer pReturnLayer = null;
                // Only the layers returned by IMap.get_Layer are checked, and the dataset name is
                // compared without regard to case.
                for (int i = 0; i < pMap.LayerCount; i++)
                {
                    pReturnLayer = pMap.get_Layer(i);
                    if (pReturnLayer is IFeatureLayer)
                    {
                        IFeatureLayer pTestLayer = (IFeatureLayer)pReturnLayer;
                        IDataset pTestDataset = (IDataset)pTestLayer.FeatureClass;
                        // A feature layer without a feature class throws here, and the catch then
                        // ends the whole search with null even if a later layer would match.
                        if (pTestDataset.Name.ToUpper() == strLayerName.ToUpper())
                        {
                            return pReturnLayer;
                        }
                    }
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 从二进制数据中获取Geometry对象
        /// </summary>
        /// <param name="pGeoBtyes"></param>
        /// <returns></returns>
        private static IGeometry FunGetGeometryFromBytes(ref byte[] pGeoBtyes)
        {
            try
            {
                // The bytes must hold a polyline persisted as an ESRI XML stream; they are loaded
                // into a new PolylineClass. Null or malformed bytes throw, and the catch returns
                // null.
                ESRI.ArcGIS.esriSystem.IXMLStream pXmlStream = new ESRI.ArcGIS.esriSystem.XMLStreamClass();
                ESRI.ArcGIS.esriSystem.IPersistStream ipPerStrm = new PolylineClass();
                
                pXmlStream.LoadFromBytes(ref pGeoBtyes);
                ipPerStrm.Load(pXmlStream as ESRI.ArcGIS.esriSystem.IStream);
                return ipPerStrm as IGeometry;
            }
            catch
            {
                return null;
            }
        }

        public static IPolyline FunGetWindPolyLine(string strWKFaceCode)
        {
            try
            {
                // Differs from FunGetMachinePolyline only in the column it reads.
                System.Data.SqlClient.SqlConnection pSqlConn = new System.Data.SqlClient.SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                System.Data.SqlClient.SqlCommand sqlCommand = pSqlConn.CreateCommand();
                string strQuery = @"SELECT WindTunPolyline FROM " + ZipClassName.GetLayerFullName(EnumLayerName.DataSDWKFace) + " WHERE CoalFaceID=@WKFaceCode";
                byte[] pPolylineBytes = null;
                IPolyline pPolyline;
                using (pSqlConn)
                {

                    sqlCommand.CommandText = strQuery;
                    sqlCommand.Parameters.AddWithValue("@WKFaceCode", (object)strWKFaceCode ?? string.Empty);
                    pSqlConn.Open();
                    // ExecuteScalar gives null when no face matches, which leads to a null
                    // geometry; a DBNull value fails the cast and is caught, also giving null.
                    pPolylineBytes = (byte[])sqlCommand.ExecuteScalar();
                    pSqlConn.Close();
                }
                pPolyline = FunGetGeometryFromBytes(ref pPolylineBytes) as IPolyline;
                return pPolyline;
            }
            catch
            {
                return null;
            }
        }
        public static IPolyline FunGetMachinePolyline(string strWKFaceCode)
        {
            try
            {
                System.Data.SqlClient.SqlConnection pSqlConn = new System.Data.SqlClient.SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                System.Data.SqlClient.SqlCommand sqlCommand = pSqlConn.CreateCommand();
                // The same steps as FunGetWindPolyLine, reading the machine tunnel column instead.
                string strQuery = @"SELECT MachineTunPolyline FROM " + ZipClassName.GetLayerFullName(EnumLayerName.DataSDWKFace) + " WHERE CoalFaceID=@WKFaceCode";
                byte[] pPolylineBytes = null;
                IPolyline pPolyline;
                using (pSqlConn)
                {

                    sqlCommand.CommandText = strQuery;
                    sqlCommand.Parameters.AddWithValue("@WKFaceCode", (object)strWKFaceCode ?? string.Empty);
                    pSqlConn.Open();
                    pPolylineBytes = (byte[])sqlCommand.ExecuteScalar();
                    pSqlConn.Close();
                }
                pPolyline = FunGetGeometryFromBytes(ref pPolylineBytes) as IPolyline;
                return pPolyline;
            }
            catch
            {
                return null;
            }
        }
    }
}

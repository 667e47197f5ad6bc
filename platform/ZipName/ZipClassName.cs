/*
 * Maps layer and table enums to their database names and holds the current mine code, taking it
 * from the host or else from the configuration file.
 */
using System;
using System.Reflection;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.ZipName
{
    /// <summary>
    /// 图层几何类型；同一几何的不同写法取同一个值。
    /// </summary>
    public enum EnumGeometryType
    {
        PointGeometry = 1,
        PointType = 1,
        Line = 2,
        LINE = 2,
        PolyLine = 2,
        POLYLINE = 2,
        LayerGeoLine = 2,
        Polygon = 3
    }

    /// <summary>
    /// 当前矿井信息
    /// </summary>
    public class MineInfo
    {
        private string m_MineCode;
        private string m_MineName;
        public MineInfo(string MineCode, string MineName)
        {
            m_MineCode = MineCode;
            m_MineName = MineName;
        }
        public string MineCode { get { return m_MineCode; } }
        public string MineName { get { return m_MineName; } }
    }

    /// <summary>
    /// 表名、图层名与当前矿井
    /// </summary>
    public static partial class ZipClassName
    {
        private static string m_MineCode = null;
        /// <summary>
        /// 当前矿井编码：宿主设置，否则取配置文件
        /// </summary>
        public static string MineCode
        {
            // While no value is set, each get re-reads MineCode from the configuration; WFPHost's
            // Main sets it from its second argument, and assigning null restores the configuration
            // lookup.
            get { return m_MineCode ?? MSRPBaseConfig.Instance.GetSetting("MineCode"); }
            set { m_MineCode = value; }
        }
        public static MineInfo MineInfo
        {
            // Builds a new MineInfo on each call; MineName always comes from the configuration,
            // even when the host set MineCode.
            get { return new MineInfo(MineCode, MSRPBaseConfig.Instance.GetSetting("MineName")); }
        }
        public static string GetLayerFullName(EnumLayerName LayerName)
        {
            //同值的多个名称指同一张表：取最先声明的名称
            foreach (FieldInfo field in typeof(EnumLayerName).GetFields(BindingFlags.Public | BindingFlags.Static))
                if ((EnumLayerName)field.GetValue(null) == LayerName)
                    return field.Name;
            // Reached only when no declared field has this value, for example a number cast to the
            // enum, which then prints as that number.
            return LayerName.ToString();
        }
        /// <summary>
        /// 地图中的图层名：与其数据表同名
        /// </summary>
        public static string GetLayerFullName(EnumLayerName LayerName, EnumGeometryType GeometryType)
        {
            // The geometry type does not enter the name: Tunnel with PolyLine gives the same name
            // as Tunnel alone.
            return GetLayerFullName(LayerName);
        }
    }
}

/*
 * Finds a feature layer by name by scanning the map's top-level layers and comparing names
 * case-insensitively; the first match wins.
 */
using System;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 地图图层查找
    /// </summary>
    public static class MapLayerAOUtil
    {
        /// <summary>
        /// 按图层名在地图中查找要素图层，找不到返回 null
        /// </summary>
        public static IFeatureLayer FindFeatureLayerByNameFromMap(IMap Map, string LayerName)
        {
            if (Map == null) return null;
            for (int i = 0; i < Map.LayerCount; i++)
            {
                // Layers that are not feature layers are skipped even when the name matches.
                IFeatureLayer layer = Map.get_Layer(i) as IFeatureLayer;
                if (layer != null && string.Compare(layer.Name, LayerName, true) == 0)
                    return layer;
            }
            return null;
        }
    }
}

// Stand-in for ESRI ArcGIS Engine (not available here): the map a host opens, read from a plain text map file.
//
// Map file format (UTF-8 text, one record a line, fields separated by '|', spaces around them ignored;
// blank lines and lines starting with '#' are skipped):
//   LAYER|<layer name>|POINT          a feature layer; its name is also its feature class (dataset) name
//   LAYER|<layer name>|POLYLINE
//   FEATURE|<OBJECTID>|<x y;x y;...>|<FIELD>=<value>|<FIELD>=<value>...
//                                     a feature of the last LAYER above it: its integer OBJECTID, its vertices
//                                     (one for a point, two or more for a polyline; invariant-culture numbers)
//                                     and any attributes as text. A field a feature does not give is DBNull.
// Example:
//   LAYER|MM_KJAPartNode_PT|POINT
//   FEATURE|1|100 200|CODE=001A01|TYPE=1|Name=1号瓦斯
//   LAYER|MM_AuxSystemTunnel_L|POLYLINE
//   FEATURE|7|0 0;300 0;300 150
using System;
using System.Globalization;
using System.IO;
using System.Text;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public partial class MapClass
    {
        public static MapClass LoadFromFile(string path)
        {
            MapClass map = new MapClass();
            MemFeatureClass featureClass = null;
            bool isPoint = false;
            string[] lines = File.ReadAllLines(path, Encoding.UTF8);
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] parts = line.Split('|');
                for (int i = 0; i < parts.Length; i++) parts[i] = parts[i].Trim();
                string where = path + ", line " + (n + 1) + ": ";

                if (parts[0] == "LAYER" && parts.Length == 3 && (parts[2] == "POINT" || parts[2] == "POLYLINE"))
                {
                    featureClass = new MemFeatureClass(parts[1]);
                    isPoint = parts[2] == "POINT";
                    FeatureLayerClass layer = new FeatureLayerClass();
                    layer.Name = parts[1];
                    layer.FeatureClass = featureClass;
                    map.AddLayer(layer);
                }
                else if (parts[0] == "FEATURE" && parts.Length >= 3)
                {
                    if (featureClass == null) throw new FormatException(where + "FEATURE before any LAYER.");
                    int oid = int.Parse(parts[1], CultureInfo.InvariantCulture);
                    PolylineClass polyline = new PolylineClass();
                    polyline.Vertices = GeometryText.Parse(parts[2]);
                    IGeometry shape = polyline;
                    if (isPoint)
                    {
                        if (polyline.Vertices.Count != 1) throw new FormatException(where + "a point has one vertex.");
                        PointClass point = new PointClass();
                        point.X = polyline.Vertices[0][0];
                        point.Y = polyline.Vertices[0][1];
                        shape = point;
                    }
                    else if (polyline.Vertices.Count < 2)
                    {
                        throw new FormatException(where + "a polyline has two or more vertices.");
                    }
                    MemFeature feature = featureClass.CreateFeature(oid, shape);
                    for (int i = 3; i < parts.Length; i++)
                    {
                        int eq = parts[i].IndexOf('=');
                        if (eq <= 0) throw new FormatException(where + "attribute is not FIELD=value: " + parts[i]);
                        int field = featureClass.AddField(parts[i].Substring(0, eq).Trim());
                        feature.set_Value(field, parts[i].Substring(eq + 1).Trim());
                    }
                }
                else
                {
                    throw new FormatException(where + "not a LAYER or FEATURE record.");
                }
            }
            return map;
        }
    }
}

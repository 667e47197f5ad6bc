// Stand-in for ESRI ArcGIS Engine (not available here): only the members the WFP client calls.
// Geometry: points, polylines, a polygon (the buffer of a point) and envelopes, in map units.
// Persisted form (IPersistStream, through XMLStreamClass): UTF-8 text of the vertices,
// "x y;x y;..." with invariant-culture numbers (a point is one "x y"; an empty geometry is "").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geometry
{
    public enum esriSegmentExtension
    {
        esriNoExtension = 0
    }

    public interface IGeometry
    {
        bool IsEmpty { get; }
        IEnvelope Envelope { get; }
    }

    public interface IPoint : IGeometry
    {
        double X { get; set; }
        double Y { get; set; }
    }

    public interface ICurve : IGeometry
    {
        double Length { get; }
        void QueryPoint(esriSegmentExtension extension, double distanceAlongCurve, bool asRatio, IPoint outPoint);
    }

    public interface IPolyline : ICurve
    {
    }

    public interface IPolygon : IGeometry
    {
    }

    public interface IPointCollection
    {
        int PointCount { get; }
        IPoint get_Point(int i);
        void AddPoint(IPoint inPoint, ref object before, ref object after);
    }

    public interface IPointCollection4 : IPointCollection
    {
    }

    public interface IEnvelope : IGeometry
    {
        double XMin { get; set; }
        double YMin { get; set; }
        double XMax { get; set; }
        double YMax { get; set; }
        void Expand(double dx, double dy, bool asRatio);
    }

    public interface IRelationalOperator
    {
        bool Contains(IGeometry other);
    }

    public interface ITopologicalOperator
    {
        IGeometry Buffer(double distance);
    }

    public class PointClass : IPoint, ITopologicalOperator, IPersistStream
    {
        private double m_X = double.NaN;
        private double m_Y = double.NaN;

        public double X { get { return m_X; } set { m_X = value; } }
        public double Y { get { return m_Y; } set { m_Y = value; } }

        public bool IsEmpty
        {
            get { return double.IsNaN(m_X) || double.IsNaN(m_Y); }
        }

        public IEnvelope Envelope
        {
            get
            {
                EnvelopeClass env = new EnvelopeClass();
                if (!IsEmpty) env.PutCoords(m_X, m_Y, m_X, m_Y);
                return env;
            }
        }

        // The buffer of a point is a 72-sided polygon around it.
        public IGeometry Buffer(double distance)
        {
            PolygonClass polygon = new PolygonClass();
            if (IsEmpty) return polygon;
            for (int i = 0; i < 72; i++)
            {
                double a = Math.PI * 2 * i / 72;
                polygon.Vertices.Add(new double[] { m_X + distance * Math.Cos(a), m_Y + distance * Math.Sin(a) });
            }
            return polygon;
        }

        public void Load(IStream pstm)
        {
            List<double[]> v = GeometryText.Parse(XMLStreamClass.ReadText(pstm));
            if (v.Count > 1) throw new FormatException("A point has one vertex.");
            m_X = v.Count == 0 ? double.NaN : v[0][0];
            m_Y = v.Count == 0 ? double.NaN : v[0][1];
        }

        public void Save(IStream pstm, int fClearDirty)
        {
            List<double[]> v = new List<double[]>();
            if (!IsEmpty) v.Add(new double[] { m_X, m_Y });
            XMLStreamClass.WriteText(pstm, GeometryText.Format(v));
        }
    }

    public class PolylineClass : IPolyline, IPointCollection4, IPersistStream
    {
        internal List<double[]> Vertices = new List<double[]>();

        public bool IsEmpty
        {
            get { return Vertices.Count == 0; }
        }

        public IEnvelope Envelope
        {
            get { return EnvelopeClass.Of(Vertices); }
        }

        public double Length
        {
            get
            {
                double len = 0;
                for (int i = 1; i < Vertices.Count; i++)
                    len += SegmentLength(i);
                return len;
            }
        }

        // The point at distanceAlongCurve from the start (a ratio of the length when asRatio);
        // without extension a distance beyond either end gives that end.
        public void QueryPoint(esriSegmentExtension extension, double distanceAlongCurve, bool asRatio, IPoint outPoint)
        {
            if (Vertices.Count == 0) throw new InvalidOperationException("The polyline is empty.");
            double d = asRatio ? distanceAlongCurve * Length : distanceAlongCurve;
            for (int i = 1; i < Vertices.Count; i++)
            {
                double seg = SegmentLength(i);
                if (d <= seg && seg > 0)
                {
                    double t = d < 0 ? 0 : d / seg;
                    outPoint.X = Vertices[i - 1][0] + (Vertices[i][0] - Vertices[i - 1][0]) * t;
                    outPoint.Y = Vertices[i - 1][1] + (Vertices[i][1] - Vertices[i - 1][1]) * t;
                    return;
                }
                d -= seg;
            }
            double[] last = Vertices[Vertices.Count - 1];
            outPoint.X = last[0];
            outPoint.Y = last[1];
        }

        public int PointCount
        {
            get { return Vertices.Count; }
        }

        public IPoint get_Point(int i)
        {
            PointClass p = new PointClass();
            p.X = Vertices[i][0];
            p.Y = Vertices[i][1];
            return p;
        }

        /// <summary>
        /// The before and after arguments are ignored and the vertex always goes at the end; ArcGIS
        /// inserts it at the given index when one is passed.
        /// </summary>
        public void AddPoint(IPoint inPoint, ref object before, ref object after)
        {
            Vertices.Add(new double[] { inPoint.X, inPoint.Y });
        }

        public void Load(IStream pstm)
        {
            Vertices = GeometryText.Parse(XMLStreamClass.ReadText(pstm));
        }

        public void Save(IStream pstm, int fClearDirty)
        {
            XMLStreamClass.WriteText(pstm, GeometryText.Format(Vertices));
        }

        private double SegmentLength(int i)
        {
            double dx = Vertices[i][0] - Vertices[i - 1][0];
            double dy = Vertices[i][1] - Vertices[i - 1][1];
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }

    /// <summary>
    /// Unlike the ArcGIS polygon, this one only reports IsEmpty and Envelope: it offers no point
    /// collection, no persistence and no IRelationalOperator, so a buffer can be measured but not
    /// tested for containment.
    /// </summary>
    internal class PolygonClass : IPolygon
    {
        internal List<double[]> Vertices = new List<double[]>();

        public bool IsEmpty
        {
            get { return Vertices.Count == 0; }
        }

        public IEnvelope Envelope
        {
            get { return EnvelopeClass.Of(Vertices); }
        }
    }

    public class EnvelopeClass : IEnvelope, IRelationalOperator
    {
        private double m_XMin = double.NaN, m_YMin = double.NaN, m_XMax = double.NaN, m_YMax = double.NaN;

        public double XMin { get { return m_XMin; } set { m_XMin = value; } }
        public double YMin { get { return m_YMin; } set { m_YMin = value; } }
        public double XMax { get { return m_XMax; } set { m_XMax = value; } }
        public double YMax { get { return m_YMax; } set { m_YMax = value; } }

        public bool IsEmpty
        {
            get { return double.IsNaN(m_XMin) || double.IsNaN(m_YMin) || double.IsNaN(m_XMax) || double.IsNaN(m_YMax); }
        }

        public IEnvelope Envelope
        {
            get
            {
                EnvelopeClass env = new EnvelopeClass();
                env.PutCoords(m_XMin, m_YMin, m_XMax, m_YMax);
                return env;
            }
        }

        // asRatio: width and height scaled by dx and dy about the centre; otherwise dx and dy added on each side.
        public void Expand(double dx, double dy, bool asRatio)
        {
            if (asRatio)
            {
                double cx = (m_XMin + m_XMax) / 2, cy = (m_YMin + m_YMax) / 2;
                double hw = (m_XMax - m_XMin) / 2 * dx, hh = (m_YMax - m_YMin) / 2 * dy;
                PutCoords(cx - hw, cy - hh, cx + hw, cy + hh);
            }
            else
            {
                PutCoords(m_XMin - dx, m_YMin - dy, m_XMax + dx, m_YMax + dy);
            }
        }

        // True when the other geometry lies inside this envelope (boundary included).
        public bool Contains(IGeometry other)
        {
            if (other == null || IsEmpty || other.IsEmpty) return false;
            IEnvelope e = other.Envelope;
            return e.XMin >= m_XMin && e.XMax <= m_XMax && e.YMin >= m_YMin && e.YMax <= m_YMax;
        }

        internal void PutCoords(double xMin, double yMin, double xMax, double yMax)
        {
            m_XMin = xMin; m_YMin = yMin; m_XMax = xMax; m_YMax = yMax;
        }

        internal void Union(IEnvelope other)
        {
            if (other.IsEmpty) return;
            if (IsEmpty)
            {
                PutCoords(other.XMin, other.YMin, other.XMax, other.YMax);
                return;
            }
            PutCoords(Math.Min(m_XMin, other.XMin), Math.Min(m_YMin, other.YMin), Math.Max(m_XMax, other.XMax), Math.Max(m_YMax, other.YMax));
        }

        internal static EnvelopeClass Of(List<double[]> vertices)
        {
            EnvelopeClass env = new EnvelopeClass();
            foreach (double[] v in vertices)
            {
                EnvelopeClass one = new EnvelopeClass();
                one.PutCoords(v[0], v[1], v[0], v[1]);
                env.Union(one);
            }
            return env;
        }
    }

    // The vertex text "x y;x y;..." shared by the persisted form and the map file.
    internal static class GeometryText
    {
        internal static List<double[]> Parse(string text)
        {
            List<double[]> vertices = new List<double[]>();
            foreach (string part in text.Split(';'))
            {
                if (part.Trim().Length == 0) continue;
                string[] xy = part.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (xy.Length != 2) throw new FormatException("Bad vertex: " + part);
                vertices.Add(new double[] { double.Parse(xy[0], CultureInfo.InvariantCulture), double.Parse(xy[1], CultureInfo.InvariantCulture) });
            }
            return vertices;
        }

        internal static string Format(List<double[]> vertices)
        {
            StringBuilder sb = new StringBuilder();
            foreach (double[] v in vertices)
            {
                if (sb.Length > 0) sb.Append(';');
                sb.Append(v[0].ToString("R", CultureInfo.InvariantCulture)).Append(' ').Append(v[1].ToString("R", CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }
    }
}

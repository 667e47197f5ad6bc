// Stand-in for ESRI ArcGIS Engine (not available here): only the members the WFP client calls.
// Geodatabase: in-memory feature classes of features with named attributes and a shape,
// searched with a where clause of equality tests joined by AND:
//   FIELD=12   FIELD='text'   A=1 AND B='x'   (field names case-insensitive; '' inside quotes is a quote;
//   a number matches a value that reads as the same number). No clause (or no filter) selects all.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFields
    {
        int FindField(string name);
    }

    public interface IFeature
    {
        IFields Fields { get; }
        object get_Value(int index);
        void set_Value(int index, object value);
        IGeometry Shape { get; }
        IGeometry ShapeCopy { get; }
    }

    public interface IFeatureCursor
    {
        IFeature NextFeature();
    }

    public interface IQueryFilter
    {
        string WhereClause { get; set; }
    }

    public interface IFeatureClass
    {
        IFeatureCursor Search(IQueryFilter filter, bool recycling);
    }

    public interface IDataset
    {
        string Name { get; }
    }

    public class QueryFilterClass : IQueryFilter
    {
        private string m_WhereClause = string.Empty;

        public string WhereClause
        {
            get { return m_WhereClause; }
            set { m_WhereClause = value ?? string.Empty; }
        }
    }

    // The field list of a feature class; OBJECTID is always field 0.
    internal class MemFields : IFields
    {
        internal List<string> Names = new List<string>();

        public int FindField(string name)
        {
            for (int i = 0; i < Names.Count; i++)
                if (string.Equals(Names[i], name, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }
    }

    internal class MemFeatureClass : IFeatureClass, IDataset
    {
        private string m_Name;
        internal MemFields Fields = new MemFields();
        internal List<MemFeature> Features = new List<MemFeature>();

        internal MemFeatureClass(string name)
        {
            m_Name = name;
            Fields.Names.Add("OBJECTID");
        }

        public string Name
        {
            get { return m_Name; }
        }

        /// <summary>
        /// The recycling flag is ignored: each NextFeature returns its own stored feature object,
        /// whereas an ArcGIS recycling cursor hands back one reused object whose values change on
        /// each call.
        /// </summary>
        public IFeatureCursor Search(IQueryFilter filter, bool recycling)
        {
            List<string[]> tests = ParseWhere(filter == null ? string.Empty : filter.WhereClause);
            List<IFeature> found = new List<IFeature>();
            foreach (MemFeature f in Features)
                if (Matches(f, tests)) found.Add(f);
            return new MemFeatureCursor(found);
        }

        internal int AddField(string name)
        {
            int i = Fields.FindField(name);
            if (i >= 0) return i;
            Fields.Names.Add(name);
            foreach (MemFeature f in Features) f.Values.Add(DBNull.Value);
            return Fields.Names.Count - 1;
        }

        internal MemFeature CreateFeature(int oid, IGeometry shape)
        {
            MemFeature f = new MemFeature(this, shape);
            for (int i = 0; i < Fields.Names.Count; i++) f.Values.Add(DBNull.Value);
            f.Values[0] = oid;
            Features.Add(f);
            return f;
        }

        // Each test is { field, literal, "s" for a quoted text or "n" for a number }.
        private static List<string[]> ParseWhere(string where)
        {
            List<string[]> tests = new List<string[]>();
            if (where.Trim().Length == 0) return tests;
            Regex test = new Regex(@"^\s*\[?(\w+)\]?\s*=\s*(?:'((?:[^']|'')*)'|([-+]?[0-9.]+))\s*(?:AND\s+|$)", RegexOptions.IgnoreCase);
            string rest = where;
            while (rest.Trim().Length > 0)
            {
                Match m = test.Match(rest);
                if (!m.Success) throw new ArgumentException("Unsupported where clause: " + where);
                if (m.Groups[2].Success)
                    tests.Add(new string[] { m.Groups[1].Value, m.Groups[2].Value.Replace("''", "'"), "s" });
                else
                    tests.Add(new string[] { m.Groups[1].Value, m.Groups[3].Value, "n" });
                rest = rest.Substring(m.Length);
            }
            return tests;
        }

        private bool Matches(MemFeature f, List<string[]> tests)
        {
            foreach (string[] t in tests)
            {
                int i = Fields.FindField(t[0]);
                if (i < 0) throw new ArgumentException("No field " + t[0] + " in " + m_Name);
                object v = f.Values[i];
                if (v == null || v == DBNull.Value) return false;
                string s = Convert.ToString(v, CultureInfo.InvariantCulture);
                if (t[2] == "s")
                {
                    if (s != t[1]) return false;
                }
                else
                {
                    double a, b;
                    if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out a)) return false;
                    b = double.Parse(t[1], CultureInfo.InvariantCulture);
                    if (a != b) return false;
                }
            }
            return true;
        }
    }

    internal class MemFeature : IFeature
    {
        private MemFeatureClass m_Class;
        private IGeometry m_Shape;
        internal List<object> Values = new List<object>();

        internal MemFeature(MemFeatureClass owner, IGeometry shape)
        {
            m_Class = owner;
            m_Shape = shape;
        }

        public IFields Fields
        {
            get { return m_Class.Fields; }
        }

        public object get_Value(int index)
        {
            return Values[index];
        }

        public void set_Value(int index, object value)
        {
            Values[index] = value ?? DBNull.Value;
        }

        public IGeometry Shape
        {
            get { return m_Shape; }
        }

        public IGeometry ShapeCopy
        {
            get
            {
                esriSystem.XMLStreamClass stream = new esriSystem.XMLStreamClass();
                ((esriSystem.IPersistStream)m_Shape).Save(stream, 0);
                // Any shape that is not a point is rebuilt as a polyline here, whereas ArcGIS
                // ShapeCopy clones whatever geometry type the shape has.
                esriSystem.IPersistStream copy = m_Shape is IPoint ? (esriSystem.IPersistStream)new PointClass() : new PolylineClass();
                copy.Load(stream);
                return (IGeometry)copy;
            }
        }
    }

    internal class MemFeatureCursor : IFeatureCursor
    {
        private List<IFeature> m_Features;
        private int m_Next = 0;

        internal MemFeatureCursor(List<IFeature> features)
        {
            m_Features = features;
        }

        public IFeature NextFeature()
        {
            if (m_Next >= m_Features.Count) return null;
            return m_Features[m_Next++];
        }
    }
}

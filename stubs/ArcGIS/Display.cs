// Stand-in for ESRI ArcGIS Engine (not available here): only the members the WFP client calls.
// Display: colours and symbols that keep their settings (nothing is drawn).
// A simple marker symbol persists (IPersistStream, through XMLStreamClass) as UTF-8 text
// "red green blue;size;style;outline", e.g. "255 0 128;10;4;False" (invariant-culture numbers, style as its number).
using System;
using System.Globalization;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public enum esriSimpleMarkerStyle
    {
        esriSMSCircle = 0,
        esriSMSDiamond = 4
    }

    public enum esriRasterOpCode
    {
        esriROPNotXOrPen = 10
    }

    public enum esriScreenCache
    {
        esriNoScreenCache = -1
    }

    public interface IRgbColor
    {
        int Red { get; set; }
        int Green { get; set; }
        int Blue { get; set; }
    }

    public interface ISymbol
    {
        esriRasterOpCode ROP2 { get; set; }
    }

    public interface ISimpleMarkerSymbol
    {
        IRgbColor Color { get; set; }
        double Size { get; set; }
        esriSimpleMarkerStyle Style { get; set; }
        bool Outline { get; set; }
    }

    public interface ILineSymbol
    {
        IRgbColor Color { get; set; }
        double Width { get; set; }
    }

    public interface ITextSymbol
    {
        IRgbColor Color { get; set; }
        double Size { get; set; }
    }

    // Draws on a window; only named by a method of the client that is never called.
    public interface IScreenDisplay
    {
        void StartDrawing(int hDC, short cacheID);
        void SetSymbol(ISymbol sym);
        void DrawPoint(IGeometry point);
        void FinishDrawing();
    }

    public class RgbColorClass : IRgbColor
    {
        private int m_Red, m_Green, m_Blue;
        public int Red { get { return m_Red; } set { m_Red = value; } }
        public int Green { get { return m_Green; } set { m_Green = value; } }
        public int Blue { get { return m_Blue; } set { m_Blue = value; } }
    }

    public class SimpleMarkerSymbolClass : ISimpleMarkerSymbol, ISymbol, IPersistStream
    {
        private IRgbColor m_Color = new RgbColorClass();
        private double m_Size = 8;
        private esriSimpleMarkerStyle m_Style = esriSimpleMarkerStyle.esriSMSCircle;
        private bool m_Outline = false;
        private esriRasterOpCode m_ROP2;

        public IRgbColor Color { get { return m_Color; } set { m_Color = value; } }
        public double Size { get { return m_Size; } set { m_Size = value; } }
        public esriSimpleMarkerStyle Style { get { return m_Style; } set { m_Style = value; } }
        public bool Outline { get { return m_Outline; } set { m_Outline = value; } }
        public esriRasterOpCode ROP2 { get { return m_ROP2; } set { m_ROP2 = value; } }

        public void Load(IStream pstm)
        {
            string[] parts = XMLStreamClass.ReadText(pstm).Split(';');
            if (parts.Length != 4) throw new FormatException("Not a simple marker symbol.");
            string[] rgb = parts[0].Split(' ');
            RgbColorClass color = new RgbColorClass();
            color.Red = int.Parse(rgb[0], CultureInfo.InvariantCulture);
            color.Green = int.Parse(rgb[1], CultureInfo.InvariantCulture);
            color.Blue = int.Parse(rgb[2], CultureInfo.InvariantCulture);
            m_Color = color;
            m_Size = double.Parse(parts[1], CultureInfo.InvariantCulture);
            m_Style = (esriSimpleMarkerStyle)int.Parse(parts[2], CultureInfo.InvariantCulture);
            m_Outline = bool.Parse(parts[3]);
        }

        public void Save(IStream pstm, int fClearDirty)
        {
            string text = string.Format(CultureInfo.InvariantCulture, "{0} {1} {2};{3};{4};{5}",
                m_Color.Red, m_Color.Green, m_Color.Blue, m_Size, (int)m_Style, m_Outline);
            XMLStreamClass.WriteText(pstm, text);
        }
    }

    /// <summary>
    /// ArcGIS line symbols also carry a style and can be persisted; this one keeps only colour and
    /// width and has no IPersistStream.
    /// </summary>
    public class SimpleLineSymbolClass : ILineSymbol
    {
        private IRgbColor m_Color = new RgbColorClass();
        private double m_Width = 1;
        public IRgbColor Color { get { return m_Color; } set { m_Color = value; } }
        public double Width { get { return m_Width; } set { m_Width = value; } }
    }

    public class TextSymbolClass : ITextSymbol
    {
        private IRgbColor m_Color = new RgbColorClass();
        private double m_Size = 8;
        public IRgbColor Color { get { return m_Color; } set { m_Color = value; } }
        public double Size { get { return m_Size; } set { m_Size = value; } }
    }
}

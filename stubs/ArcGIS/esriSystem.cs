// Stand-in for ESRI ArcGIS Engine (not available here): only the members the WFP client calls.
// esriSystem: a byte stream that geometries and symbols are persisted to and loaded from.
// The bytes are UTF-8 text written by the objects themselves (see Geometry.cs and Display.cs).
using System;

namespace ESRI.ArcGIS.esriSystem
{
    public interface IStream
    {
    }

    public interface IPersistStream
    {
        void Load(IStream pstm);
        void Save(IStream pstm, int fClearDirty);
    }

    public interface IXMLStream
    {
        void LoadFromBytes(ref byte[] bytes);
        byte[] SaveToBytes();
        void Reset();
    }

    public class XMLStreamClass : IXMLStream, IStream
    {
        private byte[] m_Bytes = new byte[0];

        public void LoadFromBytes(ref byte[] bytes)
        {
            if (bytes == null) throw new ArgumentNullException("bytes");
            m_Bytes = (byte[])bytes.Clone();
        }

        public byte[] SaveToBytes()
        {
            return (byte[])m_Bytes.Clone();
        }

        public void Reset()
        {
            m_Bytes = new byte[0];
        }

        internal static string ReadText(IStream pstm)
        {
            XMLStreamClass s = pstm as XMLStreamClass;
            if (s == null) throw new ArgumentException("Not a stream of this engine.");
            return System.Text.Encoding.UTF8.GetString(s.m_Bytes);
        }

        internal static void WriteText(IStream pstm, string text)
        {
            XMLStreamClass s = pstm as XMLStreamClass;
            if (s == null) throw new ArgumentException("Not a stream of this engine.");
            s.m_Bytes = System.Text.Encoding.UTF8.GetBytes(text);
        }
    }
}

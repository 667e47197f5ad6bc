// Stand-in for ESRI ArcGIS Engine (not available here): only the members the WFP client calls.
// Carto: an in-memory map of named feature layers. The map is also its own view and graphics
// container: the container keeps the elements added to it, the view keeps its extent
// (the full extent of the features until one is set), and refreshing draws nothing.
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public enum esriViewDrawPhase
    {
        esriViewGraphics = 8
    }

    public interface ILayer
    {
        string Name { get; set; }
        bool Visible { get; set; }
    }

    public interface IFeatureLayer : ILayer
    {
        IFeatureClass FeatureClass { get; set; }
        IFeatureCursor Search(IQueryFilter queryFilter, bool recycling);
    }

    public interface IMap
    {
        int LayerCount { get; }
        ILayer get_Layer(int index);
        void AddLayer(ILayer layer);
    }

    public interface IElement
    {
        IGeometry Geometry { get; set; }
    }

    public interface IEnumElement
    {
        IElement Next();
    }

    public interface IGraphicsContainer
    {
        void AddElement(IElement element, int zorder);
        void DeleteElement(IElement element);
        IEnumElement LocateElements(IPoint point, double tolerance);
    }

    public interface IActiveView
    {
        IGraphicsContainer GraphicsContainer { get; }
        IEnvelope Extent { get; set; }
        void Refresh();
        void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope);
    }

    public interface ILineElement
    {
        ILineSymbol Symbol { get; set; }
    }

    public interface IMarkerElement
    {
        ISimpleMarkerSymbol Symbol { get; set; }
    }

    public interface ITextElement
    {
        string Text { get; set; }
        ITextSymbol Symbol { get; set; }
    }

    public class FeatureLayerClass : IFeatureLayer
    {
        private string m_Name = string.Empty;
        private bool m_Visible = true;
        private IFeatureClass m_FeatureClass;

        public string Name { get { return m_Name; } set { m_Name = value; } }
        public bool Visible { get { return m_Visible; } set { m_Visible = value; } }
        public IFeatureClass FeatureClass { get { return m_FeatureClass; } set { m_FeatureClass = value; } }

        public IFeatureCursor Search(IQueryFilter queryFilter, bool recycling)
        {
            return m_FeatureClass.Search(queryFilter, recycling);
        }
    }

    public partial class MapClass : IMap, IActiveView, IGraphicsContainer
    {
        private List<ILayer> m_Layers = new List<ILayer>();
        private List<IElement> m_Elements = new List<IElement>();
        private IEnvelope m_Extent = null;

        public int LayerCount
        {
            get { return m_Layers.Count; }
        }

        public ILayer get_Layer(int index)
        {
            return m_Layers[index];
        }

        public void AddLayer(ILayer layer)
        {
            m_Layers.Add(layer);
        }

        public IGraphicsContainer GraphicsContainer
        {
            get { return this; }
        }

        public IEnvelope Extent
        {
            get
            {
                if (m_Extent != null) return m_Extent.Envelope;
                EnvelopeClass full = new EnvelopeClass();
                foreach (ILayer layer in m_Layers)
                {
                    IFeatureLayer featureLayer = layer as IFeatureLayer;
                    if (featureLayer == null || featureLayer.FeatureClass == null) continue;
                    IFeatureCursor cursor = featureLayer.Search(null, false);
                    for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
                        if (f.Shape != null) full.Union(f.Shape.Envelope);
                }
                return full;
            }
            set { m_Extent = value == null ? null : value.Envelope; }
        }

        /// <summary>
        /// Unlike ArcGIS Engine, where Refresh redraws the whole view, this body is empty.
        /// </summary>
        public void Refresh()
        {
        }

        /// <summary>
        /// ArcGIS redraws only the given phase within the envelope; this stub ignores all three
        /// arguments.
        /// </summary>
        public void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope)
        {
        }

        public void AddElement(IElement element, int zorder)
        {
            m_Elements.Add(element);
        }

        public void DeleteElement(IElement element)
        {
            m_Elements.Remove(element);
        }

        // The elements whose geometry lies within tolerance of the point; null when there is none.
        public IEnumElement LocateElements(IPoint point, double tolerance)
        {
            List<IElement> found = new List<IElement>();
            foreach (IElement e in m_Elements)
            {
                if (e.Geometry == null || e.Geometry.IsEmpty) continue;
                IEnvelope near = e.Geometry.Envelope;
                near.Expand(tolerance, tolerance, false);
                if (((IRelationalOperator)near).Contains(point)) found.Add(e);
            }
            return found.Count == 0 ? null : new EnumElement(found);
        }

        private class EnumElement : IEnumElement
        {
            private List<IElement> m_List;
            private int m_Next = 0;

            public EnumElement(List<IElement> list)
            {
                m_List = list;
            }

            public IElement Next()
            {
                return m_Next < m_List.Count ? m_List[m_Next++] : null;
            }
        }
    }

    public class LineElementClass : IElement, ILineElement
    {
        private IGeometry m_Geometry;
        private ILineSymbol m_Symbol;
        public IGeometry Geometry { get { return m_Geometry; } set { m_Geometry = value; } }
        public ILineSymbol Symbol { get { return m_Symbol; } set { m_Symbol = value; } }
    }

    public class MarkerElementClass : IElement, IMarkerElement
    {
        private IGeometry m_Geometry;
        private ISimpleMarkerSymbol m_Symbol;
        public IGeometry Geometry { get { return m_Geometry; } set { m_Geometry = value; } }
        public ISimpleMarkerSymbol Symbol { get { return m_Symbol; } set { m_Symbol = value; } }
    }

    public class TextElementClass : IElement, ITextElement
    {
        private IGeometry m_Geometry;
        private string m_Text = string.Empty;
        private ITextSymbol m_Symbol;
        public IGeometry Geometry { get { return m_Geometry; } set { m_Geometry = value; } }
        public string Text { get { return m_Text; } set { m_Text = value; } }
        public ITextSymbol Symbol { get { return m_Symbol; } set { m_Symbol = value; } }
    }
}

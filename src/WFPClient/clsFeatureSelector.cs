/*
 * Highlights tunnel geometry on a map. It reacts to two events from the message path supplied at
 * construction: one picks a whole tunnel feature by object ID, and the other picks the drilled
 * stretch of a tunnel that a drilling log describes. Both handlers first delete the previous
 * highlight, then add a new line element to the map's graphics container, zoom to it and keep it
 * in m_CurrentElement. At most one highlight exists at a time, and FunClearThisSelection removes
 * it from outside.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.SystemUI;
using IXVOTEC.MSRP.MetadataLib;

using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.WFPClient
{
    class FeatureSelector
    {
        /// <summary>
        /// Map whose graphics container holds the highlight and whose view is zoomed; it is cast to
        /// IActiveView wherever it is used.
        /// </summary>
        protected IMap m_Map;
        protected IGuiCaculateMessagePath m_MessagePath;
        /// <summary>
        /// The one highlight element currently on the map, or null; each handler and
        /// FunClearThisSelection delete it before replacing or dropping it.
        /// </summary>
        protected IElement m_CurrentElement = null;
        public FeatureSelector(IGuiCaculateMessagePath pMessagePath, IMap pMap)
        {
            m_MessagePath = pMessagePath;
            m_Map = pMap;
            // The handlers are attached here and never detached, so this instance stays subscribed
            // for as long as the message path keeps it.
            m_MessagePath.ON_DugInfoSelect += new EVENT_DugInfoSelect(FunOnDugLogInfoSelected);
            m_MessagePath.ON_TunlFeatureSelecting += new EVENT_SelectTunlFeature(FunOnTunlFeatureSelecting);
        }
        /// <summary>
        ///定位专门巷道图层
        /// </summary>
        private void FunOnTunlFeatureSelecting(int TunlOID)
        {
            //巷道图层名
            string TunlLayerName = ZipClassName.GetLayerFullName(EnumLayerName.TunlLayerName, EnumGeometryType.Line);
            IFeatureLayer pTunlFeatureLayer;
            //清除前一次的选择
            if (m_CurrentElement != null)
            {
                ((IActiveView)m_Map).GraphicsContainer.DeleteElement(m_CurrentElement);
                m_CurrentElement = null;
            }
            // If no layer with that name is in the map, the handler ends after removing the old
            // highlight and draws nothing.
            pTunlFeatureLayer = (IFeatureLayer)GuiTunlInfo.FunGetLayer(TunlLayerName, m_Map);

            if (pTunlFeatureLayer == null)
            {
                return;
            }
            IFeatureClass pTunlFeatureClass;
            pTunlFeatureClass = pTunlFeatureLayer.FeatureClass;

            IQueryFilter qFilter = new QueryFilterClass();
            // Only the first feature the cursor returns is used; if no feature has this OBJECTID,
            // nothing new is highlighted.
            qFilter.WhereClause = "OBJECTID=" + TunlOID.ToString();

            IFeatureCursor pTunlFeatureCursor = pTunlFeatureClass.Search(qFilter, false);
            IFeature pCurFeature = pTunlFeatureCursor.NextFeature();

            if (pCurFeature != null)
            {
                IPolyline pTunlPolyLine = (IPolyline)pCurFeature.Shape;
                m_CurrentElement = FunSelectLine(pTunlPolyLine);
                // The view zooms to the tunnel's full polyline, not only to the drawn element.
                FunZoomToGeometry(pTunlPolyLine, m_Map);
            }
        }

        /// <summary>
        /// 定位钻孔对应的巷道
        /// </summary>
        protected void FunOnDugLogInfoSelected(IGuiDugInfo pDugLogInfo, GuiWKFaceBaseInfo pWKFaceInfo, bool SelectedWindTunl)
        {
            try
            {
                //巷道总长
                double TunlLength = 0;
                // Running tunnel length up to the start of the tunnel being examined, so log
                // positions measured across several tunnels can be mapped onto one of them.
                double PreDotedSectionLength = 0;

                // Distance from the start of the matched tunnel to the end of the drilled stretch;
                // qAllCoalLength is the distance to its start.
                double CoalToTunlHeadLength = 0;
                double qAllCoalLength = 0;
                if (m_CurrentElement != null)
                {
                    ((IActiveView)m_Map).GraphicsContainer.DeleteElement(m_CurrentElement);
                    m_CurrentElement = null;
                }
                SortedList pRelationTunlCol;
                // Coal faces keep their tunnels apart, and the flag picks which one the log was
                // recorded against; other face types use their relation tunnel list.
                if (pWKFaceInfo.WorkFaceType == EnumWorkFaceType.CoalFace)
                {
                    //如果是回采面记钻孔信息时，选择的是联巷还是机巷
                    if (SelectedWindTunl)
                    {
                        pRelationTunlCol = pWKFaceInfo.FunGetWindTunlCol();

                    }
                    else
                    {
                        pRelationTunlCol = pWKFaceInfo.FunGetMachineTunlCol();

                    }
                }
                else
                {
                    pRelationTunlCol = pWKFaceInfo.ProRelationTunlCol;
                }
                IPoint FromPnt = new PointClass();
                IPoint ToPnt = new PointClass();
                GuiTunlInfo RelationTunlInfo = null;
                if (pWKFaceInfo.WorkFaceType != EnumWorkFaceType.CoalFace)
                {
                    // Relation tunnels are treated as laid end to end in list order. Example:
                    // tunnel lengths 100 and 150, TotalLength 180 and DugLength 30. The first pass
                    // gives a span of 0 to 100, with no match. The second gives 100 to 250, which
                    // matches, so the stretch runs from 50 to 80 along the second tunnel.
                    for (int i = 0; i < pRelationTunlCol.Count; i++)
                    {
                        string TunlCode = pWKFaceInfo.ProRelationTunlCol.GetByIndex(i).ToString();
                        RelationTunlInfo = new GuiTunlInfo(TunlCode, m_Map, pWKFaceInfo);
                        PreDotedSectionLength = TunlLength;
                        TunlLength = RelationTunlInfo.ProTunlLine.Length + TunlLength;
                        // TotalLength goes beyond the combined length of all tunnels, so the
                        // highlight is cleared and nothing is drawn.
                        if (TunlLength < pDugLogInfo.TotalLength && i == pRelationTunlCol.Count - 1)
                        {
                            FunClearThisSelection();
                            return;
                        }

                        if (pDugLogInfo.TotalLength >= PreDotedSectionLength && pDugLogInfo.TotalLength <= TunlLength)
                        {
                            CoalToTunlHeadLength = pDugLogInfo.TotalLength - PreDotedSectionLength;
                            qAllCoalLength = CoalToTunlHeadLength - pDugLogInfo.DugLength;
                            break;
                        }
                    }
                }
                else
                {
                    EnumGuiWKFaceTunlState qCurTyep;
                    if (pWKFaceInfo.ProSelectWindTunl)
                        qCurTyep = EnumGuiWKFaceTunlState.ItemWTunl;
                    else qCurTyep = EnumGuiWKFaceTunlState.ItemMTunl;
                    // A coal face uses a single tunnel, chosen from the log's tunnel state.
                    // pDugLogInfo must be a GuiCoalLogInfo here, or the cast throws and the catch
                    // below rethrows the error.
                    RelationTunlInfo = new GuiTunlInfo(m_Map, pWKFaceInfo, ((GuiCoalLogInfo)pDugLogInfo).ProWKFaceTunnlState);
                    PreDotedSectionLength = TunlLength;
                    TunlLength = RelationTunlInfo.ProTunlLine.Length + TunlLength;
                    // The log position lies past the end of this one tunnel, so the old highlight
                    // is dropped and the handler returns.
                    if (TunlLength < pDugLogInfo.TotalLength)
                    {
                        FunClearThisSelection();
                        return;
                    }

                    if (pDugLogInfo.TotalLength >= PreDotedSectionLength && pDugLogInfo.TotalLength <= TunlLength)
                    {
                        CoalToTunlHeadLength = pDugLogInfo.TotalLength - PreDotedSectionLength;
                        qAllCoalLength = CoalToTunlHeadLength - pDugLogInfo.DugLength;
                    }
                }
                if (RelationTunlInfo == null)
                {
                    return;
                }
                // Distances are measured along the tunnel line, not as ratios, and without
                // extension, so points are not placed beyond the line's ends.
                RelationTunlInfo.ProTunlLine.QueryPoint(esriSegmentExtension.esriNoExtension, qAllCoalLength, false, FromPnt);
                RelationTunlInfo.ProTunlLine.QueryPoint(esriSegmentExtension.esriNoExtension, CoalToTunlHeadLength, false, ToPnt);
                // The highlight is the straight segment between the two points, so on a curved
                // tunnel it cuts across the bend.
                m_CurrentElement = FunSelectLineByTwoPnt(FromPnt, ToPnt);
                FunZoomToGeometry(m_CurrentElement.Geometry, m_Map);
            }
            catch (Exception ex)
            {
                // The error is wrapped with the same message and the original as inner exception,
                // so it reaches the event raiser.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 高亮选择线
        /// </summary>
        private IElement FunSelectLine(IPolyline pLine)
        {
            IElement pElement;
            ILineElement pLineElement = new LineElementClass();
            ILineSymbol pLineSymbol = new SimpleLineSymbolClass();
            IRgbColor pRGBColor = new RgbColorClass();

            IGraphicsContainer pGraphicsContainer = ((IActiveView)m_Map).GraphicsContainer;
            // Red plus green with no blue gives yellow, the colour for a whole-tunnel selection;
            // the two-point stretch below is drawn red.
            pRGBColor.Red = 255;
            pRGBColor.Blue = 0;
            pRGBColor.Green = 255;
            pLineSymbol.Color = pRGBColor;
            pLineSymbol.Width = 5;
            pLineElement.Symbol = pLineSymbol;
            pElement = (IElement)pLineElement;
            pElement.Geometry = pLine;

            // The element goes in at z-order 0. Only the graphics phase is redrawn, which is
            // cheaper than a full refresh.
            pGraphicsContainer.AddElement(pElement, 0);
            ((IActiveView)m_Map).PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
            return pElement;
        }

        /// <summary>
        /// 利用参数两点行成一条直线
        /// </summary>
        private IElement FunSelectLineByTwoPnt(IPoint pPnt1, IPoint pPnt2)
        {
            IElement pElement;
            ILineElement pLineElement = new LineElementClass();
            ILineSymbol pLineSymbol = new SimpleLineSymbolClass();
            IRgbColor pRGBColor = new RgbColorClass();
            IPointCollection4 pPolyline = new PolylineClass();

            IGraphicsContainer pGraphicsContainer = ((IActiveView)m_Map).GraphicsContainer;
            object missing = System.Reflection.Missing.Value;
            object missing1 = System.Reflection.Missing.Value;
            pRGBColor.Red = 255;
            pRGBColor.Blue = 0;
            pRGBColor.Green = 0;
            pLineSymbol.Color = pRGBColor;

            pLineSymbol.Width = 5;
            pLineElement.Symbol = pLineSymbol;
            pPolyline.AddPoint(pPnt1, ref missing, ref missing1);
            pPolyline.AddPoint(pPnt2, ref missing, ref missing1);
            pElement = (IElement)pLineElement;
            pElement.Geometry = (IPolyline)pPolyline;
            pGraphicsContainer.AddElement(pElement, 0);
            ((IActiveView)m_Map).PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
            return pElement;
        }
        /// <summary>
        /// 定位对象。
        /// </summary>
        private bool FunZoomToGeometry(IGeometry pGeo, IMap pMap)
        {
            IActiveView pActiveView = (IActiveView)pMap;
            IEnvelope pEnvelop = new EnvelopeClass();
            // Empty geometry has no usable envelope, so the view stays as it is and false is
            // returned.
            if (pGeo.IsEmpty == true)
            {
                return false;
            }
            if (pMap == null)
            {
                return false;
            }
            pEnvelop = pGeo.Envelope;
            // Expanding by the ratio 4 makes the extent four times the geometry's width and
            // height, so the surrounding tunnels stay visible.
            pEnvelop.Expand(4, 4, true);
            pActiveView.Extent = pEnvelop;
            pActiveView.Refresh();
            return true;
        }

        /// <summary>
        /// Removes the current highlight and fully refreshes the view; it does nothing when no
        /// highlight exists.
        /// </summary>
        public void FunClearThisSelection()
        {
            try
            {
                if (m_CurrentElement != null)
                {
                    ((IActiveView)m_Map).GraphicsContainer.DeleteElement(m_CurrentElement);
                    m_CurrentElement = null;
                    ((IActiveView)m_Map).Refresh();
                }
            }
            catch (Exception)
            {
                // Even if deleting fails, the reference is dropped, so a later call does not try
                // to delete the same element again.
                m_CurrentElement = null;
            }
        }
    }

}

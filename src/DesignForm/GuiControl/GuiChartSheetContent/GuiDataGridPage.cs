/*
 * Builds one tab page per parameter of a work face, holding a trend chart above a data grid inside
 * a SplitContainer. The constructor builds the controls, then wires the chart click event for
 * dig-information parameters and the message path's display-style event for all pages. That style
 * event collapses or shows the two panels and records the current mode, which ProDataDispType
 * reports. The page starts in chart-only mode, matching the default of m_ItemDispType.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.MSRPCommonUI.Common;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 工作面巷道参数结果显示页
    /// </summary>
    class GuiInfoDispPage : System.Windows.Forms.TabPage
    {
        /// <summary>
        /// Set by FunInitControl and also the source of the page, chart, grid and container names.
        /// </summary>
        protected WKFaceRelationGuidInfo m_GuiInfo;

        /// <summary>
        /// 表格
        /// </summary>
        protected DataGridView m_DvwGuiData;

        /// <summary>
        /// 绘图
        /// </summary>
        protected GuiDrawingChart m_Chart;

        /// <summary>
        /// 消息传递接口
        /// </summary>
        protected IGuiCaculateMessagePath m_MessageInfo;

        /// <summary>
        /// 工作面基础信息
        /// </summary>
        protected GuiWKFaceBaseInfo m_WKFaceBaseInfo;

        /// <summary>
        /// 趋势图
        /// </summary>
        public GuiDrawingChart ProChart
        {
            get { return m_Chart; }
        }

        /// <summary>
        /// 表格
        /// </summary>
        public DataGridView ProDataGridView
        {
            get { return m_DvwGuiData; }
        }

        /// <summary>
        /// GAL当前显示类型
        /// </summary>
        public EnumGALDataDisplayType ProDataDispType
        {
            get { return m_ItemDispType; }
        }

        /// <summary>
        /// 参数信息
        /// </summary>
        public WKFaceRelationGuidInfo ProRelationGuiInfo
        {
            get { return m_GuiInfo; }
        }

        /// <summary>
        /// 当前的显示方式
        /// </summary>
        protected EnumGALDataDisplayType m_ItemDispType = EnumGALDataDisplayType.ItemChartDisp;

        /// <summary>
        /// 容器
        /// </summary>
        protected SplitContainer m_Contenter = new SplitContainer();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pGuiInfo"></param>
        /// <param name="pMessageInfo"></param>
        /// <param name="pWKFaceInfo"></param>
        /// <param name="ItemGALType"></param>
        public GuiInfoDispPage(WKFaceRelationGuidInfo pGuiInfo,
            IGuiCaculateMessagePath pMessageInfo,
            GuiWKFaceBaseInfo pWKFaceInfo,
            EnumGALType ItemGALType)
        {
            m_WKFaceBaseInfo = pWKFaceInfo;
            m_MessageInfo = pMessageInfo;
            // The controls must exist before the event wiring below, since m_Chart is created
            // inside FunInitControl.
            FunInitControl(pGuiInfo);
            if (ItemGALType == EnumGALType.ItemDugInfo)
            {
                // Only pages built for dig information react to clicks on chart lines.
                m_Chart.ON_ChartSeriseClicked += new EVENT_GuiChartLineVerticClieck(FunOnSerisCliecked);
            }
            // Every page subscribes to the shared message path, so one style change updates all
            // open pages together.
            m_MessageInfo.ON_DispStyleChange += new EVENT_GuiDisplayStyleChange(FunOnDispStyleChange);
        }

        /// <summary>
        /// 显示方式改变
        /// </summary>
        /// <param name="pCurrentDispType"></param>
        private void FunOnDispStyleChange(EnumGALDataDisplayType pCurrentDispType)
        {
            // Chart mode hides the grid panel, grid mode hides the chart panel, and any other mode
            // shows both.
            if (pCurrentDispType == EnumGALDataDisplayType.ItemChartDisp)
            {
                m_Contenter.Panel1Collapsed = false;
                m_Contenter.Panel2Collapsed = true;   
            }
            else if (pCurrentDispType == EnumGALDataDisplayType.ItemDataViewDisp)
            {
                m_Contenter.Panel1Collapsed = true;
                m_Contenter.Panel2Collapsed = false;   
            }
            else
            {
                m_Contenter.Panel1Collapsed = false;
                m_Contenter.Panel2Collapsed = false;
            }
            // The mode is recorded after the panels change, so ProDataDispType always reports the
            // layout that was last applied.
            m_ItemDispType = pCurrentDispType;
        }

        /// <summary>
        /// 图表折线点击
        /// </summary>
        /// <param name="XValue"></param>
        /// <param name="YValue"></param>
        /// <param name="GuiID"></param>
        private void FunOnSerisCliecked(double XValue, double YValue, int GuiID)
        {
            // The clicked X value is treated as a dug length and used to look up the matching dig
            // record of the work face.
            IGuiDugInfo pInfo = m_WKFaceBaseInfo.FunGetDugInfoByDugLenth(XValue);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        /// <param name="pGuiInfo"></param>
        private void FunInitControl(WKFaceRelationGuidInfo pGuiInfo)
        {
            try
            {
                this.m_GuiInfo = pGuiInfo;
                // Names derive from the parameter ID, e.g. ID 12 gives the page "12" and children
                // "12Chart", "12Dvw" and "12SplidContainer".
                this.Name = pGuiInfo.GuiID.ToString();
                // The tab caption shows the Chinese name followed by the English name in brackets.
                this.Text = m_GuiInfo.GuiChName + "(" + m_GuiInfo.GuiEnName + ")";

                m_Chart = new GuiDrawingChart(pGuiInfo.GuiID);
                m_Chart.Name = pGuiInfo.GuiID.ToString() + "Chart";
                m_Chart.Dock = System.Windows.Forms.DockStyle.Fill;

                m_DvwGuiData = new DataGridView();
                m_DvwGuiData.Name = pGuiInfo.GuiID.ToString() + "Dvw";
                m_DvwGuiData.Dock = System.Windows.Forms.DockStyle.Fill;

                m_Contenter.Name = pGuiInfo.GuiID.ToString() + "SplidContainer";
                m_Contenter.Panel1.Controls.Add(m_Chart);
                m_Contenter.Panel2.Controls.Add(m_DvwGuiData);
                // A minimum size of 0 lets the splitter reach the bottom edge, so the grid panel
                // can shrink to nothing.
                m_Contenter.Panel2MinSize = 0;
                // The grid starts collapsed so the page opens chart-only, matching the default
                // display type.
                m_Contenter.Panel2Collapsed = true;
                // Horizontal orientation stacks the panels, placing the chart above the grid.
                m_Contenter.Orientation = Orientation.Horizontal;
                m_Contenter.Dock = DockStyle.Fill;
                this.Controls.Add(m_Contenter);
            }
            catch (Exception exc)
            {
            	
            }
        }
    }
}

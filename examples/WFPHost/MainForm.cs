using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.SystemUI;
using IXVOTEC.MSRP.BaseCommandAndTool;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.WFPClient;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ZipName;

namespace WFPHost
{
    /// <summary>
    /// The host's main window: the map, the "工作面预警" toolbar and the plug-in's panels.
    /// </summary>
    public class MainForm : Form
    {
        private string m_GroupCode;
        private string m_MineCode;
        private string m_UserLoginID;
        private IMap m_Map;
        private ToolStrip m_ToolBar = new ToolStrip();
        private TreeView m_MapView = new TreeView();
        private WFPClientUIControl m_WFPPanel = new WFPClientUIControl();
        private WorkFaceStatusInfoUIControl m_StatusBoard = new WorkFaceStatusInfoUIControl();
        private KJSensorUIControl m_SensorPanel = new KJSensorUIControl();

        public MainForm(string GroupCode, string MineCode, string UserLoginID, IMap Map)
        {
            m_GroupCode = GroupCode;
            m_MineCode = MineCode;
            m_UserLoginID = UserLoginID;
            m_Map = Map;
            Text = "MSRP - " + UserLoginID;
            Size = new Size(1200, 800);
            m_MapView.Dock = DockStyle.Fill;
            m_WFPPanel.Dock = DockStyle.Right;
            m_WFPPanel.Width = 320;
            m_StatusBoard.Dock = DockStyle.Bottom;
            m_StatusBoard.Height = 200;
            m_SensorPanel.Dock = DockStyle.Left;
            m_SensorPanel.Width = 360;
            m_ToolBar.LayoutStyle = ToolStripLayoutStyle.Flow;   //every command in sight: the toolbar wraps rather than overflows
            Controls.Add(m_MapView);
            Controls.Add(m_SensorPanel);
            Controls.Add(m_WFPPanel);
            Controls.Add(m_StatusBoard);
            Controls.Add(m_ToolBar);
            ShowMap();
            BuildToolBar(new ToolbarDef());
            //停靠插件的面板
            m_WFPPanel.InitWFPClientUIControl(m_GroupCode, m_MineCode, m_UserLoginID, new SubSystemInfo(CSubSystemID, "工作面预警"), m_Map);
            m_StatusBoard.InitWorkFaceStatusInfoCtrl(m_WFPPanel.CurWFPClientProxy);
            m_SensorPanel.ActiveLinkToKJA(m_GroupCode, m_MineCode, m_UserLoginID, new SubSystemInfo(CSubSystemID, "工作面预警"), m_Map);
        }

        private const short CSubSystemID = 4;

        /// <summary>
        /// The plug-in's forms call this on their Owner: a work face advanced (given as WorkFaceBaseInfo or its code).
        /// </summary>
        public void AdvanceWorkFace(object WorkFace, EnumWorkFaceAdvanceType AdvanceType, bool IsNeedSnatchMap)
        {
            string workFaceCode = WorkFace is WorkFaceBaseInfo ? ((WorkFaceBaseInfo)WorkFace).WorkFaceCode : (string)WorkFace;
            //the form asking is still open as a modal dialog, so the panel is disabled: hand the advance to its proxy
            if (m_WFPPanel.IsConnectServer)
                m_WFPPanel.CurWFPClientProxy.AdvanceWorkFace(workFaceCode, AdvanceType);
            else
                m_WFPPanel.AdvanceWorkFace(workFaceCode);
        }

        /// <summary>
        /// The plug-in's forms call this on their Owner: a work face's status changed.
        /// </summary>
        public void NotityWorkFaceStatusUpdate(WorkFaceStatusUpdateArgs Args)
        {
            if (m_WFPPanel.IsConnectServer)
                m_WFPPanel.CurWFPClientProxy.NotifyWorkFaceStatusUpdate(Args);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (m_WFPPanel.IsConnectServer) m_WFPPanel.LogoutWFPServer();
            base.OnFormClosed(e);
        }

        public ToolStrip ToolBar
        {
            get { return m_ToolBar; }
        }

        /// <summary>
        /// The toolbar: the items of the plug-in's toolbar definition, then its two tools.
        /// </summary>
        private void BuildToolBar(IToolBarDef ToolBarDef)
        {
            m_ToolBar.Items.Add(new ToolStripLabel(ToolBarDef.Caption));
            for (int i = 0; i < ToolBarDef.ItemCount; i++)
            {
                ItemDef item = new ItemDef();
                ToolBarDef.GetItemInfo(i, item);
                AddCommand(item.ID);
            }
            m_ToolBar.Items.Add(new ToolStripSeparator());
            AddCommand("IXVOTEC.MSRP.WFPClient.GuiDistenceSearchTool");
            AddCommand("IXVOTEC.MSRP.WFPClient.GuiTimeSearchTool");
            //the plug-in's bore creation interface (钻孔新建接口), which the platform calls
            m_ToolBar.Items.Add(new ToolStripButton("新建钻孔", null, delegate
            {
                frmCreateBore.CreateBore(this, m_UserLoginID, MapLayerAOUtil.FindFeatureLayerByNameFromMap(m_Map,
                    ZipClassName.GetLayerFullName(EnumLayerName.Tunnel, EnumGeometryType.PolyLine)));
            }));
        }

        private void AddCommand(string ClassID)
        {
            Type type = typeof(ToolbarDef).Assembly.GetType(ClassID);
            if (type == null) return;
            BaseCommand command = (BaseCommand)Activator.CreateInstance(type);
            if (command is BaseTool && !((BaseTool)command).IsAddToToolBar) return;
            if (command.IsFlowSeparator) m_ToolBar.Items.Add(new ToolStripSeparator());
            ToolStripButton button = new ToolStripButton(command.Caption, command.GetBitmap);
            button.Name = command.Name;
            button.Click += delegate
            {
                command.SetHook(m_Map, m_UserLoginID, this);
                command.CreateMore();
            };
            m_ToolBar.Items.Add(button);
        }

        /// <summary>
        /// The map's layers and their features (the stand-in map draws nothing).
        /// </summary>
        private void ShowMap()
        {
            for (int i = 0; i < m_Map.LayerCount; i++)
                m_MapView.Nodes.Add(m_Map.get_Layer(i).Name);
        }

        private class ItemDef : IItemDef
        {
            private string m_ID;
            public string ID
            {
                get { return m_ID; }
                set { m_ID = value; }
            }
        }
    }
}

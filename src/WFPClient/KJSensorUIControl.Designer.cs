namespace IXVOTEC.MSRP.WFPClient
{
    partial class KJSensorUIControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KJSensorUIControl));
            this.lvwSensorRealValueInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.ctmSensor = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctmQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmQueryRealValue = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmQueryHistoryValue = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmQueryStatValue = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmLocateSensor = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmLocateWorkFace = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmRelateInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmRelateWorkFaceInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmRelateWorkLogInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.ctmDisplayRealDataInGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmDisplayRealDataInMap = new System.Windows.Forms.ToolStripMenuItem();
            this.tspViewRealDataInGraphic = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ctmLoginKJAServer = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmLogoutKJAServer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.ctmGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmGroupByType = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmGroupByFace = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmView = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmViewLargeIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmViewSmallIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmViewDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmReceiveSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ctmPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmExport = new System.Windows.Forms.ToolStripMenuItem();
            this.imgSensorLarge = new System.Windows.Forms.ImageList(this.components);
            this.imgSensorSmall = new System.Windows.Forms.ImageList(this.components);
            this.tmrDrawingSensorElement = new System.Windows.Forms.Timer(this.components);
            this.ctmSensor.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvwSensorRealValueInfo
            // 
            this.lvwSensorRealValueInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
            this.lvwSensorRealValueInfo.ContextMenuStrip = this.ctmSensor;
            this.lvwSensorRealValueInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwSensorRealValueInfo.FullRowSelect = true;
            this.lvwSensorRealValueInfo.GridLines = true;
            this.lvwSensorRealValueInfo.HideSelection = false;
            this.lvwSensorRealValueInfo.LargeImageList = this.imgSensorLarge;
            this.lvwSensorRealValueInfo.Location = new System.Drawing.Point(0, 0);
            this.lvwSensorRealValueInfo.MultiSelect = false;
            this.lvwSensorRealValueInfo.Name = "lvwSensorRealValueInfo";
            this.lvwSensorRealValueInfo.Size = new System.Drawing.Size(726, 152);
            this.lvwSensorRealValueInfo.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwSensorRealValueInfo.StateImageList = this.imgSensorSmall;
            this.lvwSensorRealValueInfo.TabIndex = 0;
            this.lvwSensorRealValueInfo.UseCompatibleStateImageBehavior = false;
            this.lvwSensorRealValueInfo.View = System.Windows.Forms.View.Details;
            this.lvwSensorRealValueInfo.Click += new System.EventHandler(this.lvwSensorRealValueInfo_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "点号";
            this.columnHeader1.Width = 85;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "地址";
            this.columnHeader2.Width = 150;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "类型";
            this.columnHeader4.Width = 100;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "当前值";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "更新时间";
            this.columnHeader6.Width = 97;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "是否超限";
            this.columnHeader7.Width = 79;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "所属工作面";
            this.columnHeader8.Width = 150;
            // 
            // ctmSensor
            // 
            this.ctmSensor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmQuery,
            this.ctmLocateSensor,
            this.ctmLocateWorkFace,
            this.ctmRelateInfo,
            this.toolStripMenuItem2,
            this.ctmDisplayRealDataInGrid,
            this.ctmDisplayRealDataInMap,
            this.tspViewRealDataInGraphic,
            this.toolStripSeparator2,
            this.ctmLoginKJAServer,
            this.ctmLogoutKJAServer,
            this.toolStripMenuItem3,
            this.ctmGroup,
            this.ctmView,
            this.ctmReceiveSetting,
            this.toolStripSeparator1,
            this.ctmPreview,
            this.ctmExport});
            this.ctmSensor.Name = "ctmSensor";
            this.ctmSensor.Size = new System.Drawing.Size(191, 336);
            // 
            // ctmQuery
            // 
            this.ctmQuery.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmQueryRealValue,
            this.ctmQueryHistoryValue,
            this.ctmQueryStatValue});
            this.ctmQuery.Name = "ctmQuery";
            this.ctmQuery.Size = new System.Drawing.Size(190, 22);
            this.ctmQuery.Text = "数据查询";
            // 
            // ctmQueryRealValue
            // 
            this.ctmQueryRealValue.Name = "ctmQueryRealValue";
            this.ctmQueryRealValue.Size = new System.Drawing.Size(130, 22);
            this.ctmQueryRealValue.Text = "实时数据";
            this.ctmQueryRealValue.Click += new System.EventHandler(this.ctmQueryRealValue_Click);
            // 
            // ctmQueryHistoryValue
            // 
            this.ctmQueryHistoryValue.Name = "ctmQueryHistoryValue";
            this.ctmQueryHistoryValue.Size = new System.Drawing.Size(130, 22);
            this.ctmQueryHistoryValue.Text = "历史数据";
            this.ctmQueryHistoryValue.Click += new System.EventHandler(this.ctmQueryHistoryValue_Click);
            // 
            // ctmQueryStatValue
            // 
            this.ctmQueryStatValue.Name = "ctmQueryStatValue";
            this.ctmQueryStatValue.Size = new System.Drawing.Size(130, 22);
            this.ctmQueryStatValue.Text = "统计值数据";
            this.ctmQueryStatValue.Click += new System.EventHandler(this.ctmQueryStatValue_Click);
            // 
            // ctmLocateSensor
            // 
            this.ctmLocateSensor.Name = "ctmLocateSensor";
            this.ctmLocateSensor.Size = new System.Drawing.Size(190, 22);
            this.ctmLocateSensor.Text = "定位传感器";
            this.ctmLocateSensor.Click += new System.EventHandler(this.ctmLocateSensor_Click);
            // 
            // ctmLocateWorkFace
            // 
            this.ctmLocateWorkFace.Name = "ctmLocateWorkFace";
            this.ctmLocateWorkFace.Size = new System.Drawing.Size(190, 22);
            this.ctmLocateWorkFace.Text = "定位工作面";
            this.ctmLocateWorkFace.Visible = false;
            this.ctmLocateWorkFace.Click += new System.EventHandler(this.ctmLocateWorkFace_Click);
            // 
            // ctmRelateInfo
            // 
            this.ctmRelateInfo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmRelateWorkFaceInfo,
            this.ctmRelateWorkLogInfo});
            this.ctmRelateInfo.Name = "ctmRelateInfo";
            this.ctmRelateInfo.Size = new System.Drawing.Size(190, 22);
            this.ctmRelateInfo.Text = "相关信息";
            this.ctmRelateInfo.Visible = false;
            // 
            // ctmRelateWorkFaceInfo
            // 
            this.ctmRelateWorkFaceInfo.Name = "ctmRelateWorkFaceInfo";
            this.ctmRelateWorkFaceInfo.Size = new System.Drawing.Size(154, 22);
            this.ctmRelateWorkFaceInfo.Text = "工作面基本信息";
            this.ctmRelateWorkFaceInfo.Click += new System.EventHandler(this.ctmRelateWorkFaceInfo_Click);
            // 
            // ctmRelateWorkLogInfo
            // 
            this.ctmRelateWorkLogInfo.Name = "ctmRelateWorkLogInfo";
            this.ctmRelateWorkLogInfo.Size = new System.Drawing.Size(154, 22);
            this.ctmRelateWorkLogInfo.Text = "工作面施工信息";
            this.ctmRelateWorkLogInfo.Click += new System.EventHandler(this.ctmRelateWorkLogInfo_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(187, 6);
            // 
            // ctmDisplayRealDataInGrid
            // 
            this.ctmDisplayRealDataInGrid.CheckOnClick = true;
            this.ctmDisplayRealDataInGrid.Name = "ctmDisplayRealDataInGrid";
            this.ctmDisplayRealDataInGrid.Size = new System.Drawing.Size(190, 22);
            this.ctmDisplayRealDataInGrid.Text = "在表格中显示实时数据";
            this.ctmDisplayRealDataInGrid.Click += new System.EventHandler(this.ctmDisplayRealDataInGrid_Click);
            // 
            // ctmDisplayRealDataInMap
            // 
            this.ctmDisplayRealDataInMap.CheckOnClick = true;
            this.ctmDisplayRealDataInMap.Name = "ctmDisplayRealDataInMap";
            this.ctmDisplayRealDataInMap.Size = new System.Drawing.Size(190, 22);
            this.ctmDisplayRealDataInMap.Text = "在地图上显示实时数据";
            this.ctmDisplayRealDataInMap.Click += new System.EventHandler(this.ctmDisplayRealDataInMap_Click);
            // 
            // tspViewRealDataInGraphic
            // 
            this.tspViewRealDataInGraphic.Name = "tspViewRealDataInGraphic";
            this.tspViewRealDataInGraphic.Size = new System.Drawing.Size(190, 22);
            this.tspViewRealDataInGraphic.Text = "用曲线显示实时数据";
            this.tspViewRealDataInGraphic.Click += new System.EventHandler(this.tspViewRealDataInGraphic_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(187, 6);
            // 
            // ctmLoginKJAServer
            // 
            this.ctmLoginKJAServer.Name = "ctmLoginKJAServer";
            this.ctmLoginKJAServer.Size = new System.Drawing.Size(190, 22);
            this.ctmLoginKJAServer.Text = "连接到KJA服务器";
            this.ctmLoginKJAServer.Click += new System.EventHandler(this.ctmLoginKJAServer_Click);
            // 
            // ctmLogoutKJAServer
            // 
            this.ctmLogoutKJAServer.Name = "ctmLogoutKJAServer";
            this.ctmLogoutKJAServer.Size = new System.Drawing.Size(190, 22);
            this.ctmLogoutKJAServer.Text = "断开到KJA服务器连接";
            this.ctmLogoutKJAServer.Click += new System.EventHandler(this.ctmLogoutKJAServer_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(187, 6);
            // 
            // ctmGroup
            // 
            this.ctmGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmGroupByType,
            this.ctmGroupByFace});
            this.ctmGroup.Name = "ctmGroup";
            this.ctmGroup.Size = new System.Drawing.Size(190, 22);
            this.ctmGroup.Text = "显示分组";
            // 
            // ctmGroupByType
            // 
            this.ctmGroupByType.Checked = true;
            this.ctmGroupByType.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctmGroupByType.Name = "ctmGroupByType";
            this.ctmGroupByType.Size = new System.Drawing.Size(142, 22);
            this.ctmGroupByType.Text = "按传感器类型";
            this.ctmGroupByType.Click += new System.EventHandler(this.ctmGroupByType_Click);
            // 
            // ctmGroupByFace
            // 
            this.ctmGroupByFace.Name = "ctmGroupByFace";
            this.ctmGroupByFace.Size = new System.Drawing.Size(142, 22);
            this.ctmGroupByFace.Text = "按所属工作面";
            this.ctmGroupByFace.Click += new System.EventHandler(this.ctmGroupByFace_Click);
            // 
            // ctmView
            // 
            this.ctmView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmViewLargeIcon,
            this.ctmViewSmallIcon,
            this.ctmViewDetails});
            this.ctmView.Name = "ctmView";
            this.ctmView.Size = new System.Drawing.Size(190, 22);
            this.ctmView.Text = "显示设置";
            // 
            // ctmViewLargeIcon
            // 
            this.ctmViewLargeIcon.Name = "ctmViewLargeIcon";
            this.ctmViewLargeIcon.Size = new System.Drawing.Size(106, 22);
            this.ctmViewLargeIcon.Text = "大图标";
            this.ctmViewLargeIcon.Click += new System.EventHandler(this.ctmViewLargeIcon_Click);
            // 
            // ctmViewSmallIcon
            // 
            this.ctmViewSmallIcon.Name = "ctmViewSmallIcon";
            this.ctmViewSmallIcon.Size = new System.Drawing.Size(106, 22);
            this.ctmViewSmallIcon.Text = "小图标";
            this.ctmViewSmallIcon.Click += new System.EventHandler(this.ctmViewSmallIcon_Click);
            // 
            // ctmViewDetails
            // 
            this.ctmViewDetails.Checked = true;
            this.ctmViewDetails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctmViewDetails.Name = "ctmViewDetails";
            this.ctmViewDetails.Size = new System.Drawing.Size(106, 22);
            this.ctmViewDetails.Text = "明细";
            this.ctmViewDetails.Click += new System.EventHandler(this.ctmViewDetails_Click);
            // 
            // ctmReceiveSetting
            // 
            this.ctmReceiveSetting.Name = "ctmReceiveSetting";
            this.ctmReceiveSetting.Size = new System.Drawing.Size(190, 22);
            this.ctmReceiveSetting.Text = "接收设置";
            this.ctmReceiveSetting.Click += new System.EventHandler(this.ctmReceiveSetting_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(187, 6);
            // 
            // ctmPreview
            // 
            this.ctmPreview.Name = "ctmPreview";
            this.ctmPreview.Size = new System.Drawing.Size(190, 22);
            this.ctmPreview.Text = "打印预览";
            this.ctmPreview.Click += new System.EventHandler(this.ctmPreview_Click);
            // 
            // ctmExport
            // 
            this.ctmExport.Name = "ctmExport";
            this.ctmExport.Size = new System.Drawing.Size(190, 22);
            this.ctmExport.Text = "导出数据";
            this.ctmExport.Click += new System.EventHandler(this.ctmExport_Click);
            // 
            // imgSensorLarge
            // 
            this.imgSensorLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSensorLarge.ImageStream")));
            this.imgSensorLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.imgSensorLarge.Images.SetKeyName(0, "传感器符号32.bmp");
            // 
            // imgSensorSmall
            // 
            this.imgSensorSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSensorSmall.ImageStream")));
            this.imgSensorSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imgSensorSmall.Images.SetKeyName(0, "传感器符号16.bmp");
            // 
            // tmrDrawingSensorElement
            // 
            this.tmrDrawingSensorElement.Tick += new System.EventHandler(this.tmrDrawingSensorElement_Tick);
            // 
            // KJSensorUIControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvwSensorRealValueInfo);
            this.Name = "KJSensorUIControl";
            this.Size = new System.Drawing.Size(726, 152);
            this.ctmSensor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvwSensorRealValueInfo;
        private System.Windows.Forms.ContextMenuStrip ctmSensor;
        private System.Windows.Forms.ToolStripMenuItem ctmQuery;
        private System.Windows.Forms.ToolStripMenuItem ctmLocateSensor;
        private System.Windows.Forms.ToolStripMenuItem ctmReceiveSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ctmPreview;
        private System.Windows.Forms.ToolStripMenuItem ctmExport;
        private System.Windows.Forms.ToolStripMenuItem ctmLocateWorkFace;
        private System.Windows.Forms.ToolStripMenuItem ctmGroup;
        private System.Windows.Forms.ToolStripMenuItem ctmGroupByType;
        private System.Windows.Forms.ToolStripMenuItem ctmGroupByFace;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem ctmQueryRealValue;
        private System.Windows.Forms.ToolStripMenuItem ctmQueryStatValue;
        private System.Windows.Forms.ToolStripMenuItem ctmQueryHistoryValue;
        private System.Windows.Forms.ToolStripMenuItem ctmRelateInfo;
        private System.Windows.Forms.ToolStripMenuItem ctmRelateWorkFaceInfo;
        private System.Windows.Forms.ToolStripMenuItem ctmRelateWorkLogInfo;
        private System.Windows.Forms.ToolStripMenuItem ctmView;
        private System.Windows.Forms.ToolStripMenuItem ctmViewLargeIcon;
        private System.Windows.Forms.ToolStripMenuItem ctmViewSmallIcon;
        private System.Windows.Forms.ToolStripMenuItem ctmViewDetails;
        private System.Windows.Forms.ImageList imgSensorLarge;
        private System.Windows.Forms.ImageList imgSensorSmall;
        private System.Windows.Forms.ToolStripMenuItem ctmDisplayRealDataInMap;
        private System.Windows.Forms.Timer tmrDrawingSensorElement;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem ctmDisplayRealDataInGrid;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem ctmLoginKJAServer;
        private System.Windows.Forms.ToolStripMenuItem ctmLogoutKJAServer;
        private System.Windows.Forms.ToolStripMenuItem tspViewRealDataInGraphic;
    }
}

namespace IXVOTEC.MSRP.WFPClient
{
    partial class WFPClientUIControl
    {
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WFPClientUIControl));
            this.grpWFPInfo = new System.Windows.Forms.GroupBox();
            this.tlpWFPInfo = new System.Windows.Forms.TableLayoutPanel();
            this.lvwWFPResultInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ctxMenuWFPResult = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxWFPViewResultInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxWFPViewReport = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lvwWFPOnlineClient = new System.Windows.Forms.ListView();
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ctxMenuWFPCommu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxItemChatTo = new System.Windows.Forms.ToolStripMenuItem();
            this.btnWFPConnect = new System.Windows.Forms.Button();
            this.btnWFPRefreshOnilne = new System.Windows.Forms.Button();
            this.lblWFPConnectStatus = new System.Windows.Forms.Label();
            this.btnWFPClearResult = new System.Windows.Forms.Button();
            this.lblWFPResultUpdateTime = new System.Windows.Forms.Label();
            this.lvGasExplosionForecastResult = new System.Windows.Forms.ListView();
            this.columnHeader9 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader10 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader11 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader12 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.label3 = new System.Windows.Forms.Label();
            this.ntfIconWFPClient = new System.Windows.Forms.NotifyIcon(this.components);
            this.grpWFPInfo.SuspendLayout();
            this.tlpWFPInfo.SuspendLayout();
            this.ctxMenuWFPResult.SuspendLayout();
            this.ctxMenuWFPCommu.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpWFPInfo
            // 
            this.grpWFPInfo.Controls.Add(this.tlpWFPInfo);
            this.grpWFPInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpWFPInfo.Location = new System.Drawing.Point(0, 0);
            this.grpWFPInfo.Name = "grpWFPInfo";
            this.grpWFPInfo.Size = new System.Drawing.Size(261, 469);
            this.grpWFPInfo.TabIndex = 1;
            this.grpWFPInfo.TabStop = false;
            this.grpWFPInfo.Text = "工作面预警服务器信息";
            // 
            // tlpWFPInfo
            // 
            this.tlpWFPInfo.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpWFPInfo.ColumnCount = 3;
            this.tlpWFPInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40.55118F));
            this.tlpWFPInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34.64567F));
            this.tlpWFPInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.40945F));
            this.tlpWFPInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpWFPInfo.Controls.Add(this.lvwWFPResultInfo, 0, 1);
            this.tlpWFPInfo.Controls.Add(this.label1, 0, 0);
            this.tlpWFPInfo.Controls.Add(this.label2, 0, 1);
            this.tlpWFPInfo.Controls.Add(this.label4, 0, 3);
            this.tlpWFPInfo.Controls.Add(this.lvwWFPOnlineClient, 0, 4);
            this.tlpWFPInfo.Controls.Add(this.btnWFPConnect, 2, 2);
            this.tlpWFPInfo.Controls.Add(this.btnWFPRefreshOnilne, 2, 3);
            this.tlpWFPInfo.Controls.Add(this.lblWFPConnectStatus, 1, 2);
            this.tlpWFPInfo.Controls.Add(this.btnWFPClearResult, 2, 0);
            this.tlpWFPInfo.Controls.Add(this.lblWFPResultUpdateTime, 1, 0);
            this.tlpWFPInfo.Controls.Add(this.lvGasExplosionForecastResult, 0, 6);
            this.tlpWFPInfo.Controls.Add(this.label3, 0, 5);
            this.tlpWFPInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpWFPInfo.Location = new System.Drawing.Point(3, 17);
            this.tlpWFPInfo.Name = "tlpWFPInfo";
            this.tlpWFPInfo.RowCount = 7;
            this.tlpWFPInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpWFPInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tlpWFPInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpWFPInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tlpWFPInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpWFPInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlpWFPInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.tlpWFPInfo.Size = new System.Drawing.Size(255, 449);
            this.tlpWFPInfo.TabIndex = 6;
            // 
            // lvwWFPResultInfo
            // 
            this.lvwWFPResultInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader8});
            this.tlpWFPInfo.SetColumnSpan(this.lvwWFPResultInfo, 3);
            this.lvwWFPResultInfo.ContextMenuStrip = this.ctxMenuWFPResult;
            this.lvwWFPResultInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwWFPResultInfo.FullRowSelect = true;
            this.lvwWFPResultInfo.GridLines = true;
            this.lvwWFPResultInfo.Location = new System.Drawing.Point(4, 31);
            this.lvwWFPResultInfo.Name = "lvwWFPResultInfo";
            this.lvwWFPResultInfo.Size = new System.Drawing.Size(247, 114);
            this.lvwWFPResultInfo.TabIndex = 2;
            this.lvwWFPResultInfo.UseCompatibleStateImageBehavior = false;
            this.lvwWFPResultInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "工作面名称";
            this.columnHeader1.Width = 77;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "状态预警结果";
            this.columnHeader2.Width = 88;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "趋势预警结果";
            this.columnHeader3.Width = 87;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "预警时间";
            // 
            // ctxMenuWFPResult
            // 
            this.ctxMenuWFPResult.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxWFPViewResultInfo,
            this.ctxWFPViewReport});
            this.ctxMenuWFPResult.Name = "ctxMenuWFPResult";
            this.ctxMenuWFPResult.Size = new System.Drawing.Size(143, 48);
            this.ctxMenuWFPResult.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMenuWFPResult_Opening);
            // 
            // ctxWFPViewResultInfo
            // 
            this.ctxWFPViewResultInfo.Name = "ctxWFPViewResultInfo";
            this.ctxWFPViewResultInfo.Size = new System.Drawing.Size(142, 22);
            this.ctxWFPViewResultInfo.Text = "查看详细信息";
            this.ctxWFPViewResultInfo.Click += new System.EventHandler(this.ctxWFPViewResultInfo_Click);
            // 
            // ctxWFPViewReport
            // 
            this.ctxWFPViewReport.Name = "ctxWFPViewReport";
            this.ctxWFPViewReport.Size = new System.Drawing.Size(142, 22);
            this.ctxWFPViewReport.Text = "生成预警报表";
            this.ctxWFPViewReport.Click += new System.EventHandler(this.ctxWFPViewReport_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(4, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 26);
            this.label1.TabIndex = 1;
            this.label1.Text = "结果更新时间";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(4, 149);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 26);
            this.label2.TabIndex = 3;
            this.label2.Text = "连接状态";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(4, 176);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 27);
            this.label4.TabIndex = 6;
            this.label4.Text = "在线用户信息";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lvwWFPOnlineClient
            // 
            this.lvwWFPOnlineClient.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.tlpWFPInfo.SetColumnSpan(this.lvwWFPOnlineClient, 3);
            this.lvwWFPOnlineClient.ContextMenuStrip = this.ctxMenuWFPCommu;
            this.lvwWFPOnlineClient.FullRowSelect = true;
            this.lvwWFPOnlineClient.GridLines = true;
            this.lvwWFPOnlineClient.Location = new System.Drawing.Point(4, 207);
            this.lvwWFPOnlineClient.MultiSelect = false;
            this.lvwWFPOnlineClient.Name = "lvwWFPOnlineClient";
            this.lvwWFPOnlineClient.Size = new System.Drawing.Size(247, 118);
            this.lvwWFPOnlineClient.TabIndex = 8;
            this.lvwWFPOnlineClient.UseCompatibleStateImageBehavior = false;
            this.lvwWFPOnlineClient.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "用户编码";
            this.columnHeader4.Width = 80;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "客户机名称";
            this.columnHeader5.Width = 80;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "子系统名称";
            this.columnHeader6.Width = 80;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "登录时间";
            this.columnHeader7.Width = 100;
            // 
            // ctxMenuWFPCommu
            // 
            this.ctxMenuWFPCommu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxItemChatTo});
            this.ctxMenuWFPCommu.Name = "ctxMenuWFPCommu";
            this.ctxMenuWFPCommu.Size = new System.Drawing.Size(119, 26);
            this.ctxMenuWFPCommu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMenuWFPCommu_Opening);
            // 
            // ctxItemChatTo
            // 
            this.ctxItemChatTo.Name = "ctxItemChatTo";
            this.ctxItemChatTo.Size = new System.Drawing.Size(118, 22);
            this.ctxItemChatTo.Text = "发送消息";
            this.ctxItemChatTo.Click += new System.EventHandler(this.ctxItemChatTo_Click);
            // 
            // btnWFPConnect
            // 
            this.btnWFPConnect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWFPConnect.Location = new System.Drawing.Point(195, 152);
            this.btnWFPConnect.Name = "btnWFPConnect";
            this.btnWFPConnect.Size = new System.Drawing.Size(56, 20);
            this.btnWFPConnect.TabIndex = 9;
            this.btnWFPConnect.Text = "连接";
            this.btnWFPConnect.UseVisualStyleBackColor = true;
            this.btnWFPConnect.Click += new System.EventHandler(this.btnWFPConnect_Click);
            // 
            // btnWFPRefreshOnilne
            // 
            this.btnWFPRefreshOnilne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWFPRefreshOnilne.Location = new System.Drawing.Point(195, 179);
            this.btnWFPRefreshOnilne.Name = "btnWFPRefreshOnilne";
            this.btnWFPRefreshOnilne.Size = new System.Drawing.Size(56, 21);
            this.btnWFPRefreshOnilne.TabIndex = 10;
            this.btnWFPRefreshOnilne.Text = "刷新";
            this.btnWFPRefreshOnilne.UseVisualStyleBackColor = true;
            this.btnWFPRefreshOnilne.Click += new System.EventHandler(this.btnWFPRefreshOnilne_Click);
            // 
            // lblWFPConnectStatus
            // 
            this.lblWFPConnectStatus.AutoSize = true;
            this.lblWFPConnectStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWFPConnectStatus.Location = new System.Drawing.Point(107, 149);
            this.lblWFPConnectStatus.Name = "lblWFPConnectStatus";
            this.lblWFPConnectStatus.Size = new System.Drawing.Size(81, 26);
            this.lblWFPConnectStatus.TabIndex = 11;
            this.lblWFPConnectStatus.Text = "未连接";
            this.lblWFPConnectStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnWFPClearResult
            // 
            this.btnWFPClearResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWFPClearResult.Location = new System.Drawing.Point(195, 4);
            this.btnWFPClearResult.Name = "btnWFPClearResult";
            this.btnWFPClearResult.Size = new System.Drawing.Size(56, 20);
            this.btnWFPClearResult.TabIndex = 12;
            this.btnWFPClearResult.Text = "清除";
            this.btnWFPClearResult.UseVisualStyleBackColor = true;
            this.btnWFPClearResult.Click += new System.EventHandler(this.btnWFPClearResult_Click);
            // 
            // lblWFPResultUpdateTime
            // 
            this.lblWFPResultUpdateTime.AutoSize = true;
            this.lblWFPResultUpdateTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWFPResultUpdateTime.Location = new System.Drawing.Point(107, 1);
            this.lblWFPResultUpdateTime.Name = "lblWFPResultUpdateTime";
            this.lblWFPResultUpdateTime.Size = new System.Drawing.Size(81, 26);
            this.lblWFPResultUpdateTime.TabIndex = 13;
            this.lblWFPResultUpdateTime.Text = "12:00:00";
            this.lblWFPResultUpdateTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lvGasExplosionForecastResult
            // 
            this.lvGasExplosionForecastResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12});
            this.tlpWFPInfo.SetColumnSpan(this.lvGasExplosionForecastResult, 3);
            this.lvGasExplosionForecastResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvGasExplosionForecastResult.FullRowSelect = true;
            this.lvGasExplosionForecastResult.GridLines = true;
            this.lvGasExplosionForecastResult.Location = new System.Drawing.Point(4, 356);
            this.lvGasExplosionForecastResult.MultiSelect = false;
            this.lvGasExplosionForecastResult.Name = "lvGasExplosionForecastResult";
            this.lvGasExplosionForecastResult.Size = new System.Drawing.Size(247, 89);
            this.lvGasExplosionForecastResult.TabIndex = 14;
            this.lvGasExplosionForecastResult.UseCompatibleStateImageBehavior = false;
            this.lvGasExplosionForecastResult.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "工作面名称";
            this.columnHeader9.Width = 80;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "预警结果";
            this.columnHeader10.Width = 76;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "描述";
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "预警时间";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.tlpWFPInfo.SetColumnSpan(this.label3, 3);
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(4, 332);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(247, 17);
            this.label3.TabIndex = 15;
            this.label3.Text = "瓦斯爆炸预警结果";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ntfIconWFPClient
            // 
            this.ntfIconWFPClient.BalloonTipText = "没有通知消息";
            this.ntfIconWFPClient.ContextMenuStrip = this.ctxMenuWFPResult;
            this.ntfIconWFPClient.Icon = ((System.Drawing.Icon)(resources.GetObject("ntfIconWFPClient.Icon")));
            this.ntfIconWFPClient.Text = "MSRP预警服务器通知";
            this.ntfIconWFPClient.DoubleClick += new System.EventHandler(this.ntfIconWFPClient_DoubleClick);
            this.ntfIconWFPClient.BalloonTipClicked += new System.EventHandler(this.ntfIconWFPClient_BalloonTipClicked);
            // 
            // WFPClientUIControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.grpWFPInfo);
            this.Name = "WFPClientUIControl";
            this.Size = new System.Drawing.Size(261, 469);
            this.grpWFPInfo.ResumeLayout(false);
            this.tlpWFPInfo.ResumeLayout(false);
            this.tlpWFPInfo.PerformLayout();
            this.ctxMenuWFPResult.ResumeLayout(false);
            this.ctxMenuWFPCommu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox grpWFPInfo;
        private System.Windows.Forms.TableLayoutPanel tlpWFPInfo;
        private System.Windows.Forms.ListView lvwWFPResultInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListView lvwWFPOnlineClient;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.Button btnWFPConnect;
        private System.Windows.Forms.Button btnWFPRefreshOnilne;
        private System.Windows.Forms.Label lblWFPConnectStatus;
        private System.Windows.Forms.Button btnWFPClearResult;
        private System.Windows.Forms.Label lblWFPResultUpdateTime;
        private System.Windows.Forms.ContextMenuStrip ctxMenuWFPResult;
        private System.Windows.Forms.ToolStripMenuItem ctxWFPViewResultInfo;
        private System.Windows.Forms.ToolStripMenuItem ctxWFPViewReport;
        private System.Windows.Forms.ContextMenuStrip ctxMenuWFPCommu;
        private System.Windows.Forms.ToolStripMenuItem ctxItemChatTo;
        private System.Windows.Forms.NotifyIcon ntfIconWFPClient;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ListView lvGasExplosionForecastResult;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
    }
}

namespace IXVOTEC.MSRP.WFPClient
{
    partial class WorkFaceStatusInfoUIControl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.spcMain = new System.Windows.Forms.SplitContainer();
            this.lblShowMessageT = new System.Windows.Forms.Label();
            this.lblShowMessage = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lstbAllWorkFace = new System.Windows.Forms.ListView();
            this.tspAddOneWorkFaceStaticInfo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiReLoadDataToList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReloadOneWorkFaceStaticInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.spcMain.Panel1.SuspendLayout();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            this.tspAddOneWorkFaceStaticInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcMain
            // 
            this.spcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcMain.Location = new System.Drawing.Point(0, 0);
            this.spcMain.Name = "spcMain";
            this.spcMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcMain.Panel1
            // 
            this.spcMain.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.spcMain.Panel1.Controls.Add(this.lblShowMessageT);
            this.spcMain.Panel1.Controls.Add(this.lblShowMessage);
            this.spcMain.Panel1.Controls.Add(this.label2);
            // 
            // spcMain.Panel2
            // 
            this.spcMain.Panel2.Controls.Add(this.lstbAllWorkFace);
            this.spcMain.Size = new System.Drawing.Size(529, 178);
            this.spcMain.SplitterDistance = 25;
            this.spcMain.TabIndex = 1;
            // 
            // lblShowMessageT
            // 
            this.lblShowMessageT.AutoSize = true;
            this.lblShowMessageT.Location = new System.Drawing.Point(373, 6);
            this.lblShowMessageT.Name = "lblShowMessageT";
            this.lblShowMessageT.Size = new System.Drawing.Size(71, 12);
            this.lblShowMessageT.TabIndex = 1;
            this.lblShowMessageT.Text = "ShowMessage";
            this.lblShowMessageT.Visible = false;
            // 
            // lblShowMessage
            // 
            this.lblShowMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblShowMessage.AutoSize = true;
            this.lblShowMessage.ForeColor = System.Drawing.Color.Red;
            this.lblShowMessage.Location = new System.Drawing.Point(202, 6);
            this.lblShowMessage.Name = "lblShowMessage";
            this.lblShowMessage.Size = new System.Drawing.Size(71, 12);
            this.lblShowMessage.TabIndex = 1;
            this.lblShowMessage.Text = "ShowMessage";
            this.lblShowMessage.Click += new System.EventHandler(this.lblShowMessage_Click);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(191, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "最新操作信息(点击信息显示更多):";
            // 
            // lstbAllWorkFace
            // 
            this.lstbAllWorkFace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstbAllWorkFace.FullRowSelect = true;
            this.lstbAllWorkFace.GridLines = true;
            this.lstbAllWorkFace.HideSelection = false;
            this.lstbAllWorkFace.Location = new System.Drawing.Point(0, 0);
            this.lstbAllWorkFace.MultiSelect = false;
            this.lstbAllWorkFace.Name = "lstbAllWorkFace";
            this.lstbAllWorkFace.Size = new System.Drawing.Size(529, 149);
            this.lstbAllWorkFace.TabIndex = 0;
            this.lstbAllWorkFace.UseCompatibleStateImageBehavior = false;
            this.lstbAllWorkFace.View = System.Windows.Forms.View.Details;
            this.lstbAllWorkFace.DoubleClick += new System.EventHandler(this.lstbAllWorkFace_DoubleClick);
            // 
            // tspAddOneWorkFaceStaticInfo
            // 
            this.tspAddOneWorkFaceStaticInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiReLoadDataToList,
            this.tsmiReloadOneWorkFaceStaticInfo});
            this.tspAddOneWorkFaceStaticInfo.Name = "contextMenuStrip1";
            this.tspAddOneWorkFaceStaticInfo.Size = new System.Drawing.Size(203, 48);
            // 
            // tsmiReLoadDataToList
            // 
            this.tsmiReLoadDataToList.Name = "tsmiReLoadDataToList";
            this.tsmiReLoadDataToList.Size = new System.Drawing.Size(202, 22);
            this.tsmiReLoadDataToList.Text = "重新加入所有工作面状态";
            this.tsmiReLoadDataToList.Click += new System.EventHandler(this.tsmiReLoadDataToList_Click);
            // 
            // tsmiReloadOneWorkFaceStaticInfo
            // 
            this.tsmiReloadOneWorkFaceStaticInfo.Name = "tsmiReloadOneWorkFaceStaticInfo";
            this.tsmiReloadOneWorkFaceStaticInfo.Size = new System.Drawing.Size(202, 22);
            this.tsmiReloadOneWorkFaceStaticInfo.Text = "重新加入当前工作面状态";
            this.tsmiReloadOneWorkFaceStaticInfo.Click += new System.EventHandler(this.tsmiReloadOneWorkFaceStaticInfo_Click);
            // 
            // WorkFaceStatusInfoUIControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spcMain);
            this.Name = "WorkFaceStatusInfoUIControl";
            this.Size = new System.Drawing.Size(529, 178);
            this.spcMain.Panel1.ResumeLayout(false);
            this.spcMain.Panel1.PerformLayout();
            this.spcMain.Panel2.ResumeLayout(false);
            this.spcMain.ResumeLayout(false);
            this.tspAddOneWorkFaceStaticInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer spcMain;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblShowMessage;
        private System.Windows.Forms.Label lblShowMessageT;
        private System.Windows.Forms.ContextMenuStrip tspAddOneWorkFaceStaticInfo;
        private System.Windows.Forms.ToolStripMenuItem tsmiReLoadDataToList;
        private System.Windows.Forms.ToolStripMenuItem tsmiReloadOneWorkFaceStaticInfo;
        private System.Windows.Forms.ListView lstbAllWorkFace;
    }
}

namespace IXVOTEC.MSRP.WFPClient
{
    partial class frmBoreRemarkBuilder
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBoreRemarkBuilder));
            this.spcCenter = new System.Windows.Forms.SplitContainer();
            this.DiscriptGrid = new AxXtremePropertyGrid.AxPropertyGrid();
            this.spcRight = new System.Windows.Forms.SplitContainer();
            this.tlpWorkFaceInfo = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtWorkFaceName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtWorkFaceType = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBoreDate = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtBoreCount = new System.Windows.Forms.TextBox();
            this.lblFirstMaxGuiName = new System.Windows.Forms.Label();
            this.txtFirstGuiValue = new System.Windows.Forms.TextBox();
            this.lblSecondMaxGuiName = new System.Windows.Forms.Label();
            this.txtSecondGuiValue = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.spcCenter.Panel1.SuspendLayout();
            this.spcCenter.Panel2.SuspendLayout();
            this.spcCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DiscriptGrid)).BeginInit();
            this.spcRight.Panel1.SuspendLayout();
            this.spcRight.Panel2.SuspendLayout();
            this.spcRight.SuspendLayout();
            this.tlpWorkFaceInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcCenter
            // 
            this.spcCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcCenter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcCenter.Location = new System.Drawing.Point(0, 0);
            this.spcCenter.Name = "spcCenter";
            // 
            // spcCenter.Panel1
            // 
            this.spcCenter.Panel1.Controls.Add(this.DiscriptGrid);
            // 
            // spcCenter.Panel2
            // 
            this.spcCenter.Panel2.Controls.Add(this.spcRight);
            this.spcCenter.Size = new System.Drawing.Size(506, 388);
            this.spcCenter.SplitterDistance = 249;
            this.spcCenter.TabIndex = 1;
            // 
            // DiscriptGrid
            // 
            this.DiscriptGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DiscriptGrid.Location = new System.Drawing.Point(0, 0);
            this.DiscriptGrid.Name = "DiscriptGrid";
            this.DiscriptGrid.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DiscriptGrid.OcxState")));
            this.DiscriptGrid.Size = new System.Drawing.Size(249, 388);
            this.DiscriptGrid.TabIndex = 3;
            // 
            // spcRight
            // 
            this.spcRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcRight.Location = new System.Drawing.Point(0, 0);
            this.spcRight.Name = "spcRight";
            this.spcRight.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcRight.Panel1
            // 
            this.spcRight.Panel1.Controls.Add(this.tlpWorkFaceInfo);
            this.spcRight.Panel1.Margin = new System.Windows.Forms.Padding(3);
            this.spcRight.Panel1.Padding = new System.Windows.Forms.Padding(3);
            // 
            // spcRight.Panel2
            // 
            this.spcRight.Panel2.Controls.Add(this.btnCancel);
            this.spcRight.Panel2.Controls.Add(this.btnSave);
            this.spcRight.Size = new System.Drawing.Size(253, 388);
            this.spcRight.SplitterDistance = 254;
            this.spcRight.TabIndex = 3;
            // 
            // tlpWorkFaceInfo
            // 
            this.tlpWorkFaceInfo.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpWorkFaceInfo.ColumnCount = 2;
            this.tlpWorkFaceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.tlpWorkFaceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 157F));
            this.tlpWorkFaceInfo.Controls.Add(this.label1, 0, 0);
            this.tlpWorkFaceInfo.Controls.Add(this.txtWorkFaceName, 1, 0);
            this.tlpWorkFaceInfo.Controls.Add(this.label2, 0, 1);
            this.tlpWorkFaceInfo.Controls.Add(this.txtWorkFaceType, 1, 1);
            this.tlpWorkFaceInfo.Controls.Add(this.label3, 0, 2);
            this.tlpWorkFaceInfo.Controls.Add(this.txtBoreDate, 1, 2);
            this.tlpWorkFaceInfo.Controls.Add(this.label4, 0, 3);
            this.tlpWorkFaceInfo.Controls.Add(this.txtBoreCount, 1, 3);
            this.tlpWorkFaceInfo.Controls.Add(this.lblFirstMaxGuiName, 0, 4);
            this.tlpWorkFaceInfo.Controls.Add(this.txtFirstGuiValue, 1, 4);
            this.tlpWorkFaceInfo.Controls.Add(this.lblSecondMaxGuiName, 0, 5);
            this.tlpWorkFaceInfo.Controls.Add(this.txtSecondGuiValue, 1, 5);
            this.tlpWorkFaceInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpWorkFaceInfo.Location = new System.Drawing.Point(3, 3);
            this.tlpWorkFaceInfo.Name = "tlpWorkFaceInfo";
            this.tlpWorkFaceInfo.RowCount = 6;
            this.tlpWorkFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpWorkFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpWorkFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpWorkFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpWorkFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpWorkFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpWorkFaceInfo.Size = new System.Drawing.Size(247, 166);
            this.tlpWorkFaceInfo.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "工作面名称";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWorkFaceName
            // 
            this.txtWorkFaceName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWorkFaceName.Location = new System.Drawing.Point(97, 4);
            this.txtWorkFaceName.Name = "txtWorkFaceName";
            this.txtWorkFaceName.ReadOnly = true;
            this.txtWorkFaceName.Size = new System.Drawing.Size(151, 21);
            this.txtWorkFaceName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "工作面类型";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWorkFaceType
            // 
            this.txtWorkFaceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWorkFaceType.Location = new System.Drawing.Point(97, 31);
            this.txtWorkFaceType.Name = "txtWorkFaceType";
            this.txtWorkFaceType.ReadOnly = true;
            this.txtWorkFaceType.Size = new System.Drawing.Size(151, 21);
            this.txtWorkFaceType.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "钻孔施工日期";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBoreDate
            // 
            this.txtBoreDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoreDate.Location = new System.Drawing.Point(97, 58);
            this.txtBoreDate.Name = "txtBoreDate";
            this.txtBoreDate.ReadOnly = true;
            this.txtBoreDate.Size = new System.Drawing.Size(151, 21);
            this.txtBoreDate.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "钻孔个数";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBoreCount
            // 
            this.txtBoreCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoreCount.Location = new System.Drawing.Point(97, 85);
            this.txtBoreCount.Name = "txtBoreCount";
            this.txtBoreCount.ReadOnly = true;
            this.txtBoreCount.Size = new System.Drawing.Size(151, 21);
            this.txtBoreCount.TabIndex = 7;
            // 
            // lblFirstMaxGuiName
            // 
            this.lblFirstMaxGuiName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFirstMaxGuiName.AutoSize = true;
            this.lblFirstMaxGuiName.Location = new System.Drawing.Point(4, 116);
            this.lblFirstMaxGuiName.Name = "lblFirstMaxGuiName";
            this.lblFirstMaxGuiName.Size = new System.Drawing.Size(86, 12);
            this.lblFirstMaxGuiName.TabIndex = 8;
            this.lblFirstMaxGuiName.Text = "统计最大K1值";
            this.lblFirstMaxGuiName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFirstGuiValue
            // 
            this.txtFirstGuiValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFirstGuiValue.Location = new System.Drawing.Point(97, 112);
            this.txtFirstGuiValue.Name = "txtFirstGuiValue";
            this.txtFirstGuiValue.ReadOnly = true;
            this.txtFirstGuiValue.Size = new System.Drawing.Size(151, 21);
            this.txtFirstGuiValue.TabIndex = 9;
            // 
            // lblSecondMaxGuiName
            // 
            this.lblSecondMaxGuiName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSecondMaxGuiName.AutoSize = true;
            this.lblSecondMaxGuiName.Location = new System.Drawing.Point(4, 144);
            this.lblSecondMaxGuiName.Name = "lblSecondMaxGuiName";
            this.lblSecondMaxGuiName.Size = new System.Drawing.Size(86, 12);
            this.lblSecondMaxGuiName.TabIndex = 10;
            this.lblSecondMaxGuiName.Text = "统计最大S值";
            this.lblSecondMaxGuiName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSecondGuiValue
            // 
            this.txtSecondGuiValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSecondGuiValue.Location = new System.Drawing.Point(97, 140);
            this.txtSecondGuiValue.Name = "txtSecondGuiValue";
            this.txtSecondGuiValue.ReadOnly = true;
            this.txtSecondGuiValue.Size = new System.Drawing.Size(151, 21);
            this.txtSecondGuiValue.TabIndex = 11;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(89, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(89, 32);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmBoreRemarkBuilder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(506, 388);
            this.Controls.Add(this.spcCenter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBoreRemarkBuilder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "生成工作面打钻过程描述";
            this.Load += new System.EventHandler(this.frmWorkFaceBoreRemarkBuilder_Load);
            this.spcCenter.Panel1.ResumeLayout(false);
            this.spcCenter.Panel2.ResumeLayout(false);
            this.spcCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DiscriptGrid)).EndInit();
            this.spcRight.Panel1.ResumeLayout(false);
            this.spcRight.Panel2.ResumeLayout(false);
            this.spcRight.ResumeLayout(false);
            this.tlpWorkFaceInfo.ResumeLayout(false);
            this.tlpWorkFaceInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer spcCenter;
        private System.Windows.Forms.SplitContainer spcRight;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private AxXtremePropertyGrid.AxPropertyGrid DiscriptGrid;
        private System.Windows.Forms.TableLayoutPanel tlpWorkFaceInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtWorkFaceName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtWorkFaceType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtBoreDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtBoreCount;
        private System.Windows.Forms.Label lblFirstMaxGuiName;
        private System.Windows.Forms.TextBox txtFirstGuiValue;
        private System.Windows.Forms.Label lblSecondMaxGuiName;
        private System.Windows.Forms.TextBox txtSecondGuiValue;
    }
}

namespace IXVOTEC.MSRP.WFPClient
{
    partial class frmKJAClientSetting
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.grdReceiveRadio = new System.Windows.Forms.GroupBox();
            this.rdb6Radio = new System.Windows.Forms.RadioButton();
            this.rdb4Radio = new System.Windows.Forms.RadioButton();
            this.rdb2Radio = new System.Windows.Forms.RadioButton();
            this.rdbOriginal = new System.Windows.Forms.RadioButton();
            this.grdListVOption = new System.Windows.Forms.GroupBox();
            this.rdbSensorFace = new System.Windows.Forms.RadioButton();
            this.rdbSensorType = new System.Windows.Forms.RadioButton();
            this.grdRequireTimeSetting = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numTimeSegmentSetting = new System.Windows.Forms.NumericUpDown();
            this.lblSegTimeSetting = new System.Windows.Forms.Label();
            this.numAverageMaxMin = new System.Windows.Forms.NumericUpDown();
            this.numHistoryData = new System.Windows.Forms.NumericUpDown();
            this.numRealData = new System.Windows.Forms.NumericUpDown();
            this.lblAveryAndMaxMinData = new System.Windows.Forms.Label();
            this.lblHistoryData = new System.Windows.Forms.Label();
            this.lblRealData = new System.Windows.Forms.Label();
            this.grbSensorViewOption = new System.Windows.Forms.GroupBox();
            this.btnSensorViewOption = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.grdReceiveRadio.SuspendLayout();
            this.grdListVOption.SuspendLayout();
            this.grdRequireTimeSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeSegmentSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAverageMaxMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHistoryData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRealData)).BeginInit();
            this.grbSensorViewOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdReceiveRadio
            // 
            this.grdReceiveRadio.Controls.Add(this.rdb6Radio);
            this.grdReceiveRadio.Controls.Add(this.rdb4Radio);
            this.grdReceiveRadio.Controls.Add(this.rdb2Radio);
            this.grdReceiveRadio.Controls.Add(this.rdbOriginal);
            this.grdReceiveRadio.Dock = System.Windows.Forms.DockStyle.Top;
            this.grdReceiveRadio.Location = new System.Drawing.Point(0, 0);
            this.grdReceiveRadio.Name = "grdReceiveRadio";
            this.grdReceiveRadio.Size = new System.Drawing.Size(566, 43);
            this.grdReceiveRadio.TabIndex = 0;
            this.grdReceiveRadio.TabStop = false;
            this.grdReceiveRadio.Text = "数据接受频率设置";
            // 
            // rdb6Radio
            // 
            this.rdb6Radio.AutoSize = true;
            this.rdb6Radio.Location = new System.Drawing.Point(382, 20);
            this.rdb6Radio.Name = "rdb6Radio";
            this.rdb6Radio.Size = new System.Drawing.Size(101, 16);
            this.rdb6Radio.TabIndex = 3;
            this.rdb6Radio.TabStop = true;
            this.rdb6Radio.Text = "服务器6倍频率";
            this.rdb6Radio.UseVisualStyleBackColor = true;
            this.rdb6Radio.Click += new System.EventHandler(this.DataReceiveRadio_Click);
            this.rdb6Radio.CheckedChanged += new System.EventHandler(this.DataReceiveRadio_CheckedChanged);
            // 
            // rdb4Radio
            // 
            this.rdb4Radio.AutoSize = true;
            this.rdb4Radio.Location = new System.Drawing.Point(265, 20);
            this.rdb4Radio.Name = "rdb4Radio";
            this.rdb4Radio.Size = new System.Drawing.Size(101, 16);
            this.rdb4Radio.TabIndex = 2;
            this.rdb4Radio.TabStop = true;
            this.rdb4Radio.Text = "服务器4倍频率";
            this.rdb4Radio.UseVisualStyleBackColor = true;
            this.rdb4Radio.Click += new System.EventHandler(this.DataReceiveRadio_Click);
            this.rdb4Radio.CheckedChanged += new System.EventHandler(this.DataReceiveRadio_CheckedChanged);
            // 
            // rdb2Radio
            // 
            this.rdb2Radio.AutoSize = true;
            this.rdb2Radio.Location = new System.Drawing.Point(147, 20);
            this.rdb2Radio.Name = "rdb2Radio";
            this.rdb2Radio.Size = new System.Drawing.Size(101, 16);
            this.rdb2Radio.TabIndex = 1;
            this.rdb2Radio.TabStop = true;
            this.rdb2Radio.Text = "服务器2倍频率";
            this.rdb2Radio.UseVisualStyleBackColor = true;
            this.rdb2Radio.Click += new System.EventHandler(this.DataReceiveRadio_Click);
            this.rdb2Radio.CheckedChanged += new System.EventHandler(this.DataReceiveRadio_CheckedChanged);
            // 
            // rdbOriginal
            // 
            this.rdbOriginal.AutoSize = true;
            this.rdbOriginal.Location = new System.Drawing.Point(21, 20);
            this.rdbOriginal.Name = "rdbOriginal";
            this.rdbOriginal.Size = new System.Drawing.Size(107, 16);
            this.rdbOriginal.TabIndex = 0;
            this.rdbOriginal.TabStop = true;
            this.rdbOriginal.Text = "服务器原始频率";
            this.rdbOriginal.UseVisualStyleBackColor = true;
            this.rdbOriginal.Click += new System.EventHandler(this.DataReceiveRadio_Click);
            this.rdbOriginal.CheckedChanged += new System.EventHandler(this.DataReceiveRadio_CheckedChanged);
            // 
            // grdListVOption
            // 
            this.grdListVOption.Controls.Add(this.rdbSensorFace);
            this.grdListVOption.Controls.Add(this.rdbSensorType);
            this.grdListVOption.Dock = System.Windows.Forms.DockStyle.Top;
            this.grdListVOption.Location = new System.Drawing.Point(0, 43);
            this.grdListVOption.Name = "grdListVOption";
            this.grdListVOption.Size = new System.Drawing.Size(566, 48);
            this.grdListVOption.TabIndex = 1;
            this.grdListVOption.TabStop = false;
            this.grdListVOption.Text = "传感器显示分组调置";
            // 
            // rdbSensorFace
            // 
            this.rdbSensorFace.AutoSize = true;
            this.rdbSensorFace.Location = new System.Drawing.Point(147, 18);
            this.rdbSensorFace.Name = "rdbSensorFace";
            this.rdbSensorFace.Size = new System.Drawing.Size(83, 16);
            this.rdbSensorFace.TabIndex = 1;
            this.rdbSensorFace.TabStop = true;
            this.rdbSensorFace.Text = "所属工作面";
            this.rdbSensorFace.UseVisualStyleBackColor = true;
            this.rdbSensorFace.Click += new System.EventHandler(this.SensorGroupBy_Click);
            this.rdbSensorFace.CheckedChanged += new System.EventHandler(this.SettingItem_SelectedIndexChanged);
            // 
            // rdbSensorType
            // 
            this.rdbSensorType.AutoSize = true;
            this.rdbSensorType.Location = new System.Drawing.Point(21, 18);
            this.rdbSensorType.Name = "rdbSensorType";
            this.rdbSensorType.Size = new System.Drawing.Size(83, 16);
            this.rdbSensorType.TabIndex = 0;
            this.rdbSensorType.TabStop = true;
            this.rdbSensorType.Text = "传感器类型";
            this.rdbSensorType.UseVisualStyleBackColor = true;
            this.rdbSensorType.Click += new System.EventHandler(this.SensorGroupBy_Click);
            this.rdbSensorType.CheckedChanged += new System.EventHandler(this.SettingItem_SelectedIndexChanged);
            // 
            // grdRequireTimeSetting
            // 
            this.grdRequireTimeSetting.Controls.Add(this.label4);
            this.grdRequireTimeSetting.Controls.Add(this.label3);
            this.grdRequireTimeSetting.Controls.Add(this.label2);
            this.grdRequireTimeSetting.Controls.Add(this.label1);
            this.grdRequireTimeSetting.Controls.Add(this.numTimeSegmentSetting);
            this.grdRequireTimeSetting.Controls.Add(this.lblSegTimeSetting);
            this.grdRequireTimeSetting.Controls.Add(this.numAverageMaxMin);
            this.grdRequireTimeSetting.Controls.Add(this.numHistoryData);
            this.grdRequireTimeSetting.Controls.Add(this.numRealData);
            this.grdRequireTimeSetting.Controls.Add(this.lblAveryAndMaxMinData);
            this.grdRequireTimeSetting.Controls.Add(this.lblHistoryData);
            this.grdRequireTimeSetting.Controls.Add(this.lblRealData);
            this.grdRequireTimeSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.grdRequireTimeSetting.Location = new System.Drawing.Point(0, 91);
            this.grdRequireTimeSetting.Name = "grdRequireTimeSetting";
            this.grdRequireTimeSetting.Size = new System.Drawing.Size(566, 100);
            this.grdRequireTimeSetting.TabIndex = 2;
            this.grdRequireTimeSetting.TabStop = false;
            this.grdRequireTimeSetting.Text = "查询时间设置";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(413, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "分钟";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(236, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "小时";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(236, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "小时";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(236, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "小时";
            // 
            // numTimeSegmentSetting
            // 
            this.numTimeSegmentSetting.Location = new System.Drawing.Point(359, 73);
            this.numTimeSegmentSetting.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.numTimeSegmentSetting.Name = "numTimeSegmentSetting";
            this.numTimeSegmentSetting.Size = new System.Drawing.Size(48, 21);
            this.numTimeSegmentSetting.TabIndex = 7;
            this.numTimeSegmentSetting.Click += new System.EventHandler(this.numTimeSegmentSetting_Click);
            this.numTimeSegmentSetting.ValueChanged += new System.EventHandler(this.SettingItem_SelectedIndexChanged);
            // 
            // lblSegTimeSetting
            // 
            this.lblSegTimeSetting.AutoSize = true;
            this.lblSegTimeSetting.Location = new System.Drawing.Point(263, 74);
            this.lblSegTimeSetting.Name = "lblSegTimeSetting";
            this.lblSegTimeSetting.Size = new System.Drawing.Size(101, 12);
            this.lblSegTimeSetting.TabIndex = 6;
            this.lblSegTimeSetting.Text = "默认时间段设置：";
            // 
            // numAverageMaxMin
            // 
            this.numAverageMaxMin.Location = new System.Drawing.Point(182, 70);
            this.numAverageMaxMin.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.numAverageMaxMin.Name = "numAverageMaxMin";
            this.numAverageMaxMin.Size = new System.Drawing.Size(48, 21);
            this.numAverageMaxMin.TabIndex = 5;
            this.numAverageMaxMin.Click += new System.EventHandler(this.numAverageMaxMin_Click);
            this.numAverageMaxMin.ValueChanged += new System.EventHandler(this.SettingItem_SelectedIndexChanged);
            // 
            // numHistoryData
            // 
            this.numHistoryData.Location = new System.Drawing.Point(182, 43);
            this.numHistoryData.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.numHistoryData.Name = "numHistoryData";
            this.numHistoryData.Size = new System.Drawing.Size(48, 21);
            this.numHistoryData.TabIndex = 4;
            this.numHistoryData.Click += new System.EventHandler(this.numHistoryData_Click);
            this.numHistoryData.ValueChanged += new System.EventHandler(this.SettingItem_SelectedIndexChanged);
            // 
            // numRealData
            // 
            this.numRealData.Location = new System.Drawing.Point(182, 15);
            this.numRealData.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.numRealData.Name = "numRealData";
            this.numRealData.Size = new System.Drawing.Size(48, 21);
            this.numRealData.TabIndex = 3;
            this.numRealData.Click += new System.EventHandler(this.numRealData_Click);
            this.numRealData.ValueChanged += new System.EventHandler(this.SettingItem_SelectedIndexChanged);
            // 
            // lblAveryAndMaxMinData
            // 
            this.lblAveryAndMaxMinData.AutoSize = true;
            this.lblAveryAndMaxMinData.Location = new System.Drawing.Point(19, 72);
            this.lblAveryAndMaxMinData.Name = "lblAveryAndMaxMinData";
            this.lblAveryAndMaxMinData.Size = new System.Drawing.Size(161, 12);
            this.lblAveryAndMaxMinData.TabIndex = 2;
            this.lblAveryAndMaxMinData.Text = "统计值查询的默认时间设置：";
            // 
            // lblHistoryData
            // 
            this.lblHistoryData.AutoSize = true;
            this.lblHistoryData.Location = new System.Drawing.Point(19, 47);
            this.lblHistoryData.Name = "lblHistoryData";
            this.lblHistoryData.Size = new System.Drawing.Size(161, 12);
            this.lblHistoryData.TabIndex = 1;
            this.lblHistoryData.Text = "历史值查询默认时间段设置：";
            // 
            // lblRealData
            // 
            this.lblRealData.AutoSize = true;
            this.lblRealData.Location = new System.Drawing.Point(19, 24);
            this.lblRealData.Name = "lblRealData";
            this.lblRealData.Size = new System.Drawing.Size(161, 12);
            this.lblRealData.TabIndex = 0;
            this.lblRealData.Text = "实时值查询默认时间段设置：";
            // 
            // grbSensorViewOption
            // 
            this.grbSensorViewOption.Controls.Add(this.btnSensorViewOption);
            this.grbSensorViewOption.Dock = System.Windows.Forms.DockStyle.Top;
            this.grbSensorViewOption.Location = new System.Drawing.Point(0, 191);
            this.grbSensorViewOption.Name = "grbSensorViewOption";
            this.grbSensorViewOption.Size = new System.Drawing.Size(566, 53);
            this.grbSensorViewOption.TabIndex = 3;
            this.grbSensorViewOption.TabStop = false;
            this.grbSensorViewOption.Text = "定位到地图传感器的显示符号设置";
            // 
            // btnSensorViewOption
            // 
            this.btnSensorViewOption.Location = new System.Drawing.Point(44, 20);
            this.btnSensorViewOption.Name = "btnSensorViewOption";
            this.btnSensorViewOption.Size = new System.Drawing.Size(154, 21);
            this.btnSensorViewOption.TabIndex = 0;
            this.btnSensorViewOption.Text = "进行定位符号设置...";
            this.btnSensorViewOption.UseVisualStyleBackColor = true;
            this.btnSensorViewOption.Click += new System.EventHandler(this.btnSensorViewOption_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(315, 254);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 21);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(198, 254);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(92, 21);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // KJAClientSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(566, 281);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grbSensorViewOption);
            this.Controls.Add(this.grdRequireTimeSetting);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grdListVOption);
            this.Controls.Add(this.grdReceiveRadio);
            this.Name = "KJAClientSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "监测系统实时值接收设置";
            this.Load += new System.EventHandler(this.KJAClientSetting_Load);
            this.grdReceiveRadio.ResumeLayout(false);
            this.grdReceiveRadio.PerformLayout();
            this.grdListVOption.ResumeLayout(false);
            this.grdListVOption.PerformLayout();
            this.grdRequireTimeSetting.ResumeLayout(false);
            this.grdRequireTimeSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeSegmentSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAverageMaxMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHistoryData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRealData)).EndInit();
            this.grbSensorViewOption.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grdReceiveRadio;
        private System.Windows.Forms.RadioButton rdb6Radio;
        private System.Windows.Forms.RadioButton rdb4Radio;
        private System.Windows.Forms.RadioButton rdb2Radio;
        private System.Windows.Forms.RadioButton rdbOriginal;
        private System.Windows.Forms.GroupBox grdListVOption;
        private System.Windows.Forms.RadioButton rdbSensorFace;
        private System.Windows.Forms.RadioButton rdbSensorType;
        private System.Windows.Forms.GroupBox grdRequireTimeSetting;
        private System.Windows.Forms.Label lblAveryAndMaxMinData;
        private System.Windows.Forms.Label lblHistoryData;
        private System.Windows.Forms.Label lblRealData;
        private System.Windows.Forms.NumericUpDown numAverageMaxMin;
        private System.Windows.Forms.NumericUpDown numHistoryData;
        private System.Windows.Forms.NumericUpDown numRealData;
        private System.Windows.Forms.GroupBox grbSensorViewOption;
        private System.Windows.Forms.NumericUpDown numTimeSegmentSetting;
        private System.Windows.Forms.Label lblSegTimeSetting;
        private System.Windows.Forms.Button btnSensorViewOption;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;

    }
}

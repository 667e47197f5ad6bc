/*
 * Edits the draft auto-save switch and interval kept in OutburstSheetUtil. The stored milliseconds
 * are turned into whole minutes for display and back again on OK; cancelling leaves both settings
 * unchanged.
 */
using System;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 突出预测表单草稿保存设置:是否自动保存草稿及自动保存的时间间隔
    /// </summary>
    public class frmDraftSheetSetting : Form
    {
        private CheckBox chkAutoSave;
        private Label lblInternal;
        private NumericUpDown nudMinutes;
        private Button btnOK;
        private Button btnCancel;

        public frmDraftSheetSetting()
        {
            InitializeComponent();
            chkAutoSave.Checked = OutburstSheetUtil.IsAutoSaveDraft;
            // Stored milliseconds become minutes clamped to the control's 1..60 range, so 300000
            // gives 5 and 0 gives 1.
            nudMinutes.Value = Math.Max(1, Math.Min(60, OutburstSheetUtil.AutoSaveDraftInternal / 60000));
            nudMinutes.Enabled = chkAutoSave.Checked;
        }

        private void InitializeComponent()
        {
            this.chkAutoSave = new CheckBox();
            this.lblInternal = new Label();
            this.nudMinutes = new NumericUpDown();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.chkAutoSave.Location = new System.Drawing.Point(20, 16);
            this.chkAutoSave.Size = new System.Drawing.Size(200, 20);
            this.chkAutoSave.Text = "自动保存草稿";
            this.chkAutoSave.CheckedChanged += new EventHandler(this.chkAutoSave_CheckedChanged);
            this.lblInternal.Location = new System.Drawing.Point(20, 48);
            this.lblInternal.Size = new System.Drawing.Size(120, 20);
            this.lblInternal.Text = "保存间隔(分钟):";
            this.nudMinutes.Location = new System.Drawing.Point(140, 46);
            this.nudMinutes.Size = new System.Drawing.Size(80, 21);
            this.nudMinutes.Minimum = 1;
            this.nudMinutes.Maximum = 60;
            this.btnOK.Location = new System.Drawing.Point(60, 84);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(145, 84);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(240, 122);
            this.Controls.AddRange(new Control[] { this.chkAutoSave, this.lblInternal, this.nudMinutes, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "草稿保存设置";
        }

        private void chkAutoSave_CheckedChanged(object sender, EventArgs e)
        {
            nudMinutes.Enabled = chkAutoSave.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            OutburstSheetUtil.IsAutoSaveDraft = chkAutoSave.Checked;
            // Minutes go back to milliseconds, so 5 becomes 300000.
            OutburstSheetUtil.AutoSaveDraftInternal = (int)nudMinutes.Value * 60000;
            this.DialogResult = DialogResult.OK;
        }
    }
}

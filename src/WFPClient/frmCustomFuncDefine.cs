/*
 * Lets the user edit the calculation expression of one QunGuiInfo indicator in a modal dialog.
 * EditCustomFuncExpression builds the form from the indicator and shows it over the owner. On OK
 * it writes the trimmed text back through SetGuiProcessProperty and leaves IsInputVisible as it
 * was; the caller does the saving. Cancel or closing the window returns false and leaves the
 * indicator untouched.
 */
using System;
using System.Windows.Forms;
using IXVOTEC.MSRP.WFPCommon;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 编辑定量指标的自定义函数表达式
    /// </summary>
    internal class frmCustomFuncDefine : Form
    {
        private TextBox txtCalcExpression;
        private Button btnOK;
        private Button btnCancel;

        private frmCustomFuncDefine(QunGuiInfo GuiInfo)
        {
            Text = "自定义函数表达式:" + GuiInfo.GuiChName + "(" + GuiInfo.GuiEnName + ")";
            Width = 480;
            Height = 240;
            StartPosition = FormStartPosition.CenterParent;
            txtCalcExpression = new TextBox();
            txtCalcExpression.Multiline = true;
            txtCalcExpression.Dock = DockStyle.Fill;
            txtCalcExpression.Text = GuiInfo.CalcExpression;
            btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new Button();
            btnCancel.Text = "取消";
            // Cancel closes through its own DialogResult, while btnOK has none and sets the form's
            // result only after its check passes.
            btnCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 34;
            pnlButtons.Controls.Add(btnCancel);
            // Added after btnCancel, so in the right-to-left flow OK sits to the left of Cancel.
            pnlButtons.Controls.Add(btnOK);
            Controls.Add(txtCalcExpression);
            Controls.Add(pnlButtons);
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Whitespace alone counts as empty, which matches the Trim applied when the text is
            // stored.
            if (txtCalcExpression.Text.Trim() == "")
            {
                MessageBox.Show("请输入自定义函数表达式", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 编辑指标的自定义函数表达式，确定时写入指标对象（由调用者保存）并返回 true
        /// </summary>
        public static bool EditCustomFuncExpression(Form Owner, QunGuiInfo GuiInfo)
        {
            // The using block disposes the form only after its text box has been read.
            using (frmCustomFuncDefine f = new frmCustomFuncDefine(GuiInfo))
            {
                if (f.ShowDialog(Owner) != DialogResult.OK) return false;
                GuiInfo.SetGuiProcessProperty(f.txtCalcExpression.Text.Trim(), GuiInfo.IsInputVisible);
                return true;
            }
        }
    }
}

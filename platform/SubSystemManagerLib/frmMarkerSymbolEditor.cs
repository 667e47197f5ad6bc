/*
 * Modal dialog that edits a simple marker symbol's color, size and style without changing the
 * symbol passed in. The private constructor copies the symbol into the controls, and the color
 * button keeps the picked color in m_Color. EditSymbol shows the dialog and, after OK, builds a
 * new symbol from that field and the controls before the form is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;

namespace IXVOTEC.MSRP.SubSystemManagerLib
{
    /// <summary>
    /// 点符号编辑：颜色、大小、样式
    /// </summary>
    public class frmMarkerSymbolEditor : Form
    {
        private Button btnColor = new Button();
        private NumericUpDown numSize = new NumericUpDown();
        private ComboBox cboStyle = new ComboBox();
        /// <summary>
        /// Color chosen so far; it starts from the symbol's RGB and changes only when the color
        /// dialog returns OK.
        /// </summary>
        private Color m_Color;

        private frmMarkerSymbolEditor(ISimpleMarkerSymbol Symbol)
        {
            Text = "符号设置";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(240, 140);

            // Only red, green and blue are copied, so the form's color is always fully opaque.
            m_Color = Color.FromArgb(Symbol.Color.Red, Symbol.Color.Green, Symbol.Color.Blue);
            AddRow("颜色:", btnColor, 12);
            btnColor.BackColor = m_Color;
            btnColor.Click += new EventHandler(btnColor_Click);
            AddRow("大小:", numSize, 44);
            numSize.DecimalPlaces = 1;
            numSize.Minimum = 1;
            numSize.Maximum = 100;
            // Clamping keeps the value inside the 1 to 100 range set above, because NumericUpDown
            // throws when Value is outside Minimum and Maximum; a size of 0.5 shows as 1.
            numSize.Value = (decimal)Math.Max(1, Math.Min(100, Symbol.Size));
            AddRow("样式:", cboStyle, 76);
            cboStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            cboStyle.Items.AddRange(new object[] { "圆形", "菱形" });
            // Any style other than diamond shows as the first entry, so confirming such a symbol
            // turns it into a circle.
            cboStyle.SelectedIndex = Symbol.Style == esriSimpleMarkerStyle.esriSMSDiamond ? 1 : 0;

            Button btnOk = new Button();
            btnOk.Text = "确定";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.SetBounds(70, 108, 75, 24);
            Button btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(155, 108, 75, 24);
            Controls.AddRange(new Control[] { btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Puts the caption at x 12 and the editor at x 70, 160 wide, on the given top; the tops
        /// 12, 44 and 76 used above give rows 32 pixels apart.
        /// </summary>
        private void AddRow(string Caption, Control Editor, int Top)
        {
            Label lbl = new Label();
            lbl.Text = Caption;
            lbl.SetBounds(12, Top + 3, 50, 20);
            Editor.SetBounds(70, Top, 160, 24);
            Controls.Add(lbl);
            Controls.Add(Editor);
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = m_Color;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    m_Color = dlg.Color;
                    btnColor.BackColor = m_Color;
                }
            }
        }

        /// <summary>
        /// 编辑点符号：确定时返回新符号，取消时返回原符号
        /// </summary>
        public static ISymbol EditSymbol(ISimpleMarkerSymbol Symbol)
        {
            using (frmMarkerSymbolEditor dlg = new frmMarkerSymbolEditor(Symbol))
            {
                // On cancel the caller gets back the same object it passed in.
                if (dlg.ShowDialog() != DialogResult.OK) return Symbol as ISymbol;
                ISimpleMarkerSymbol result = new SimpleMarkerSymbolClass();
                IRgbColor color = new RgbColorClass();
                color.Red = dlg.m_Color.R;
                color.Green = dlg.m_Color.G;
                color.Blue = dlg.m_Color.B;
                result.Color = color;
                result.Size = (double)dlg.numSize.Value;
                result.Style = dlg.cboStyle.SelectedIndex == 1 ? esriSimpleMarkerStyle.esriSMSDiamond : esriSimpleMarkerStyle.esriSMSCircle;
                // The outline is carried over from the input symbol, since the dialog has no
                // control for it.
                result.Outline = Symbol.Outline;
                return result as ISymbol;
            }
        }
    }
}

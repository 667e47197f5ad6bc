/*
 * Lets the user show or hide grid columns through a modal checked list. Each item starts checked
 * if its column is visible now, and on OK each column's Visible flag is set from its item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.CommonUI
{
    /// <summary>
    /// 表头选择：勾选表格中要显示的列
    /// </summary>
    public class frmGrdColSelect : Form
    {
        private CheckedListBox lstColumns = new CheckedListBox();

        private frmGrdColSelect(DataGridView Grid)
        {
            Text = "选择显示的列";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 300);

            lstColumns.CheckOnClick = true;
            lstColumns.SetBounds(10, 10, 240, 246);
            // Items are added in Grid.Columns order, one for every column including hidden ones,
            // so item i matches column i when the checks are read back.
            foreach (DataGridViewColumn c in Grid.Columns)
                lstColumns.Items.Add(c.HeaderText, c.Visible);

            Button btnOk = new Button();
            btnOk.Text = "确定";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.SetBounds(94, 266, 75, 24);
            Button btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(175, 266, 75, 24);
            Controls.AddRange(new Control[] { lstColumns, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// 打开列选择对话框，确定后按勾选显示或隐藏表格的列
        /// </summary>
        public static void GridColSelect(DataGridView Grid, Form Owner)
        {
            using (frmGrdColSelect dlg = new frmGrdColSelect(Grid))
            {
                // Cancelling leaves every column as it was; visibility changes only after OK.
                if (dlg.ShowDialog(Owner) != DialogResult.OK) return;
                for (int i = 0; i < Grid.Columns.Count; i++)
                    Grid.Columns[i].Visible = dlg.lstColumns.GetItemChecked(i);
            }
        }
    }
}

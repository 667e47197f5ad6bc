/*
 * A modal dialog that filters the rows shown in a grid bound to a DataTable. The user picks a
 * visible data-bound column, one of seven operators and a value, and on OK BuildFilter's
 * expression is assigned to the table's DefaultView.RowFilter. BuildFilter escapes the column name
 * and writes the value as a literal that matches the column's type. A bad value or expression is
 * reported to the user, and the dialog stays open so the condition can be corrected.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.CommonUI
{
    /// <summary>
    /// 表格数据过滤：选一列、一个比较方式和一个值，只显示满足条件的行（值为空时显示全部行）。
    /// 过滤作用在表格绑定的 DataTable 的 DefaultView.RowFilter 上。
    /// </summary>
    public class frmFilterRow : Form
    {
        /// <summary>
        /// 包含 is not a DataColumn operator, so BuildFilter turns it into a LIKE pattern; each other
        /// entry is copied into the expression as it is.
        /// </summary>
        private static readonly string[] COperators = { "=", "<>", ">", ">=", "<", "<=", "包含" };
        private DataGridView m_Grid;
        private ComboBox cboColumn = new ComboBox();
        private ComboBox cboOperator = new ComboBox();
        private TextBox txtValue = new TextBox();

        private frmFilterRow(DataGridView Grid)
        {
            m_Grid = Grid;
            Text = "数据查询";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(430, 80);

            cboColumn.DropDownStyle = cboOperator.DropDownStyle = ComboBoxStyle.DropDownList;
            // Only visible columns with a DataPropertyName are offered, because the filter must
            // name a column of the bound DataTable. If none qualify, the list stays empty and OK
            // just closes the dialog.
            foreach (DataGridViewColumn c in Grid.Columns)
                if (c.Visible && c.DataPropertyName != "") cboColumn.Items.Add(new ColumnItem(c));
            if (cboColumn.Items.Count > 0) cboColumn.SelectedIndex = 0;
            cboOperator.Items.AddRange(COperators);
            cboOperator.SelectedIndex = 0;
            cboColumn.SetBounds(10, 12, 150, 24);
            cboOperator.SetBounds(166, 12, 70, 24);
            txtValue.SetBounds(242, 12, 178, 24);

            Button btnOk = new Button();
            btnOk.Text = "确定";
            btnOk.SetBounds(264, 46, 75, 24);
            btnOk.Click += new EventHandler(btnOk_Click);
            Button btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(345, 46, 75, 24);
            Controls.AddRange(new Control[] { cboColumn, cboOperator, txtValue, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private class ColumnItem
        {
            public DataGridViewColumn Column;
            public ColumnItem(DataGridViewColumn Column) { this.Column = Column; }
            public override string ToString() { return Column.HeaderText; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DataTable table = m_Grid.DataSource as DataTable;
            ColumnItem item = cboColumn.SelectedItem as ColumnItem;
            if (table == null || item == null) { Close(); return; }
            try
            {
                table.DefaultView.RowFilter = BuildFilter(table.Columns[item.Column.DataPropertyName],
                    cboOperator.Text, txtValue.Text.Trim());
                // The modal dialog closes only after RowFilter has accepted the expression. If
                // parsing or the assignment throws, the warning appears and the dialog remains
                // open.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "查询条件不正确:" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 过滤表达式（DataColumn 表达式语法）；值为空时为空串，即不过滤
        /// </summary>
        internal static string BuildFilter(DataColumn Column, string Operator, string Value)
        {
            if (Value == "") return "";
            // Brackets let the name contain spaces; backslash and the closing bracket are escaped,
            // so a column named a]b becomes [a\]b].
            string name = "[" + Column.ColumnName.Replace("\\", "\\\\").Replace("]", "\\]") + "]";
            if (Operator == "包含")
            {
                string like = "";
                foreach (char c in Value)
                    like += (c == '*' || c == '%' || c == '[' || c == ']') ? "[" + c + "]" : (c == '\'' ? "''" : c.ToString());
                return "Convert(" + name + ", 'System.String') LIKE '*" + like + "*'";
            }
            string literal;
            Type type = Column.DataType;
            // Dates are written between # signs in invariant MM/dd/yyyy HH:mm:ss form. Strings,
            // chars and bools are quoted. Every other type is parsed as a number in the current
            // culture and written back in invariant round-trip form, so 1,5 under a comma-decimal
            // culture becomes 1.5.
            if (type == typeof(DateTime))
                literal = "#" + DateTime.Parse(Value).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            else if (type == typeof(string) || type == typeof(char) || type == typeof(bool))
                literal = "'" + Value.Replace("'", "''") + "'";
            else
                literal = double.Parse(Value, CultureInfo.CurrentCulture).ToString("R", CultureInfo.InvariantCulture);
            return name + " " + Operator + " " + literal;
        }

        /// <summary>
        /// 打开过滤对话框，确定后过滤表格中的行
        /// </summary>
        public static void FilterRow(Form Owner, DataGridView Grid)
        {
            using (frmFilterRow dlg = new frmFilterRow(Grid))
                dlg.ShowDialog(Owner);
        }
    }
}

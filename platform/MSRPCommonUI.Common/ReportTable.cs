/*
 * Holds a report as plain text: a title, header captions and one string array per row. It is built
 * from a DataGridView or ListView and can be written as CSV; the print code reads the same fields.
 * Rows are snapshots of the displayed text, so later edits to the source control do not change the
 * report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.MSRPCommonUI.Common
{
    /// <summary>
    /// 报表内容：标题、表头与各行的文字（取自表格或列表中显示的列和行）
    /// </summary>
    public class ReportTable
    {
        public string Title = "";
        public List<string> Headers = new List<string>();
        public List<string[]> Rows = new List<string[]>();

        public static ReportTable FromGrid(DataGridView Grid, string Title)
        {
            ReportTable report = new ReportTable();
            report.Title = Title ?? "";
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn c in Grid.Columns)
                if (c.Visible) columns.Add(c);
            // Only visible columns are taken, in on-screen DisplayIndex order rather than
            // collection order, so the report matches the grid after columns are moved or hidden.
            columns.Sort(delegate (DataGridViewColumn a, DataGridViewColumn b) { return a.DisplayIndex.CompareTo(b.DisplayIndex); });
            foreach (DataGridViewColumn c in columns) report.Headers.Add(c.HeaderText);
            foreach (DataGridViewRow row in Grid.Rows)
            {
                // The grid's empty new-row placeholder and hidden rows are skipped. Cells use
                // FormattedValue, so numbers and dates appear as the grid formats them.
                if (row.IsNewRow || !row.Visible) continue;
                string[] cells = new string[columns.Count];
                for (int i = 0; i < columns.Count; i++)
                    cells[i] = Convert.ToString(row.Cells[columns[i].Index].FormattedValue);
                report.Rows.Add(cells);
            }
            return report;
        }

        public static ReportTable FromListView(ListView List, string Title)
        {
            ReportTable report = new ReportTable();
            report.Title = Title ?? "";
            foreach (ColumnHeader c in List.Columns) report.Headers.Add(c.Text);
            foreach (ListViewItem item in List.Items)
            {
                string[] cells = new string[List.Columns.Count];
                for (int i = 0; i < cells.Length; i++)
                    cells[i] = i < item.SubItems.Count ? item.SubItems[i].Text : "";
                report.Rows.Add(cells);
            }
            return report;
        }

        /// <summary>
        /// 保存为逗号分隔的文本（UTF-8），第一行为表头
        /// </summary>
        public void SaveAsCsv(string FileName)
        {
            StringBuilder sb = new StringBuilder();
            AppendCsvLine(sb, Headers.ToArray());
            foreach (string[] row in Rows) AppendCsvLine(sb, row);
            // UTF8Encoding(true) writes a byte-order mark at the start of the file.
            File.WriteAllText(FileName, sb.ToString(), new UTF8Encoding(true));
        }

        private static void AppendCsvLine(StringBuilder sb, string[] cells)
        {
            for (int i = 0; i < cells.Length; i++)
            {
                if (i > 0) sb.Append(',');
                string s = cells[i] ?? "";
                // A cell with a comma, quote or line break is put in quotes, with any inner quotes
                // doubled: a"b,c becomes "a""b,c". A null cell is written empty.
                if (s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0) s = "\"" + s.Replace("\"", "\"\"") + "\"";
                sb.Append(s);
            }
            sb.Append("\r\n");
        }
    }
}

/*
 * Copies a DataGridView or ListView into a ReportTable snapshot, then either shows it in a print
 * preview dialog or saves it as a CSV file the user chooses. Each public overload only picks the
 * conversion; Preview and Export own the dialogs. A failure is shown in a warning message box and
 * is not passed back to the caller.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using IXVOTEC.MSRP.CommonUILib;
using IXVOTEC.MSRP.MSRPCommonUI.Common;

namespace IXVOTEC.MSRP.CommonUI.SimpleReport
{
    /// <summary>
    /// 表格、列表的打印预览与导出
    /// </summary>
    public static class SimpleReport
    {
        public static void PreviewReport(DataGridView Grid, string Title)
        {
            Preview(ReportTable.FromGrid(Grid, Title));
        }

        public static void PreviewReport(ListView List, string Title)
        {
            Preview(ReportTable.FromListView(List, Title));
        }

        public static void ExportReport(DataGridView Grid, string Title)
        {
            Export(ReportTable.FromGrid(Grid, Title));
        }

        public static void ExportReport(ListView List, string Title)
        {
            Export(ReportTable.FromListView(List, Title));
        }

        private static void Preview(ReportTable Report)
        {
            try
            {
                // The print document and the dialog are both disposed when the preview closes. An
                // invalid printer setting is raised as InvalidPrinterException, so it ends in the
                // same warning as any other preview failure.
                using (ReportPrintDocument doc = new ReportPrintDocument(Report))
                using (PrintPreviewDialog dlg = new PrintPreviewDialog())
                {
                    //预览要用打印机的页面设置（与 Windows 上一样）
                    if (!doc.PrinterSettings.IsValid) throw new InvalidPrinterException(doc.PrinterSettings);
                    dlg.Document = doc;
                    dlg.Text = Report.Title;
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("无法打印预览:" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private static void Export(ReportTable Report)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "CSV 文件(*.csv)|*.csv";
                dlg.FileName = Report.Title + ".csv";
                // Cancelling the save dialog returns without writing anything. Only the write is
                // inside the try, so a file error shows a warning and the dialog is still
                // disposed.
                if (dlg.ShowDialog() != DialogResult.OK) return;
                try
                {
                    Report.SaveAsCsv(dlg.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("导出失败:" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
    }
}

/*
 * UI tests that drive the client's bore forms on the test database and then read the saved bores
 * back through WorkFaceBoreInfo. Each test first builds its own face and work log with NewFace,
 * under a face and log number no other test uses, so the bores one test saves are not counted by
 * another. Forms are worked through controls found by name: tool and menu items are clicked, sheet
 * cells typed, and property grid items edited with SetGridItem. A dialog opened by a click is
 * handled by the callback given to WhenShown, set up before that click. Message boxes raised
 * meanwhile are closed by CloseMessageBoxes, and the tests check the list of texts it returns.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.WFPClient;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ZipName;
using XtremePropertyGrid;
using Xunit;
using static WFPClient.Tests.TestDatabase;
using static WFPClient.Tests.UiTestHelper;

namespace WFPClient.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so no two tests of the WinForms
    /// collection show forms at the same time.
    /// </summary>
    [Collection("WinForms")]
    public class BoresTests
    {
        /// <summary>The host's main window: the bore sheet tells it that a face's bores changed.</summary>
        private class HostForm : Form
        {
            /// <summary>
            /// Keeps the last status update the sheet reported through NotityWorkFaceStatusUpdate;
            /// it stays null until one arrives.
            /// </summary>
            public WorkFaceStatusUpdateArgs Notified;
            public void NotityWorkFaceStatusUpdate(WorkFaceStatusUpdateArgs e) { Notified = e; }
        }

        [Fact]
        public void BoresTypedIntoTheSheetAreSavedAndFoundAgainInTheirGroup()
        {
            WorkFaceBaseInfo face = NewDugFace("BORES-SHEET", 9901);
            using (HostForm host = new HostForm())
            {
                host.Show();
                // The sheet gets the host window as its first argument, and "tester", which comes
                // back as the OperatorID of the saved bore.
                frmBoreInfoSheet sheet = new frmBoreInfoSheet(host, null, "tester", null);
                sheet.Show(host);
                FlexCell.Grid grid = OpenFace(sheet, "BORES-SHEET");
                // Rows 4 to 6 get one bore each, and ctmAddBore after each typed row gives the
                // sheet the next row; 2# is the one typed with angle -5.
                TypeDugBore(grid, 4, "1#", "5");
                FindToolItem(grid.ContextMenuStrip, "ctmAddBore").PerformClick();
                TypeDugBore(grid, 5, "X#", "5");
                FindToolItem(grid.ContextMenuStrip, "ctmAddBore").PerformClick();
                TypeDugBore(grid, 6, "2#", "-5");
                FindToolItem(grid.ContextMenuStrip, "ctmAddBore").PerformClick();
                //the middle bore is deleted before the save: the bores after it move up
                grid.Cell(5, 1).SetFocus();
                grid.ContextMenuStrip.Show(grid, Point.Empty);
                FindToolItem(grid.ContextMenuStrip, "ctmDeleteBore").PerformClick();
                grid.ContextMenuStrip.Close();
                // An empty list means the save raised no message box at all, not even a warning.
                Assert.Empty(UiTestHelper.CloseMessageBoxes(delegate { FindToolItem(sheet, "tsbSave").PerformClick(); }));

                DateTime lastDate;
                // Reads back group 1 of log 9901, keyed by bore number: 1# is bore 1 and 2# is
                // bore 2, since X# was deleted before the save.
                SortedList<int, WorkFaceBoreInfo> group = WorkFaceBoreInfo.GetExistsBoreInfoList(face, 9901, 1, out lastDate);
                Assert.Equal(2, group.Count);
                Assert.Equal("1#", group[1].BoreName);
                Assert.Equal("2#", group[2].BoreName);
                Assert.Equal(EnumBoreUseType.ForecastBore, group[2].UseType);
                // 2# was typed with angle -5, which is stored as Direction 1; the 1.5 typed into
                // column 8 comes back as BoreWZ1, and the typed date as BoreDate.
                Assert.Equal(1, group[2].Direction);
                Assert.Equal(new DateTime(2024, 5, 2), group[2].BoreDate);
                Assert.Equal(1.5, group[2].BoreWZ1);
                Assert.Equal("tester", group[2].OperatorID);
                // Saving also tells the host window, and its NotityWorkFaceStatusUpdate kept the
                // args it was sent.
                Assert.Equal(EnumWorkFaceStatusUpdateType.SolveCompleteStatus, host.Notified.WorkFaceStatusUpdateType);
                sheet.Close();
            }
        }

        [Fact]
        public void SheetRefusesARowWithAnEmptyRequiredCell()
        {
            WorkFaceBaseInfo face = NewDugFace("BORES-CHECK", 9902);
            // No host window is passed here, so the sheet has none to notify.
            frmBoreInfoSheet sheet = new frmBoreInfoSheet(null, null, "tester", null);
            sheet.Show();
            FlexCell.Grid grid = OpenFace(sheet, "BORES-CHECK");
            // Only the angle cell, column 7, is left empty; every other cell of the row is filled.
            TypeDugBore(grid, 4, "1#", "");
            List<string> messages = UiTestHelper.CloseMessageBoxes(delegate { FindToolItem(sheet, "tsbSave").PerformClick(); });
            Assert.Contains("与中线夹角不能为空", string.Join("|", messages.ToArray()));
            // The refused row keeps the save from storing anything: the face still has no bore.
            Assert.Equal(0, WorkFaceBoreInfo.GetWorkFaceBoreCount(face));
            sheet.Close();
        }

        [Fact]
        public void BoreCreatedInTheDialogIsSavedAndReturned()
        {
            WorkFaceBaseInfo face = NewDugFace("BORES-CREATE", 9903);
            //bores K1, K2 of the forecast group 1: the new bore is added to that group (the question of a new group is not answered yes)
            Exec("INSERT INTO CHT_YUCEKONGSHUXINXI (FaceID,OperationLogID,BoreUseType,GroupNum,BoreNum,BoreName) VALUES ('BORES-CREATE',9903,0,1,1,'K1'),('BORES-CREATE',9903,0,1,2,'K2')");
            WorkFaceBoreInfo bore = null;
            // The callback fills in name and depth and presses OK. If the dialog is still visible
            // after that, OK was refused, and Cancel closes it so the dialog is not left open.
            Timer timer = WhenShown("frmCreateBore", delegate (Form dialog)
            {
                Control grid = dialog.Controls.Find("proGrdBoreInfo", true)[0];
                SetGridItem(grid, "钻孔名称", "C-1");
                SetGridItem(grid, "钻孔深度(米)", "12.5");
                ((Button)dialog.Controls.Find("btnOk", true)[0]).PerformClick();
                if (dialog.Visible) ((Button)dialog.Controls.Find("btnCancel", true)[0]).PerformClick();
            });
            List<string> messages = UiTestHelper.CloseMessageBoxes(delegate { bore = frmCreateBore.CreateBore(null, "tester", null, face); });
            timer.Dispose();

            Assert.Contains("保存成功", messages);
            // Loads the bore again by its BoreID, so the checks read what was stored and not the
            // object CreateBore returned.
            WorkFaceBoreInfo saved = new WorkFaceBoreInfo(bore.BoreID);
            Assert.Equal("C-1", saved.BoreName);
            Assert.Equal(12.5, saved.BoreDepth);
            Assert.Equal("BORES-CREATE", saved.ToWorkFaceID);
            Assert.Equal(9903, saved.OperationLogID);
            // K1 and K2 already hold numbers 1 and 2 in group 1, so the new bore becomes number 3
            // of that group.
            Assert.Equal(1, saved.GroupNum);
            Assert.Equal(3, saved.BoreNum);
            Assert.Equal("tester", saved.OperatorID);
        }

        [Fact]
        public void RemarkTextIsBuiltFromTheItemsSetInTheBuilder()
        {
            WorkFaceBaseInfo face = NewDugFace("BORES-REMARK", 9904);
            // The 5.2 passed here shows up in the text as 测得最大K1值5.200, with three decimals.
            DugFaceBoreDescriptInfo info = new DugFaceBoreDescriptInfo(face, new SortedList<int, WorkFaceBoreInfo>(), EnumBoreUseType.ForecastBore,
                new DateTime(2024, 5, 2), 5.2, 180, new WFPSheetInputValue(EnumWF2DefautValue.K1Andh2));
            using (frmBoreRemarkBuilder builder = new frmBoreRemarkBuilder(info))
            {
                builder.Show();
                Application.DoEvents();
                Control grid = builder.Controls.Find("DiscriptGrid", true)[0];
                SetGridItem(grid, "碛头煤厚(m)", "1.5");
                SetGridItem(grid, "地质构造情况", "断层");
                ((Button)builder.Controls.Find("btnSave", true)[0]).PerformClick();
                Assert.Equal(DialogResult.OK, builder.DialogResult);
            }
            string text = info.BuildDescription();
            // The 1.5 set for the coal thickness comes out as 1.500, with three decimals like the
            // K1 value.
            Assert.StartsWith("碛头煤厚1.500米", text);
            Assert.Contains("地质构造情况断层，", text);
            Assert.Contains("测得最大K1值5.200", text);
            Assert.Contains("无突出危险", text);
        }

        [Fact]
        public void SheetSavesWhatItsRowsHoldWhenSaved()
        {
            // This is a coal face (FaceType 2), and its sheet rows are laid out differently from
            // the dug face rows that TypeDugBore types.
            WorkFaceBaseInfo face = NewFace("BORES-COAL", 9905, true);
            frmBoreInfoSheet sheet = new frmBoreInfoSheet(null, null, "tester", null);
            sheet.Show();
            FlexCell.Grid grid = OpenFace(sheet, "BORES-COAL");
            // Columns 9 and 10 hold two distances, and this row fills only column 9, with 5.
            TypeRow(grid, 4, "2024-05-02", "早班", "M1", "42", "10", "3", "1.2", "", "5", "");
            FindToolItem(grid.ContextMenuStrip, "ctmAddBore").PerformClick();
            // The first bore is renamed only after the next row was added, yet the save must store
            // M1a, which is what the cell holds when saving.
            grid.Cell(4, 3).Text = "M1a";
            //a later bore located by its distance to the air roadway only
            TypeRow(grid, 5, "2024-05-02", "早班", "M2", "42", "10", "3", "1.2", "", "", "7");
            Assert.Empty(UiTestHelper.CloseMessageBoxes(delegate { FindToolItem(sheet, "tsbSave").PerformClick(); }));

            DateTime lastDate;
            SortedList<int, WorkFaceBoreInfo> group = WorkFaceBoreInfo.GetExistsBoreInfoList(face, 9905, 1, out lastDate);
            Assert.Equal(2, group.Count);
            Assert.Equal("M1a", group[1].BoreName);
            // Both distances end up in BoreWZ4, and CoalBoreDirection tells them apart: the 5 from
            // column 9 gives 0, and the 7 from column 10 gives 1.
            Assert.Equal(5, group[1].BoreWZ4);
            Assert.Equal(0, group[1].CoalBoreDirection);
            Assert.Equal(7, group[2].BoreWZ4);
            Assert.Equal(1, group[2].CoalBoreDirection);
            sheet.Close();
        }

        #region helpers

        /// <summary>A working dug face of its own with one dug log; the shift and bore use-type names the forms list.</summary>
        private static WorkFaceBaseInfo NewDugFace(string FaceID, int LogID)
        {
            return NewFace(FaceID, LogID, false);
        }

        /// <summary>A working dug (or coal) face of its own with one work log; the shift and bore use-type names the forms list.</summary>
        private static WorkFaceBaseInfo NewFace(string FaceID, int LogID, bool IsCoalFace)
        {
            TestDatabase.Ensure();
            // FaceType is 2 for a coal face and 1 for a dug face.
            Exec("INSERT INTO MineWorkFace (FaceID,FaceName,FaceType,State,MineCode) VALUES (@FaceID,@FaceID,@Type,0,@MineCode)",
                "@FaceID", FaceID, "@Type", IsCoalFace ? 2 : 1, "@MineCode", ZipClassName.MineCode);
            NewLog(FaceID, LogID, IsCoalFace);
            string table = IsCoalFace ? "CHT_COALDESKWORK" : "CHT_DIGDESKWORK", prefix = IsCoalFace ? "Coal" : "Dug";
            // Shift 91 and the BoreUseType names are shared by all tests, so each is inserted only
            // when no earlier test has done it. The logs use shift 91, and the sheets type its
            // name 早班.
            if (Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + prefix + "ClassID=91") == 0)
                Exec("INSERT INTO " + table + " (" + prefix + "ClassID," + prefix + "ClassName) VALUES (91,'早班')");
            if (Scalar("SELECT COUNT(*) FROM FRM_INC WHERE TypeName='BoreUseType'") == 0)
                Exec("INSERT INTO FRM_INC (ClassName,ClassCode,TypeName,TableEnum) VALUES ('预测',0,'BoreUseType','CHT_YUCEKONGSHUXINXI'),('效检',1,'BoreUseType','CHT_YUCEKONGSHUXINXI')");
            return new WorkFaceBaseInfo(FaceID);
        }

        private static void NewLog(string FaceID, int LogID, bool IsCoalFace)
        {
            // Each log is dated 2024-05-01, the day before the bore date the tests type, and uses
            // shift 91, which NewFace adds right after this call.
            if (IsCoalFace)
                Exec("INSERT INTO CoalLog (CoalLogID,CoalFaceID,CoalDate,CoalClassID) VALUES (@LogID,@FaceID,@Date,91)",
                    "@LogID", LogID, "@FaceID", FaceID, "@Date", new DateTime(2024, 5, 1));
            else
                Exec("INSERT INTO DugLog (DugLogID,DugFaceID,DugDate,DugClassID,DugLength,TotalLength) VALUES (@LogID,@FaceID,@Date,91,2.5,30)",
                    "@LogID", LogID, "@FaceID", FaceID, "@Date", new DateTime(2024, 5, 1));
        }

        /// <summary>Opens the face in the bore sheet: 打开, then picks the face in the work face selector.</summary>
        private static FlexCell.Grid OpenFace(Form sheet, string FaceID)
        {
            // The callback is set up before tsbOpen is clicked. It selects the face whose text
            // equals FaceID, clears every other selection and confirms with btnOK.
            Timer timer = WhenShown("frmWorkFaceSelector", delegate (Form selector)
            {
                ListView list = (ListView)selector.Controls.Find("lvwWorkFace", true)[0];
                foreach (ListViewItem item in list.Items) item.Selected = item.Text == FaceID;
                ((Button)selector.Controls.Find("btnOK", true)[0]).PerformClick();
            });
            FindToolItem(sheet, "tsbOpen").PerformClick();
            timer.Dispose();
            return (FlexCell.Grid)sheet.Controls.Find("InputGrid", true)[0];
        }

        /// <summary>Types one dug-face bore into a sheet row: date, shift, name, diameter, depth, inclination, angle, distances.</summary>
        private static void TypeDugBore(FlexCell.Grid grid, int Row, string Name, string Angle)
        {
            // Fills columns 1 to 9: diameter 42, depth 10 and inclination 3, then the given angle
            // in column 7 and distances 1.5 and 1.2 in columns 8 and 9. An empty Angle leaves
            // column 7 blank.
            TypeRow(grid, Row, "2024-05-02", "早班", Name, "42", "10", "3", Angle, "1.5", "1.2");
        }

        /// <summary>Types a sheet row from its first column.</summary>
        private static void TypeRow(FlexCell.Grid grid, int Row, params string[] Values)
        {
            // Values[0] goes into column 1, so the typed cells start at the first column and run
            // rightwards.
            for (int i = 0; i < Values.Length; i++) grid.Cell(Row, i + 1).Text = Values[i];
        }

        /// <summary>Edits an item of the property grid the way a user does: selects its row, types the text, moves to the first row.</summary>
        private static void SetGridItem(Control Grid, string Caption, string Text)
        {
            // Lets queued window messages run before the grid's controls are read.
            Application.DoEvents();
            // The grid must hold a ListView as its first child and, inside its second child, a
            // TextBox editor. Without that TextBox, editor stays null and the Text assignment
            // throws.
            ListView list = (ListView)Grid.Controls[0];
            TextBox editor = null;
            foreach (Control c in Grid.Controls[1].Controls)
                if (c is TextBox) editor = (TextBox)c;
            foreach (ListViewItem row in list.Items)
                if (((PropertyGridItem)row.Tag).Caption == Caption) row.Selected = true;
            editor.Text = Text;
            list.Items[0].Selected = true;
        }

        #endregion
    }
}

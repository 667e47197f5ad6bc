using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using FlexCell;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.WFPClient;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ZipName;
using Xunit;
using static WFPClient.Tests.TestDatabase;
using static WFPClient.Tests.UiTestHelper;

namespace WFPClient.Tests
{
    /// <summary>
    /// Outburst forecast sheets: dug-face and coal-face sheets, drafts, the prewarning data sheet, sheet files and the old-table migration.
    /// </summary>
    [Collection("WinForms")]
    public class SheetsTests
    {
        /// <summary>
        /// The user id passed to every sheet command and to EditPrewarningDataSheet.
        /// </summary>
        private const string User = "sheet_user";
        /// <summary>
        /// Indicator ids inserted by the constructor in this order: K1 = 9801, Δh2 = 9802,
        /// LooseThick = 9803.
        /// </summary>
        private const int K1 = 9801, H2 = 9802, LooseThick = 9803;

        /// <summary>The host's main window: a sheet asks it to run the prewarning of a face.</summary>
        private class HostForm : Form
        {
            /// <summary>
            /// Each entry is [face, advance type]. Tests read index 0 for the face and index 1 for
            /// the type.
            /// </summary>
            public List<object[]> Advanced = new List<object[]>();
            /// <summary>
            /// Records the face and the advance type. IsNew is not kept.
            /// </summary>
            public void AdvanceWorkFace(object WorkFace, EnumWorkFaceAdvanceType AdvanceType, bool IsNew) { Advanced.Add(new object[] { WorkFace, AdvanceType }); }
        }

        public SheetsTests()
        {
            // Runs for every test, because xUnit creates a new instance each time.
            TestDatabase.Ensure();
            // The lock keeps two constructors from both inserting the indicator rows.
            lock (typeof(SheetsTests))
            {
                // If a K1 row already exists, all three rows were inserted earlier, so the method
                // returns early.
                if (Scalar("SELECT COUNT(*) FROM BaseWFPGui WHERE GuiID=" + K1) > 0) return;
                string[] names = { "K1", "Δh2", "LooseThick" };
                // Inserts GuiID K1+i, using the same text for the Chinese and English names.
                for (int i = 0; i < 3; i++)
                    Exec("INSERT INTO BaseWFPGui (GuiID,ChName,EnName,PropertyType,DimensionType,IsUsed) VALUES (" + (K1 + i) + ",'" + names[i] + "','" + names[i] + "',0,1,1)");
            }
        }

        [Fact]
        public void DugFaceSheetIsSavedWithItsValuesAndPrewarned()
        {
            // A dug face with work log 9811 and the two bores from NewFace.
            WorkFaceBaseInfo face = NewFace("SHT-DUG", EnumWorkFaceType.DugFace, 9811);
            HostForm host = new HostForm();
            Form sheet = OpenSheet(new DugFaceForecastSheet(), host);
            Grid grid = NewSheet(sheet, "SHT-DUG");
            grid.Cell(2, 5).Text = "C-7";
            grid.Cell(4, 7).Text = "0.25";
            grid.Cell(4, 9).Text = "0.31";
            grid.Cell(5, 7).Text = "120";
            grid.Cell(6, 7).Text = "0.4";
            //the remark built for the face names its Δh2 critical value
            Exec("INSERT INTO QunGuiDef (GuiID,QunValue,IsUsed) VALUES (" + H2 + ",200,1)");
            // Points the face's Δh2 definition at the newest critical-value row, taken as
            // MAX(QunID).
            Exec("UPDATE WorkFaceGuiQunDef SET QunID=(SELECT MAX(QunID) FROM QunGuiDef) WHERE FaceID='SHT-DUG' AND GuiID=" + H2);
            // When the remark builder appears, its save button is clicked so the remark is written
            // into the cell.
            Timer timer = WhenShown("frmBoreRemarkBuilder", delegate (Form builder) { ((Button)builder.Controls.Find("btnSave", true)[0]).PerformClick(); });
            // Clicking the remark cell opens the builder. The timer must already be running before
            // this click.
            ClickCell(grid, 31, 3);
            timer.Dispose();
            // The remark shows the critical value with three decimals.
            Assert.Contains("Δh2＝200.000Pa", grid.Cell(31, 3).Text);
            // Saving with prewarning must show no message box at all.
            Assert.Empty(UiTestHelper.CloseMessageBoxes(delegate { FindToolItem(sheet, "tsbSaveAndPrewarning").PerformClick(); }));

            int rid = Scalar("SELECT RID FROM TN_WFPSheetAreaTable WHERE FaceID='SHT-DUG'");
            // The face has two bores, both from NewFace.
            Assert.Equal(2, Scalar("SELECT BoreCount FROM TN_WFPSheetAreaTable WHERE RID=" + rid));
            // Values are ordered by indicator, bore and depth, written as value@depth.
            Assert.Equal("0.25@2|0.31@4|0.4@2|120@2", Values(rid));
            // Sheet number 0 is the first stored sheet of the record.
            Grid saved = SavedSheet(rid, 0);
            Assert.Equal("C-7", saved.Cell(2, 5).Text);
            // The face name stored by NewFace is FaceID followed by '面', and it appears in cell
            // (3,2).
            Assert.Equal("SHT-DUG面", saved.Cell(3, 2).Text);
            // In the stored sheet the input cell is white, whereas a reopened draft shows it
            // yellow.
            Assert.Equal(Color.White, saved.Cell(4, 7).BackColor);
            // A dug face is handed to the host once, with Assign as its advance type.
            Assert.Equal(EnumWorkFaceAdvanceType.Assign, host.Advanced[0][1]);
            Assert.Equal(face.WorkFaceCode, ((WorkFaceBaseInfo)host.Advanced[0][0]).WorkFaceCode);
            sheet.Close();
            host.Close();
        }

        [Fact]
        public void CoalFaceSheetIsSavedWithItsValuesAndPrewarned()
        {
            // A coal face with work log 9821.
            NewFace("SHT-COAL", EnumWorkFaceType.CoalFace, 9821);
            // LooseThick is used by the face but is not a sheet-input indicator. It comes back
            // later as a stored quality value.
            Exec("INSERT INTO WorkFaceGuiQunDef (FaceID,GuiID,IsUsed,IsSheetInput) VALUES ('SHT-COAL'," + LooseThick + ",1,0)");
            //46 bores: two head sheets of 13 bores, then foot sheets of 19 and of 1
            for (int i = 3; i <= 46; i++)
                Exec("INSERT INTO CHT_YUCEKONGSHUXINXI (FaceID,OperationLogID,BoreUseType,GroupNum,BoreNum,BoreName,BoreDate,Class,BoreDepth,BoreWZ3,BoreSpace)"
                    + " SELECT FaceID,OperationLogID,BoreUseType,GroupNum," + i + ",'" + i + "#',BoreDate,Class,BoreDepth,BoreWZ3,BoreSpace FROM CHT_YUCEKONGSHUXINXI WHERE FaceID='SHT-COAL' AND BoreNum=2");
            HostForm host = new HostForm();
            Form sheet = OpenSheet(new CoalFaceForecastSheet(), host);
            Grid head = NewSheet(sheet, "SHT-COAL");
            // Coal-face sheets spread over the pages of this tab control.
            TabControl tabs = (TabControl)sheet.Controls.Find("tabCtrlMain", true)[0];
            // With 46 bores the sheet has four pages. Page 3 is the last foot sheet.
            Assert.Equal(4, tabs.TabPages.Count);
            //K1 at 2 m of the last bore, on the second foot sheet
            ((Grid)tabs.TabPages[3].Controls[0]).Cell(4, 8).Text = "0.45";
            head.Cell(2, 31).Text = "C-9";
            head.Cell(13, 5).Text = "0.4";
            head.Cell(13, 7).Text = "0.6";
            head.Cell(14, 5).Text = "2";
            head.Cell(14, 7).Text = "3";
            head.Cell(20, 8).Text = "0.3";
            head.Cell(20, 12).Text = "0.35";
            head.Cell(21, 8).Text = "150";
            //K1 at 2 m of each bore is already stored: the values are not saved, the user is told and the face is not prewarned
            Exec("CREATE UNIQUE INDEX UX_SHT_COAL ON FormOtherSrcValue (OperationLogID,GuiID,BoreID,Depth) WHERE OperationLogID=9821");
            // Pre-stores K1 at depth 2 for every bore of the face, so the save below runs into the
            // index.
            Exec("INSERT INTO FormOtherSrcValue (GeneralRID,BoreID,Depth,GuiID,OperationLogID) SELECT 0,BoreID,2," + K1 + ",9821 FROM CHT_YUCEKONGSHUXINXI WHERE FaceID='SHT-COAL'");
            List<string> messages = UiTestHelper.CloseMessageBoxes(delegate { FindToolItem(sheet, "tsbSaveAndPrewarning").PerformClick(); });
            // The joined message texts must contain the failure text for extracting prewarning
            // data from the coal-face sheet.
            Assert.Contains("从采煤面预测表提取预警数据失败", string.Join("|", messages.ToArray()));
            // After the failed save, no prewarning was asked of the host.
            Assert.Empty(host.Advanced);
            // Removing the conflicting rows lets the same sheet save on the second try.
            Exec("DELETE FROM FormOtherSrcValue WHERE OperationLogID=9821");
            Assert.Empty(UiTestHelper.CloseMessageBoxes(delegate { FindToolItem(sheet, "tsbSaveAndPrewarning").PerformClick(); }));

            int rid = Scalar("SELECT RID FROM TN_WFPSheetAreaTable WHERE FaceID='SHT-COAL'");
            Assert.Equal("2.5", Text("SELECT WorkFaceCoalThickness FROM TN_WFPSheetAreaTable WHERE RID=" + rid));
            // Same value@depth form as in the dug test, with the foot-sheet value 0.45 at depth 2.
            Assert.Equal("0.3@2|0.35@4|0.45@2|150@2", Values(rid));
            // LooseThick is stored per record in FormGuiQulValue rather than as a depth value.
            Assert.Equal("0.5", Text("SELECT GuiSrcValue FROM FormGuiQulValue WHERE GeneralRID=" + rid + " AND GuiID=" + LooseThick));
            // The fourth sheet, number 3, is stored with sheet type 8.
            Assert.Equal("8", Text("SELECT SheetType FROM TN_WFPSheet WHERE GeneralRID=" + rid + " AND SheetNum=3"));
            Assert.Equal("C-9", SavedSheet(rid, 0).Cell(2, 31).Text);
            // A coal face is handed to the host with DrillHole as its advance type.
            Assert.Equal(EnumWorkFaceAdvanceType.DrillHole, host.Advanced[0][1]);
            sheet.Close();
            host.Close();
        }

        [Fact]
        public void DraftIsSavedOpenedAgainAndDeletedOnceTheSheetIsSaved()
        {
            // A dug face with work log 9831, used only for the draft.
            NewFace("SHT-DRAFT", EnumWorkFaceType.DugFace, 9831);
            HostForm host = new HostForm();
            Form sheet = OpenSheet(new DugFaceForecastSheet(), host);
            // One typed value is enough to make a draft.
            NewSheet(sheet, "SHT-DRAFT").Cell(4, 7).Text = "0.22";
            List<string> messages = UiTestHelper.CloseMessageBoxes(delegate { FindToolItem(sheet, "tsbSaveAsDraft").PerformClick(); });
            // The first message box names the draft as the face name followed by "-1".
            Assert.Contains("SHT-DRAFT面-1", messages[0]);
            sheet.Close();

            // A new sheet window, so the draft has to come back from the database.
            sheet = OpenSheet(new DugFaceForecastSheet(), host);
            // In the draft dialog, selects the draft by name and presses its accept button.
            Timer timer = WhenShown("frmOpenDraftSheet", delegate (Form dialog)
            {
                foreach (ListViewItem item in ((ListView)dialog.Controls.Find("lvDraft", true)[0]).Items) item.Selected = item.Text == "SHT-DRAFT面-1";
                ((Button)dialog.AcceptButton).PerformClick();
            });
            // Opening from the draft must show no message box.
            Assert.Empty(UiTestHelper.CloseMessageBoxes(delegate { FindToolItem(sheet, "tsbOpenFromDraft").PerformClick(); }));
            timer.Dispose();
            // The dug-face sheet has a single grid named InputGrid.
            Grid grid = (Grid)sheet.Controls.Find("InputGrid", true)[0];
            Assert.Equal("0.22", grid.Cell(4, 7).Text);
            // A reopened input cell that holds a value is shown yellow.
            Assert.Equal(Color.Yellow, grid.Cell(4, 7).BackColor);
            // Cell (8,7) comes back gray after reopening.
            Assert.Equal(Color.Gray, grid.Cell(8, 7).BackColor);

            Assert.Empty(UiTestHelper.CloseMessageBoxes(delegate { FindToolItem(sheet, "tsbSaveAndPrewarning").PerformClick(); }));
            // Saving the sheet removed every draft of the face.
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM TN_WFPSheetDraftTable WHERE FaceID='SHT-DRAFT'"));
            sheet.Close();
            host.Close();
        }

        [Fact]
        public void PrewarningDataSheetIsSavedAndShownAgain()
        {
            // A dug face with work log 9841.
            WorkFaceBaseInfo face = NewFace("SHT-DATA", EnumWorkFaceType.DugFace, 9841);
            //a coal face with bores of its own work log: a work log id is unique across dug and coal logs
            NewFace("SHT-DATA-C", EnumWorkFaceType.CoalFace, 9849);
            // Adds three data indicators, 9841..9843, with DimensionType 1, 2 and 3. The
            // assertions below read them from the face, bore and depth-data tables respectively.
            for (int i = 1; i <= 3; i++)
            {
                Exec("INSERT INTO BaseWFPGui (GuiID,ChName,EnName,GuiUnit,PropertyType,DimensionType,InputType,IsInputVisible,PurposeType,IsUsed) VALUES ("
                    + (9840 + i) + ",'数据" + i + "','D" + i + "','',0," + i + ",0,1,0,1)");
                Exec("INSERT INTO WorkFaceGuiDef (FaceID,GuiID,IsUsed) VALUES ('SHT-DATA'," + (9840 + i) + ",1)");
            }
            // The face's first bore, used to look up bore and depth values.
            int bore = Scalar("SELECT MIN(BoreID) FROM CHT_YUCEKONGSHUXINXI WHERE FaceID='SHT-DATA'");
            HostForm host = new HostForm();
            // Fills one row in each of the three lists and the text boxes, then presses OK.
            Timer timer = WhenShown("frmPrewarningDataSheet", delegate (Form form)
            {
                ((ListView)form.Controls.Find("lvCurLocationData", true)[0]).Items[0].SubItems[1].Text = "0.8";
                ((ListView)form.Controls.Find("lvBoreData", true)[0]).Items[0].SubItems[1].Text = "3.5";
                ((ListView)form.Controls.Find("lvDepthData", true)[0]).Groups[0].Items[0].SubItems[2].Text = "0.33";
                form.Controls.Find("txtMessurePerson", true)[0].Text = "张三";
                form.Controls.Find("txtCoal", true)[0].Text = "2.1";
                form.Controls.Find("txtDistanceToRefPoint", true)[0].Text = "12";
                ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
            });
            // Opens the sheet through the static entry point and collects the message boxes it
            // shows.
            List<string> messages = UiTestHelper.CloseMessageBoxes(delegate { frmPrewarningDataSheet.EditPrewarningDataSheet(host, User, face); });
            timer.Dispose();
            // Exactly one message box appears, which asks whether to run the face prewarning now.
            Assert.Equal(new string[] { "是否立即执行工作面预警?" }, messages.ToArray());
            // The measuring person and the coal thickness are stored in the general-data row of
            // log 9841.
            Assert.Equal("张三|2.1", Text("SELECT GaugerName+'|'+CAST(WorkFaceCoalThickness AS nvarchar(20)) FROM WFPGeneralData WHERE FaceID='SHT-DATA' AND OperationLogID=9841"));
            Assert.Equal("0.8", Text("SELECT GuiSrcValue FROM WorkFaceGuiData WHERE FaceID='SHT-DATA' AND GuiID=9841"));
            Assert.Equal("3.5", Text("SELECT GuiSrcValue FROM BoreGuiData WHERE BoreID=" + bore + " AND GuiID=9842"));
            // The depth value is stored at depth 2.
            Assert.Equal("0.33", Text("SELECT GuiSrcValue FROM BoreGuiDepthData WHERE BoreID=" + bore + " AND GuiID=9843 AND Depth=2"));

            // Set by the dialog callback and read after the dialog has closed.
            string shown = null;
            timer = WhenShown("frmPrewarningDataSheet", delegate (Form form)
            {
                ListView depths = (ListView)form.Controls.Find("lvDepthData", true)[0];
                // Captures the number of depth groups, the first depth value and the measuring
                // person as a single string.
                shown = depths.Groups.Count + "|" + depths.Groups[0].Items[0].SubItems[2].Text + "|" + form.Controls.Find("txtMessurePerson", true)[0].Text;
                form.Close();
            });
            frmPrewarningDataSheet.EditPrewarningDataSheet(host, User, face);
            timer.Dispose();
            // Two groups, matching the face's two forecast bores, and the saved values show again.
            Assert.Equal("2|0.33|张三", shown);

            //a newer work log with check bores only (3 bores of group 2): they are listed
            Exec("INSERT INTO DugLog (DugLogID,DugFaceID,DugDate) VALUES (9845,'SHT-DATA',GETDATE())");
            // Adds three check bores, J1..J3, of group 2 under the newer work log 9845.
            for (int i = 1; i <= 3; i++)
                Exec("INSERT INTO CHT_YUCEKONGSHUXINXI (FaceID,OperationLogID,BoreUseType,GroupNum,BoreNum,BoreName) VALUES ('SHT-DATA',9845,1,2," + i + ",'J" + i + "')");
            timer = WhenShown("frmPrewarningDataSheet", delegate (Form form)
            {
                shown = ((ListView)form.Controls.Find("lvDepthData", true)[0]).Groups.Count.ToString();
                form.Close();
            });
            frmPrewarningDataSheet.EditPrewarningDataSheet(host, User, face);
            timer.Dispose();
            // Three groups, one for each check bore of the newer log.
            Assert.Equal("3", shown);
            // None of the three openings asked the host for a prewarning.
            Assert.Empty(host.Advanced);
        }

        [Fact]
        public void SheetGoesToBytesAndBackWithItsInputCells()
        {
            Grid grid = new Grid();
            grid.Rows = 5;
            // A 5x5 grid is enough to hold the cells and the merge used below.
            grid.Cols = 5;
            grid.Cell(1, 1).Text = "K1";
            // This yellow cell is the one read back through the cell list.
            grid.Cell(2, 2).BackColor = Color.Yellow;
            // Merges row 3 across columns 1..3, which is the range expected back below.
            grid.Range(3, 1, 3, 3).Merge();
            byte[] bytes;
            // Writes the grid into a byte array and reports success.
            Assert.True(OutburstSheetUtil.SaveFlexFileToBlod(grid, out bytes));
            Grid copy = new Grid();
            Assert.True(OutburstSheetUtil.LoadFlexFileFromBlod(copy, bytes));
            Assert.Equal("K1", copy.Cell(1, 1).Text);
            // A cell that was never touched comes back white.
            Assert.Equal(Color.White, copy.Cell(1, 2).BackColor);
            // The cell-list format is "row,col" pairs separated by semicolons.
            Assert.Equal("2,2;3,1", OutburstSheetUtil.ConvertCellListToString(new List<Cell> { copy.Cell(2, 2), copy.Cell(3, 1) }));
            // The malformed entry "x" is skipped, leaving two cells.
            List<Cell> cells = OutburstSheetUtil.ConvertStringToCellList(copy, "2,2;x;3,1");
            // Cells are taken from the loaded grid, so the yellow colour survives the round trip.
            Assert.Equal(Color.Yellow, cells[0].BackColor);
            Assert.Equal(2, cells.Count);
            List<Range> ranges = OutburstSheetUtil.ConvertStringToRangeList(copy, "3,1,3,3;4,4,1,1");
            // Only the first range comes back from the round trip.
            Assert.Equal("3,1,3,3", OutburstSheetUtil.ConvertRangeListToString(ranges));
            // Two arbitrary bytes do not load as a sheet, so the call returns false.
            Assert.False(OutburstSheetUtil.LoadFlexFileFromBlod(copy, new byte[] { 1, 2 }));
        }

        [Fact]
        public void OldSheetsAndDraftsMoveToTheNewTables()
        {
            // Each entry is face id and face type: 1 for the dug face and 2 for both coal faces.
            foreach (string face in new string[] { "SHT-OLD-D:1", "SHT-OLD-C:2", "SHT-OLD-C2:2" })
                Exec("INSERT INTO MineWorkFace (FaceID,FaceName,FaceType) VALUES (@FaceID,@FaceID," + face.Split(':')[1] + ")", "@FaceID", face.Split(':')[0]);
            byte[] one = { 1 }, two = { 2 };
            // An old dug-face record with one sheet blob and three bores.
            Exec("INSERT INTO TN_WFPSheetAreaTable (FaceID,SourceSheet1,BoreCount,RcdTime) VALUES ('SHT-OLD-D',@One,3,GETDATE())", "@One", one);
            // An old coal-face record with two sheet blobs.
            Exec("INSERT INTO TN_WFPSheetAreaTable (FaceID,SourceSheet1,SourceSheet2,RcdTime) VALUES ('SHT-OLD-C',@One,@Two,GETDATE())", "@One", one, "@Two", two);
            // An old dug-face draft with input cell list "4,7".
            Exec("INSERT INTO TN_WFPSheetDraftTable (FaceID,BoreCount1,SourceSheet1,InputCell1,RcdTime) VALUES ('SHT-OLD-D',3,@One,'4,7',GETDATE())", "@One", one);
            // An old coal-face draft with bore counts 13 and 5, plus the second sheet's input
            // cells and no-input range.
            Exec("INSERT INTO TN_WFPSheetDraftTable (FaceID,BoreCount1,BoreCount2,SourceSheet1,SourceSheet2,InputCell2,NoInputRange2,RcdTime)"
                + " VALUES ('SHT-OLD-C',13,5,@One,@Two,'4,8','14,2,41,59',GETDATE())", "@One", one, "@Two", two);
            //a coal-face draft of the head sheet only
            Exec("INSERT INTO TN_WFPSheetDraftTable (FaceID,BoreCount1,SourceSheet1,RcdTime) VALUES ('SHT-OLD-C2',9,@One,GETDATE())", "@One", one);

            bool moved = false;
            // The migration shows exactly one message box with its success text.
            Assert.Equal(new string[] { "将旧表数据导入到新表成功" }, UiTestHelper.CloseMessageBoxes(delegate { moved = OutburstSheetUtil.MoveOldSheetToNewTable(); }).ToArray());
            Assert.True(moved);
            // The dug face's sheet becomes type 1, with 3 bores, as sheet number 1.
            Assert.Equal("1:3:1", Text("SELECT CAST(SheetType AS nvarchar(9))+':'+CAST(CurBoreCount AS nvarchar(9))+':'+CAST(SheetNum AS nvarchar(9)) FROM TN_WFPSheet"
                + " WHERE GeneralRID=(SELECT RID FROM TN_WFPSheetAreaTable WHERE FaceID='SHT-OLD-D')"));
            // The coal face's second blob becomes sheet number 2 with type 8.
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM TN_WFPSheet WHERE SourceSheet=@Two AND SheetType=8 AND SheetNum=2"
                + " AND GeneralRID=(SELECT RID FROM TN_WFPSheetAreaTable WHERE FaceID='SHT-OLD-C')", "@Two", two));
            // The dug draft keeps its input cell list as type 1.
            Assert.Equal("4,7", Text("SELECT InputCellList FROM TN_WFPSheetUpdateTable WHERE SheetType=1 AND DraftRID=(SELECT RID FROM TN_WFPSheetDraftTable WHERE FaceID='SHT-OLD-D')"));
            // The coal draft's second sheet keeps its 5 bores, its input cells and its no-input
            // range.
            Assert.Equal("5:4,8:14,2,41,59", Text("SELECT CAST(CurBoreCount AS nvarchar(9))+':'+InputCellList+':'+NoInputRange FROM TN_WFPSheetUpdateTable WHERE SheetType=8"
                + " AND DraftRID=(SELECT RID FROM TN_WFPSheetDraftTable WHERE FaceID='SHT-OLD-C')"));
            // A head-only coal draft becomes type 2 with 9 bores.
            Assert.Equal("2:9", Text("SELECT CAST(SheetType AS nvarchar(9))+':'+CAST(CurBoreCount AS nvarchar(9)) FROM TN_WFPSheetUpdateTable"
                + " WHERE DraftRID=(SELECT RID FROM TN_WFPSheetDraftTable WHERE FaceID='SHT-OLD-C2')"));
        }

        #region helpers

        /// <summary>A working outburst face of its own with one work log, two forecast bores of 10 m and the sheet indicators K1 and Δh2.</summary>
        private static WorkFaceBaseInfo NewFace(string FaceID, EnumWorkFaceType Type, int LogID)
        {
            // The face name is FaceID followed by '面'. The mine code comes from ZipClassName, and
            // the face is marked as an outburst face.
            Exec("INSERT INTO MineWorkFace (FaceID,FaceName,FaceType,State,MineCode,IsOutburst) VALUES (@FaceID,@FaceID+'面',@Type,0,@MineCode,1)",
                "@FaceID", FaceID, "@Type", (int)Type, "@MineCode", ZipClassName.MineCode);
            // Coal faces log into CoalLog and all other types into DugLog, under the given log id.
            if (Type == EnumWorkFaceType.CoalFace)
                Exec("INSERT INTO CoalLog (CoalLogID,CoalFaceID,CoalDate) VALUES (@LogID,@FaceID,GETDATE())", "@LogID", LogID, "@FaceID", FaceID);
            else
                Exec("INSERT INTO DugLog (DugLogID,DugFaceID,DugDate) VALUES (@LogID,@FaceID,GETDATE())", "@LogID", LogID, "@FaceID", FaceID);
            // Adds two forecast bores, 1# and 2#, in group 1, each 10 m deep.
            for (int i = 1; i <= 2; i++)
            {
                WorkFaceBoreInfo bore = new WorkFaceBoreInfo();
                bore.ToWorkFaceID = FaceID;
                bore.OperationLogID = LogID;
                bore.UseType = EnumBoreUseType.ForecastBore;
                bore.GroupNum = 1;
                bore.BoreNum = i;
                bore.BoreName = i + "#";
                bore.BoreDate = DateTime.Today;
                bore.Class = "早班";
                bore.BoreDepth = 10;
                bore.BoreWZ3 = 5;
                bore.BoreSpace = 10;
                Assert.True(bore.SaveToDB());
            }
            // K1 and Δh2 are sheet-input indicators of the face.
            Exec("INSERT INTO WorkFaceGuiQunDef (FaceID,GuiID,IsUsed,IsSheetInput) VALUES (@FaceID," + K1 + ",1,1),(@FaceID," + H2 + ",1,1)", "@FaceID", FaceID);
            return new WorkFaceBaseInfo(FaceID);
        }

        /// <summary>Runs the host's toolbar command (with a map holding the design tunnel layer) and returns the sheet form it opens.</summary>
        private static Form OpenSheet(IXVOTEC.MSRP.BaseCommandAndTool.BaseCommand Command, HostForm Host)
        {
            // The map holds an empty feature layer named DesignTunnel.
            MapClass map = new MapClass();
            FeatureLayerClass layer = new FeatureLayerClass();
            layer.Name = "DesignTunnel";
            map.AddLayer(layer);
            // The host is shown before the command is hooked to it.
            Host.Show();
            Command.SetHook(map, User, Host);
            Command.CreateMore();
            // The last form the host owns is taken to be the sheet the command opened.
            return Host.OwnedForms[Host.OwnedForms.Length - 1];
        }

        /// <summary>新建: picks the face in the work face selector; returns the (first) sheet grid.</summary>
        private static Grid NewSheet(Form Sheet, string FaceID)
        {
            // When the selector appears, selects the row whose text is the face id and presses OK.
            Timer timer = WhenShown("frmWorkFaceSelector", delegate (Form selector)
            {
                foreach (ListViewItem item in ((ListView)selector.Controls.Find("lvwWorkFace", true)[0]).Items) item.Selected = item.Text == FaceID;
                ((Button)selector.Controls.Find("btnOK", true)[0]).PerformClick();
            });
            // Creating a new sheet must show no message box.
            Assert.Empty(UiTestHelper.CloseMessageBoxes(delegate { FindToolItem(Sheet, "tsbNew").PerformClick(); }));
            timer.Dispose();
            // The dug-face sheet has a grid named InputGrid. Otherwise the grid on the coal-face
            // sheet's first tab is used.
            Control[] grids = Sheet.Controls.Find("InputGrid", true);
            if (grids.Length > 0) return (Grid)grids[0];
            return (Grid)((TabControl)Sheet.Controls.Find("tabCtrlMain", true)[0]).TabPages[0].Controls[0];
        }

        /// <summary>A left click on a cell of the grid, as the user makes it.</summary>
        private static void ClickCell(Grid Grid, int Row, int Col)
        {
            Rectangle bounds = Grid.Cell(Row, Col).Bounds;
            // The click lands one pixel inside the cell's top-left corner.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, bounds.X + 1, bounds.Y + 1, 0);
            // OnMouseDown and OnClick are protected members of Control, so they are invoked
            // through reflection, mouse-down first.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Grid, new object[] { e });
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Grid, new object[] { e });
        }

        /// <summary>The depth values saved from a sheet, as value@depth ordered by indicator, bore and depth.</summary>
        private static string Values(int GeneralRID)
        {
            List<string> values = new List<string>();
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                // Ordered by indicator, then bore, then depth, so the joined string is stable.
                SqlDataReader reader = new SqlCommand("SELECT GuiSrcValue,Depth FROM FormOtherSrcValue WHERE GeneralRID=" + GeneralRID + " ORDER BY GuiID,BoreID,Depth", conn).ExecuteReader();
                while (reader.Read()) values.Add(reader.GetDouble(0) + "@" + reader.GetInt32(1));
            }
            // An empty result gives an empty string.
            return string.Join("|", values.ToArray());
        }

        /// <summary>A stored sheet of a saved forecast, opened in a grid.</summary>
        private static Grid SavedSheet(int GeneralRID, int SheetNum)
        {
            Grid grid = new Grid();
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                // Reads the blob of one sheet number from a saved record.
                byte[] bytes = (byte[])new SqlCommand("SELECT SourceSheet FROM TN_WFPSheet WHERE GeneralRID=" + GeneralRID + " AND SheetNum=" + SheetNum, conn).ExecuteScalar();
                Assert.True(OutburstSheetUtil.LoadFlexFileFromBlod(grid, bytes));
            }
            return grid;
        }

        private static string Text(string Sql)
        {
            // The invariant culture makes a value such as 2.5 read as "2.5" whatever the machine's
            // locale.
            return Convert.ToString(Exec(Sql), System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion
    }
}

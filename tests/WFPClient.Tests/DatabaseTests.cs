/*
 * Seeds two sheet-input indicators, a dug face with one work log and two forecast bores, and one
 * stored K1 value that a filtered unique index protects. It then drives the dug-face forecast
 * sheet through its toolbar. The constructor readies the shared database, and a timer answers the
 * work-face selector while tsbNew runs. The save is expected to fail on the duplicate and leave
 * only the pre-existing row.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using FlexCell;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.WFPClient;
using IXVOTEC.MSRP.ZipName;
using Xunit;
using static WFPClient.Tests.TestDatabase;
using static WFPClient.Tests.UiTestHelper;

namespace WFPClient.Tests
{
    /// <summary>
    /// Failing statements: a transactional save that fails part-way.
    /// </summary>
    [Collection("WinForms")]
    public class DatabaseTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so the database is ensured before each test
        /// method.
        /// </summary>
        public DatabaseTests()
        {
            TestDatabase.Ensure();
        }

        /// <summary>
        /// The dug-face sheet saves its depth values in one transaction (Δh2 values, then K1 values). The database keeps one
        /// value per indicator, bore and depth of a work log, and K1 of bore 2 at 2 m is already there: the last INSERT fails,
        /// the values inserted before it are rolled back, and the user is told.
        /// </summary>
        [Fact]
        public void SheetValuesFailingPartWayAreRolledBackAndTheUserIsTold()
        {
            const string Face = "DBT-ROLL";
            const int Log = 9851, K1 = 9851, H2 = 9852;
            Exec("INSERT INTO BaseWFPGui (GuiID,ChName,EnName,PropertyType,DimensionType,IsUsed) VALUES (" + K1 + ",'K1','K1',0,1,1),(" + H2 + ",'Δh2','Δh2',0,1,1)");
            Exec("INSERT INTO MineWorkFace (FaceID,FaceName,FaceType,State,MineCode,IsOutburst) VALUES (@F,@F+'面',@T,0,@M,1)",
                "@F", Face, "@T", (int)EnumWorkFaceType.DugFace, "@M", ZipClassName.MineCode);
            Exec("INSERT INTO DugLog (DugLogID,DugFaceID,DugDate) VALUES (" + Log + ",@F,GETDATE())", "@F", Face);
            Exec("INSERT INTO WorkFaceGuiQunDef (FaceID,GuiID,IsUsed,IsSheetInput) VALUES (@F," + K1 + ",1,1),(@F," + H2 + ",1,1)", "@F", Face);
            for (int i = 1; i <= 2; i++)
            {
                WorkFaceBoreInfo bore = new WorkFaceBoreInfo();
                bore.ToWorkFaceID = Face; bore.OperationLogID = Log; bore.UseType = EnumBoreUseType.ForecastBore;
                bore.GroupNum = 1; bore.BoreNum = i; bore.BoreName = i + "#"; bore.BoreDate = DateTime.Today;
                bore.BoreDepth = 10; bore.BoreSpace = 10;
                // Both bores must save; the second one is the bore whose stored K1 value causes
                // the clash.
                Assert.True(bore.SaveToDB());
            }
            // The higher BoreID of this face is taken as bore 2, which relies on IDs growing in
            // insert order.
            int bore2 = Scalar("SELECT MAX(BoreID) FROM CHT_YUCEKONGSHUXINXI WHERE FaceID=@F", "@F", Face);
            // The index is filtered to this log, so only this test's rows are constrained. With
            // the row inserted next, any further K1 value of bore 2 at 2 m for this log violates
            // it.
            Exec("CREATE UNIQUE INDEX UX_DBT_DepthValue ON FormOtherSrcValue (OperationLogID,GuiID,BoreID,Depth) WHERE OperationLogID=" + Log);
            Exec("INSERT INTO FormOtherSrcValue (GeneralRID,BoreID,Depth,GuiID,OperationLogID,GuiSrcValue) VALUES (0," + bore2 + ",2," + K1 + "," + Log + ",0.3)");

            Form host = new Form();
            MapClass map = new MapClass();
            FeatureLayerClass layer = new FeatureLayerClass();
            layer.Name = "DesignTunnel";
            map.AddLayer(layer);
            host.Show();
            DugFaceForecastSheet command = new DugFaceForecastSheet();
            command.SetHook(map, "db_user", host);
            command.CreateMore();
            // The sheet is expected to be the newest form owned by the host.
            Form sheet = host.OwnedForms[host.OwnedForms.Length - 1];
            // When the selector shows, only the item named after the face is selected, then OK is
            // pressed.
            Timer timer = WhenShown("frmWorkFaceSelector", delegate (Form selector)
            {
                foreach (ListViewItem item in ((ListView)selector.Controls.Find("lvwWorkFace", true)[0]).Items) item.Selected = item.Text == Face;
                ((Button)selector.Controls.Find("btnOK", true)[0]).PerformClick();
            });
            // Creating a new sheet must raise no message box; after that the selector timer is no
            // longer needed.
            Assert.Empty(CloseMessageBoxes(delegate { FindToolItem(sheet, "tsbNew").PerformClick(); }));
            timer.Dispose();
            Grid grid = (Grid)sheet.Controls.Find("InputGrid", true)[0];
            grid.Cell(2, 5).Text = "C-1";
            grid.Cell(4, 7).Text = "0.25";  //K1, bore 1, 2 m
            grid.Cell(5, 7).Text = "120";   //Δh2, bore 1, 2 m
            grid.Cell(6, 7).Text = "0.4";   //K1, bore 2, 2 m: already stored

            string[] messages = CloseMessageBoxes(delegate { FindToolItem(sheet, "tsbSaveAndPrewarning").PerformClick(); }).ToArray();
            Assert.Single(messages);
            Assert.Contains("从掘进面预测表提取预警数据失败", messages[0]);
            // One row left means the two values inserted before the failing INSERT were undone
            // along with it, and only the seeded K1 row remains.
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM FormOtherSrcValue WHERE OperationLogID=" + Log));
            sheet.Close();
            host.Close();
        }
    }
}

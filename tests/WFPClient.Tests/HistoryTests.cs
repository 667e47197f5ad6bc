/*
 * Exercises the prewarning history, the history sheets, the distance and time searches, and the
 * dug-section highlight against the shared test database. Each test inserts its rows with Exec
 * into tables named through ZipClassName and builds a map from a small text layer description. It
 * starts the command with SetHook and CreateMore, finds the opened form among the application's
 * open forms, and checks grids, chart tables, chart lines or elements drawn on the map. IDs in the
 * 8100 to 8600 ranges and faces HIS_F1 to HIS_F6 keep each test's rows apart, and opened forms are
 * closed in finally blocks.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.WFPClient;
using IXVOTEC.MSRP.ZipName;
using Xunit;
using static WFPClient.Tests.TestDatabase;

namespace WFPClient.Tests
{
    /// <summary>
    /// Map tools and history: prewarning history, history sheets, indicator searches along the tunnel.
    /// </summary>
    [Collection("WinForms")]
    public class HistoryTests
    {
        public HistoryTests()
        {
            TestDatabase.Ensure();
        }

        /// <summary>
        /// Gives the full table name for a layer enum, so the seeded rows land in the same tables
        /// the commands read.
        /// </summary>
        private static string Table(EnumLayerName name)
        {
            return ZipClassName.GetLayerFullName(name);
        }

        /// <summary>
        /// The face name is the ID followed by 面, which the tests later select in combo boxes, for
        /// example HIS_F4面. Values are joined straight into the SQL text, so IDs must not contain
        /// quotes.
        /// </summary>
        private static void AddWorkFace(string faceID, EnumWorkFaceType type)
        {
            Exec("INSERT INTO " + Table(EnumLayerName.MineWorkFace) + " (FaceID,FaceName,FaceType,State,MineCode) VALUES ('" + faceID + "','"
                + faceID + "面'," + (int)type + ",0,'" + ZipClassName.MineCode + "')");
        }

        /// <summary>
        /// Names are built from the ID: 指标 plus the ID in Chinese and G plus the ID in English. The
        /// detail grid and chart tab later show them as 指标8101G8101 and 指标8401(G8401).
        /// </summary>
        private static void AddIndicator(int guiID, EnumGuiPropertyType property, EnumGuiEffectType effect)
        {
            Exec("INSERT INTO " + Table(EnumLayerName.BaseWFPGui) + " (GuiID,ChName,EnName,GuiUnit,EffectType,PropertyType,IsUsed) VALUES ("
                + guiID + ",'指标" + guiID + "','G" + guiID + "','m'," + (int)effect + "," + (int)property + ",1)");
        }

        /// <summary>
        /// Writes the layer description to a temporary file and loads it; the file is deleted in
        /// finally even when loading throws. In the descriptions used here, a LAYER line names a
        /// layer and its geometry type, and each FEATURE line gives an ID and semicolon-separated
        /// points.
        /// </summary>
        private static MapClass LoadMap(string text)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, text);
            try { return MapClass.LoadFromFile(file); }
            finally { File.Delete(file); }
        }

        /// <summary>
        /// Returns the first open form of type T, or null when none is open; the Find calls that
        /// follow then fail.
        /// </summary>
        private static T OpenForm<T>() where T : Form
        {
            foreach (Form form in Application.OpenForms)
                if (form is T) return (T)form;
            return null;
        }

        /// <summary>
        /// Searches child controls recursively; a missing name throws when the empty result array
        /// is indexed.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Compares string forms, so an int such as 8101 matches whatever type the cell holds. It
        /// returns the first matching row, or null.
        /// </summary>
        private static DataGridViewRow Row(DataGridView grid, string column, object value)
        {
            foreach (DataGridViewRow row in grid.Rows)
                if (Convert.ToString(row.Cells[column].Value) == Convert.ToString(value)) return row;
            return null;
        }

        /// <summary>
        /// Seeds one face, a quantitative and a qualitative indicator, a dug log, a gauger record
        /// and three results. It then checks the listing order, the text shown for each code, and
        /// the detail grids of the selected row.
        /// </summary>
        [Fact]
        public void HistoryListsTheMinesResultsAndShowsARowsDetails()
        {
            AddWorkFace("HIS_F1", EnumWorkFaceType.CoalRoadway);
            AddIndicator(8101, EnumGuiPropertyType.Quantitative, EnumGuiEffectType.Positive);
            AddIndicator(8102, EnumGuiPropertyType.Qualitative, EnumGuiEffectType.Positive);
            Exec("INSERT INTO " + Table(EnumLayerName.MM_GuidValueList) + " (GuiID,QulName,QulValue) VALUES (8102,'软分层',2)");
            Exec("INSERT INTO " + Table(EnumLayerName.DugLog) + " (DugLogID,DugFaceID,DugDate,DugLength,TotalLength,DugTaskType) VALUES (8100,'HIS_F1','2024-05-01',2.5,40,3)");
            Exec("INSERT INTO " + Table(EnumLayerName.MineWorkPreWFPGaugerRcd) + " (OperationLogID,FaceID,CycNumber,BoreUseType,BoreCount,GroupID,GaugerName,GaugerDate,OperatorID,RcdTime)"
                + " VALUES (8100,'HIS_F1','C81',0,3,1,'测量员','2024-05-01','his_rcd',GETDATE())");
            // The gauger record's RID becomes the GeneralRID of master 8101, which links the
            // result to the input record shown in dgvGuiInputInfo.
            int rid = Convert.ToInt32(Exec("SELECT MAX(RID) FROM " + Table(EnumLayerName.MineWorkPreWFPGaugerRcd) + " WHERE OperatorID='his_rcd'"));
            string master = "INSERT INTO " + Table(EnumLayerName.MineWorkPreMasterResult)
                + " (PreMasterID,SerialNum,FaceID,GeneralRID,WorkLogID,PreDate,PreStepType,PreSynGrade,PreDescript,PreUseType) VALUES ";
            // A 2099 date sorts these results after any real date, so the newest-first order puts
            // them at the top.
            Exec(master + "(8101,8100,'HIS_F1'," + rid + ",8100,'2099-01-02',0,2,'',0)");
            // Master 8102 shares serial number 8100 with 8101 and carries the description and use
            // type 1. It is expected to appear only as 8101's description, never as a row of its
            // own.
            Exec(master + "(8102,8100,'HIS_F1',NULL,8100,'2099-01-02',0,2,'有突出危险',1)");
            Exec(master + "(8103,8101,'HIS_F1',NULL,8100,'2099-01-01',1,1,'',0)");   //没有趋势预警结果
            string detail = "INSERT INTO " + Table(EnumLayerName.MineWorkPreDetailResult)
                + " (PreDetailID,PreMasterID,GuiID,GuiSrcValue,GuiDestValue,SirenSynGrade,DetailType,BoreID) VALUES ";
            // Detail rows of DetailType 1 and 2 are expected to show as 工作面情况 and 钻孔情况, and a NULL
            // BoreID as 无.
            Exec(detail + "(8101,8101,8101,32767,0,0,1,NULL)");
            Exec(detail + "(8102,8101,8102,2,2,3,2,NULL)");

            WFPHistoryResult command = new WFPHistoryResult();
            // The map holds one tunnel feature, the user is empty and there is no host form, so
            // the history form is looked up by type.
            command.SetHook(LoadMap("LAYER|AuxSystemTunnel|POLYLINE\nFEATURE|1|0 0;1 1"), "", null);
            command.CreateMore();
            Form form = OpenForm<frmHistoryWFPResult>();
            try
            {
                DataGridView results = Find<DataGridView>(form, "dgvResultInfo");
                DataGridViewRow row = Row(results, "PreMasterID", 8101);
                Assert.Equal(0, row.Index);   //最新的在前
                Assert.Equal("煤巷掘进", row.Cells["WorkFaceType"].Value);
                Assert.Equal("预测", row.Cells["PreStepType"].Value);
                Assert.Equal("危险", row.Cells["SirenGrade"].Value);
                Assert.Equal("红色警报", row.Cells["ForecastGrade"].Value);
                Assert.Equal("有突出危险", row.Cells["PreDescript"].Value);
                row = Row(results, "PreMasterID", 8103);
                Assert.Equal("效检", row.Cells["PreStepType"].Value);
                Assert.Equal("绿色警报", row.Cells["ForecastGrade"].Value);
                Assert.Null(Row(results, "PreMasterID", 8102));

                //第一行已选中：指标明细、掘进日志与指标录入记录
                DataGridView details = Find<DataGridView>(form, "dgvGuiDetails");
                // The first row is selected when the form loads, so the detail, log and input
                // grids are filled without a click.
                Assert.Equal(2, details.Rows.Count);
                Assert.Equal("指标8101G8101", details.Rows[0].Cells["GuiName"].Value);
                Assert.Equal("指标值无效", details.Rows[0].Cells["GuiValue"].Value);
                Assert.Equal("安全", details.Rows[0].Cells["IsDanger"].Value);
                Assert.Equal("工作面情况", details.Rows[0].Cells["Description"].Value);
                Assert.Equal("软分层", details.Rows[1].Cells["GuiValue"].Value);
                Assert.Equal("危机", details.Rows[1].Cells["IsDanger"].Value);
                Assert.Equal("钻孔情况", details.Rows[1].Cells["Description"].Value);
                Assert.Equal("无", details.Rows[1].Cells["BoreID"].Value);
                DataGridView log = Find<DataGridView>(form, "dgvWorkLogInfo");
                Assert.Equal("放炮", log.Rows[0].Cells["DugTaskType"].Value);
                // The cell keeps its numeric type, so the expected value is the double 40.0, not
                // the int 40.
                Assert.Equal(40.0, log.Rows[0].Cells["TotalLength"].Value);
                DataGridView input = Find<DataGridView>(form, "dgvGuiInputInfo");
                Assert.Equal("C81", input.Rows[0].Cells["CycNumber"].Value);
                Assert.Equal("预测", input.Rows[0].Cells["UseBoreType"].Value);

                //窗体打开后新增的结果：刷新后列出
                Exec(master + "(8104,8102,'HIS_F1',NULL,8100,'2099-01-03',0,1,'',0)");
                // Dated 2099-01-03, the new result is the latest and must move to index 0 after
                // tsbRefresh.
                Find<ToolStrip>(form, "tspMain").Items["tsbRefresh"].PerformClick();
                Assert.Equal(0, Row(results, "PreMasterID", 8104).Index);
                Assert.Equal("预警时间", results.Columns["PreDate"].HeaderText);
            }
            finally { form.Close(); }
        }

        /// <summary>
        /// Three sheets spread over two faces, two users, two bore use types and three dates let
        /// each filter cut the list down to a known subset.
        /// </summary>
        [Fact]
        public void SheetQueryAppliesEachFilterAndShowsTheStoredSheets()
        {
            AddWorkFace("HIS_F2", EnumWorkFaceType.CoalRoadway);
            AddWorkFace("HIS_F3", EnumWorkFaceType.CoalRoadway);
            Exec("INSERT INTO " + Table(EnumLayerName.enumUserInfo) + " (LoginID,Name) VALUES ('his_u1','甲')");
            Exec("INSERT INTO " + Table(EnumLayerName.enumUserInfo) + " (LoginID,Name) VALUES ('his_u2','乙')");
            string sheet = "INSERT INTO " + Table(EnumLayerName.enumOutburstPredictionSheet)
                + " (OperationLogID,FaceID,CycNumber,BoreUseType,GaugerName,GaugerDate,OperatorID) VALUES ";
            Exec(sheet + "(8201,'HIS_F2','1',0,'张','2024-05-01 00:00:00.000','his_u1')");
            Exec(sheet + "(8202,'HIS_F2','2',1,'张','2024-05-03 00:00:00.000','his_u2')");
            Exec(sheet + "(8203,'HIS_F3','3',0,'张','2024-05-05 00:00:00.000','his_u1')");
            // The RID of sheet 8202 links the stored grids to it.
            int rid = Convert.ToInt32(Exec("SELECT RID FROM " + Table(EnumLayerName.enumOutburstPredictionSheet) + " WHERE OperationLogID=8202"));
            FlexCell.Grid grid = new FlexCell.Grid();
            grid.Rows = 3;
            grid.Cols = 3;
            grid.Cell(1, 1).Text = "突出预测表";
            byte[] bytes;
            // The grid is serialized to bytes, which become the SourceSheet blob.
            Assert.True(OutburstSheetUtil.SaveFlexFileToBlod(grid, out bytes));
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                // The same command runs twice, with SheetNum 1 and then 0, so sheet 8202 gets two
                // stored grids and later two tabs.
                SqlCommand cmd = new SqlCommand("INSERT INTO " + Table(EnumLayerName.enumOutburstPredictionSheetAttach)
                    + " (GeneralRID,SheetNum,SourceSheet) VALUES (" + rid + ",@Num,@Sheet)", conn);
                cmd.Parameters.AddWithValue("@Num", 1);
                cmd.Parameters.AddWithValue("@Sheet", bytes);
                cmd.ExecuteNonQuery();
                cmd.Parameters["@Num"].Value = 0;
                cmd.ExecuteNonQuery();
            }

            WorkFaceHisthorySheet command = new WorkFaceHisthorySheet();
            command.SetHook(LoadMap("LAYER|AuxSystemTunnel|POLYLINE\nFEATURE|1|0 0;1 1"), "", null);
            command.CreateMore();
            Form form = OpenForm<frmWorkFaceHistorySheet>();
            try
            {
                DataGridView result = Find<DataGridView>(form, "dgvQueryResult");
                // Runs the query and returns the log IDs from 8201 to 8209 in grid order,
                // space-separated, so rows of other tests do not disturb the comparison.
                Func<string> query = delegate
                {
                    Find<Button>(form, "btnQuery").PerformClick();
                    string logs = "";
                    foreach (DataGridViewRow row in result.Rows)
                    {
                        int id = Convert.ToInt32(row.Cells["工作日志编码"].Value);
                        if (id > 8200 && id < 8210) logs += id + " ";
                    }
                    return logs.Trim();
                };
                Assert.Equal("8201 8202 8203", query());
                ComboBox faces = Find<ComboBox>(form, "cboFaceName");
                faces.SelectedIndex = faces.Items.IndexOf("HIS_F2面");
                Find<CheckBox>(form, "chkWorkFaceName").Checked = true;
                Assert.Equal("8201 8202", query());
                // Index 1 selects bore use type 1, which only 8202 holds among HIS_F2's sheets.
                Find<ComboBox>(form, "cboBoreUseType").SelectedIndex = 1;
                Find<CheckBox>(form, "chkBoreUseType").Checked = true;
                Assert.Equal("8202", query());
                Find<Button>(form, "btnResult").PerformClick();
                // The expected 8201 8203 covers two faces with bore use type 0. So after btnResult
                // the face and bore-type filters checked above no longer apply, and only the
                // operator filter is on.
                Find<ComboBox>(form, "cboInputPerson").Text = "his_u1";
                Find<CheckBox>(form, "chkOperator").Checked = true;
                Assert.Equal("8201 8203", query());
                Find<CheckBox>(form, "chkOperator").Checked = false;
                Find<DateTimePicker>(form, "dtpFrom").Value = new DateTime(2024, 5, 3, 10, 30, 0);   //当天的表单也在内
                // The window from 05-03 10:30 to 05-04 10:30 leaves out 8201 and 8203, dated 05-01
                // and 05-05.
                Find<DateTimePicker>(form, "dtpTo").Value = new DateTime(2024, 5, 4, 10, 30, 0);
                Find<CheckBox>(form, "chkMeasureDateFrom").Checked = true;
                Find<CheckBox>(form, "chkMeasureDateTo").Checked = true;
                Assert.Equal("8202", query());

                //双击结果行：按表单号列出保存的表单
                Row(result, "工作日志编码", 8202).Selected = true;
                // The double-click handler is private, so it is invoked by reflection with the
                // result grid as sender.
                typeof(frmWorkFaceHistorySheet).GetMethod("dgvQueryResult_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { result, EventArgs.Empty });
                TabControl tabs = Find<TabControl>(form, "tabCtrlMain");
                // There is one tab per stored grid of sheet 8202, and the second tab holds a
                // FlexCell grid.
                Assert.Equal(2, tabs.TabPages.Count);
                Assert.Equal("表单" + OutburstSheetUtil.CUpperSheetPostfixNum[0], tabs.TabPages[0].Text);
                Assert.IsType<FlexCell.Grid>(tabs.TabPages[1].Controls[0]);
            }
            finally { form.Close(); }
        }

        /// <summary>
        /// Charts, per dug log, the highest value gathered during that log against the log's total
        /// length, for an indicator defined on the face.
        /// </summary>
        [Fact]
        public void DistanceSearchChartsTheMaxValueOfEachDugLogAtItsTotalLength()
        {
            //煤巷掘进面按掘进日志查询（GuiWKFaceBaseInfo）
            AddWorkFace("HIS_F4", EnumWorkFaceType.CoalRoadway);
            AddIndicator(8401, EnumGuiPropertyType.Quantitative, EnumGuiEffectType.Median);
            Exec("INSERT INTO " + Table(EnumLayerName.WorkFaceGuiQunDef) + " (FaceID,GuiID,QunID,IsUsed) VALUES ('HIS_F4',8401,0,1)");
            // Three logs a day apart from 2024-06-01 08:00, with total lengths 10, 13 and 15 m.
            DateTime day = new DateTime(2024, 6, 1, 8, 0, 0);
            double[] totals = { 10, 13, 15 };
            for (int i = 0; i < totals.Length; i++)
                Exec("INSERT INTO " + Table(EnumLayerName.DugLog) + " (DugLogID,DugFaceID,DugDate,DugLength,TotalLength) VALUES ("
                    + (8401 + i) + ",'HIS_F4','" + day.AddDays(i).ToString("yyyy-MM-dd HH:mm:ss") + "',3," + totals[i] + ")");
            double[] values = { 3.5, 5.25, 4.0 };
            // Values are gathered 2, 5 and 25 hours after the first log starts. 3.5 and 5.25 fall
            // in log 8401 and 4.0 in log 8402, so the chart expects 5.25 at 10 m and 4.0 at 13 m;
            // log 8403 gets no value.
            double[] hours = { 2, 5, 25 };
            for (int i = 0; i < values.Length; i++)
            {
                Exec("INSERT INTO " + Table(EnumLayerName.GLSJ_PreHeadList) + " (PreMasterID,GuiID,GuiDestValue) VALUES (" + (8401 + i) + ",8401," + values[i] + ")");
                Exec("INSERT INTO " + Table(EnumLayerName.GLSJ_PreStepList) + " (PreMasterID,FaceID,GuiGatherTime,PreStepType) VALUES (" + (8401 + i)
                    + ",'HIS_F4','" + day.AddHours(hours[i]).ToString("yyyy-MM-dd HH:mm:ss") + "',0)");
            }

            // Links the face to construct tunnel 2, which is map feature 2 running from (5,0) to
            // (5,8).
            Exec("INSERT INTO " + Table(EnumLayerName.DesignTunnelInfo) + " (DugFaceID,ConstructTunID,ConstructTunName) VALUES ('HIS_F4','2','巷道2')");
            MapClass map = LoadMap("LAYER|AuxSystemTunnel|POLYLINE\nFEATURE|1|0 0;1 1\nFEATURE|2|5 0;5 8");
            GuiDistenceSearchTool tool = new GuiDistenceSearchTool();
            tool.SetHook(map, "", null);
            tool.CreateMore();
            Form selector = OpenForm<FrmTunlAndGuiSelector>();
            Form result = null;
            try
            {
                ComboBox faces = Find<ComboBox>(selector, "cboWorkFace");
                faces.SelectedIndex = faces.Items.IndexOf("HIS_F4面");
                TreeView guis = Find<TreeView>(selector, "tvwGuiSelector");
                foreach (TreeNode group in guis.Nodes)
                    foreach (TreeNode node in group.Nodes)
                        node.Checked = node.Name == "8401";
                //选中巷道：地图上画出它
                Find<ListView>(selector, "lvwTunl").Items[0].Selected = true;
                // Selecting the tunnel draws it. The element found within 0.1 of (5,4), the
                // tunnel's midpoint, must carry both end points.
                IPointCollection tunnel = (IPointCollection)map.LocateElements(new PointClass() { X = 5, Y = 4 }, 0.1).Next().Geometry;
                Assert.Equal(new double[] { 5, 0, 5, 8 }, new double[] { tunnel.get_Point(0).X, tunnel.get_Point(0).Y, tunnel.get_Point(1).X, tunnel.get_Point(1).Y });
                Find<Button>(selector, "btnQuery").PerformClick();
                result = OpenForm<FrmSearchChartResult>();
                Assert.Equal("工作面:HIS_F4面", result.Text);
                GuiInfoDispPage page = (GuiInfoDispPage)Find<TabControl>(result, "TbControlGuiInfo").TabPages[0];
                Assert.Equal("指标8401(G8401)", page.Text);
                DataTable table = page.ProChart.ProGuiTable;
                Assert.Equal(2, table.Rows.Count);   //最后一个日志内没有指标值
                Assert.Equal(new object[] { 5.25, 10.0 }, table.Rows[0].ItemArray);
                Assert.Equal(new object[] { 4.0, 13.0 }, table.Rows[1].ItemArray);
                Steema.TeeChart.Styles.Line line = page.ProChart.ProGetGuiLine;
                // The chart line starts with a (0,0) point ahead of the two table rows.
                Assert.Equal(new double[] { 0, 10, 13 }, new double[] { line.XValues[0], line.XValues[1], line.XValues[2] });
                Assert.Equal(new double[] { 0, 5.25, 4 }, new double[] { line.YValues[0], line.YValues[1], line.YValues[2] });
            }
            finally
            {
                if (result != null) result.Close();
                selector.Close();
            }
        }

        /// <summary>
        /// A minimal dug section: the test sets only the lengths, the face type is fixed to DigFace
        /// and both times to today.
        /// </summary>
        private class DugSection : IGuiDugInfo
        {
            public EnumWorkFaceType ProRelationWKFaceType { get { return EnumWorkFaceType.DigFace; } }
            public double TotalLength { get; set; }
            public DateTime ProDugStartTime { get { return DateTime.Today; } }
            public DateTime ProDugEndTime { get { return DateTime.Today; } }
            public double DugLength { get; set; }
        }

        [Fact]
        public void ChosenDugSectionIsHighlightedAlongTheFacesTunnels()
        {
            AddWorkFace("HIS_F5", EnumWorkFaceType.DigFace);
            // Tunnel 71 runs 100 m along x from the origin and tunnel 72 runs 50 m up from
            // (100,0), 150 m in all.
            MapClass map = LoadMap("LAYER|AuxSystemTunnel|POLYLINE\nFEATURE|71|0 0;100 0\nFEATURE|72|100 0;100 50");
            SortedList tunnels = new SortedList();
            tunnels.Add("71", "71");
            tunnels.Add("72", "72");
            // The tunnel list is keyed by feature ID, so SortedList orders it 71 then 72.
            GuiWKFaceBaseInfo face = new GuiWKFaceBaseInfo("HIS_F5", new SortedList(), tunnels, EnumGuiValueType.PrewarningResult);
            IGuiCaculateMessagePath path = new GuiCaculateMessagePath();
            // The selector is built on the message path and the map and is not touched again. The
            // test sends on the path and looks for the highlight on the map.
            FeatureSelector selector = new FeatureSelector(path, map);

            //第一条巷道 100 米，掘到 120 米、本次 5 米：第二条巷道上 15 到 20 米
            path.FunSendSelectDugInfo(new DugSection() { TotalLength = 120, DugLength = 5 }, face, true);
            // The point (100,17) lies inside the expected 15 to 20 m piece of tunnel 72, so the
            // search hits the highlight element.
            IElement element = map.LocateElements(new PointClass() { X = 100, Y = 17 }, 0.1).Next();
            IPointCollection line = (IPointCollection)element.Geometry;
            Assert.Equal(new double[] { 100, 15, 100, 20 }, new double[] { line.get_Point(0).X, line.get_Point(0).Y, line.get_Point(1).X, line.get_Point(1).Y });

            //超出所有巷道：不再高亮
            path.FunSendSelectDugInfo(new DugSection() { TotalLength = 160, DugLength = 5 }, face, true);
            // A section ending at 160 m lies beyond the 150 m of both tunnels, so the earlier
            // highlight is gone and LocateElements finds nothing.
            Assert.Null(map.LocateElements(new PointClass() { X = 100, Y = 17 }, 0.1));
        }

        /// <summary>
        /// Seeds two values of one indicator and expects the chart table and line to hold each
        /// value at its gathering time, in time order.
        /// </summary>
        [Fact]
        public void TimeSearchChartsEachIndicatorValueAtItsTime()
        {
            AddWorkFace("HIS_F6", EnumWorkFaceType.CoalRoadway);
            AddIndicator(8601, EnumGuiPropertyType.Quantitative, EnumGuiEffectType.Median);
            Exec("INSERT INTO " + Table(EnumLayerName.WorkFaceGuiQunDef) + " (FaceID,GuiID,QunID,IsUsed) VALUES ('HIS_F6',8601,0,1)");
            DateTime[] times = { new DateTime(2024, 6, 1, 10, 0, 0), new DateTime(2024, 6, 2, 9, 30, 0) };
            double[] values = { 3.5, 5.25 };
            for (int i = 0; i < values.Length; i++)
            {
                Exec("INSERT INTO " + Table(EnumLayerName.GLSJ_PreHeadList) + " (PreMasterID,GuiID,GuiDestValue) VALUES (" + (8601 + i) + ",8601," + values[i] + ")");
                Exec("INSERT INTO " + Table(EnumLayerName.GLSJ_PreStepList) + " (PreMasterID,FaceID,GuiGatherTime,PreStepType) VALUES (" + (8601 + i)
                    + ",'HIS_F6','" + times[i].ToString("yyyy-MM-dd HH:mm:ss") + "',0)");
            }

            GuiTimeSearchTool tool = new GuiTimeSearchTool();
            tool.SetHook(LoadMap("LAYER|AuxSystemTunnel|POLYLINE\nFEATURE|1|0 0;1 1"), "", null);
            tool.CreateMore();
            Form selector = OpenForm<FrmTunlAndGuiSelector>();
            Form result = null;
            try
            {
                ComboBox faces = Find<ComboBox>(selector, "cboWorkFace");
                faces.SelectedIndex = faces.Items.IndexOf("HIS_F6面");
                foreach (TreeNode group in Find<TreeView>(selector, "tvwGuiSelector").Nodes)
                    foreach (TreeNode node in group.Nodes)
                        node.Checked = node.Name == "8601";
                Find<Button>(selector, "btnQuery").PerformClick();
                result = OpenForm<FrmSearchChartResult>();
                GuiInfoDispPage page = (GuiInfoDispPage)Find<TabControl>(result, "TbControlGuiInfo").TabPages[0];
                DataTable table = page.ProChart.ProGuiTable;
                Assert.Equal(2, table.Rows.Count);
                Assert.Equal(new object[] { 3.5, times[0] }, table.Rows[0].ItemArray);
                Assert.Equal(new object[] { 5.25, times[1] }, table.Rows[1].ItemArray);
                Steema.TeeChart.Styles.Line line = page.ProChart.ProGetGuiLine;
                // The line's X values are OLE Automation dates of the gathering times; the
                // asserted points sit at indices 1 and 2.
                Assert.Equal(new double[] { times[0].ToOADate(), 3.5, times[1].ToOADate(), 5.25 },
                    new double[] { line.XValues[1], line.YValues[1], line.XValues[2], line.YValues[2] });
            }
            finally
            {
                if (result != null) result.Close();
                selector.Close();
            }
        }
    }
}

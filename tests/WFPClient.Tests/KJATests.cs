using System;
using System.IO;
using System.Threading;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.MetadataLib;
using KJAServerStandIn;
using IXVOTEC.MSRP.KJASystemInfo;
using IXVOTEC.MSRP.WFPClient;
using Xunit;
using static WFPClient.Tests.TestDatabase;

namespace WFPClient.Tests
{
    /// <summary>
    /// Mine monitoring: the live sensor panel, the receive settings and the query windows.
    /// </summary>
    [Collection("WinForms")]
    public class KJATests
    {
        /// <summary>
        /// Mine code used for every sample table name, sensor row and form in these tests.
        /// </summary>
        private const string Mine = "M01";
        /// <summary>
        /// Base time for all samples: a sample at minute m is stored as T0 plus m minutes.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2020, 5, 6, 8, 0, 0);

        /// <summary>
        /// xUnit builds a new instance for each test, so the database is ensured before every test.
        /// </summary>
        public KJATests()
        {
            TestDatabase.Ensure();
        }

        //一个传感器的采样值表，值为 (距 T0 的分钟数, 值)
        private static void AddSamples(string sensor, params double[] minuteAndValue)
        {
            // The table name is built from the same mine and group ("G01") that the forms are
            // opened with.
            string table = KJAZipClassName.GetShortTableName(EnumTableName.KJASensorData, Mine, "G01", sensor);
            // Creates a new table on each call, which works because every caller passes a freshly
            // generated sensor code. Perp and KvValue stay null.
            Exec("CREATE TABLE " + table + " (DataValue float, RecTime datetime, Perp nvarchar(20), SensorCode nvarchar(50), KvValue float)");
            // Reads the array as (minute, value) pairs. For example, (0, 1.5, 10, 2.5) inserts 1.5
            // at T0 and 2.5 at T0+10 min. An odd-length array throws on its last pair.
            for (int i = 0; i < minuteAndValue.Length; i += 2)
                Exec("INSERT INTO " + table + " (DataValue,RecTime,SensorCode) VALUES (" + minuteAndValue[i + 1] + ",'"
                    + T0.AddMinutes(minuteAndValue[i]).ToString("yyyy-MM-dd HH:mm:ss") + "','" + sensor + "')");
        }

        /// <summary>
        /// Searches every nested control and takes the first match with that name. It throws
        /// IndexOutOfRangeException when no control matches.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Stores a setting whose average-statistics segment is given in minutes and asserts that
        /// the save worked. The statistics test hands the returned object to its form.
        /// </summary>
        private static KJAReceiveSetting SaveSetting(string user, int averageSegment)
        {
            KJAReceiveSetting setting = new KJAReceiveSetting(user);
            setting.AverageDataQuerySegment = averageSegment;
            Assert.True(setting.SaveToDB());
            return setting;
        }

        [Fact]
        public void SettingsSavedInTheFormAreReadBackWithTheUsersMarkerSymbol()
        {
            // A random suffix gives a user that has no stored setting yet, so old rows from
            // earlier runs are not read back.
            string user = "kja_set_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            KJAReceiveSetting saved = new KJAReceiveSetting(user);
            // A red, size-12 diamond marker is saved before the form opens. The form is then given
            // a fresh setting object, and the reads below show that the stored symbol survives the
            // form's save.
            ISimpleMarkerSymbol symbol = new SimpleMarkerSymbolClass();
            symbol.Color.Red = 255;
            symbol.Size = 12;
            symbol.Style = esriSimpleMarkerStyle.esriSMSDiamond;
            saved.SimpleMarkerSymbol = symbol;
            Assert.True(saved.SaveToDB());

            // The form is built with a new setting object, not with the saved one.
            using (frmKJAClientSetting form = new frmKJAClientSetting(user, new KJAReceiveSetting(user)))
            {
                form.Show();
                Find<NumericUpDown>(form, "numRealData").Value = 3;
                Find<NumericUpDown>(form, "numHistoryData").Value = 12;
                Find<NumericUpDown>(form, "numTimeSegmentSetting").Value = 15;
                // This radio choice is what comes back as the ListVGroupBy text asserted below.
                Find<RadioButton>(form, "rdbSensorFace").Checked = true;
                // The OK click happens inside the using block, so the save runs before the form is
                // disposed.
                Find<Button>(form, "btnOk").PerformClick();
            }

            // Reads the row back from the database into a new object instead of reusing the form's
            // instance.
            KJAReceiveSetting read = (KJAReceiveSetting)KJAReceiveSetting.GetSettingFromDB(user);
            Assert.Equal(user, read.UserLoginID);
            Assert.Equal(3, read.RealDataQuerySegment);
            Assert.Equal(12, read.HistoryDataQuerySegment);
            Assert.Equal(15, read.AverageDataQuerySegment);
            Assert.Equal("所属工作面", read.ListVGroupBy);
            Assert.Equal(255, read.SimpleMarkerSymbol.Color.Red);
            Assert.Equal(12, read.SimpleMarkerSymbol.Size);
            Assert.Equal(esriSimpleMarkerStyle.esriSMSDiamond, read.SimpleMarkerSymbol.Style);
        }

        [Fact]
        public void RealValueWindowFillsItsGridWithTheValuesOfTheTimeRange()
        {
            string sensor = "RV" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Samples are at minutes 0, 10, 20 and 30, with values 1.5, 2.5, 3.5 and 4.5.
            AddSamples(sensor, 0, 1.5, 10, 2.5, 20, 3.5, 30, 4.5);
            KJAReceiveSetting setting = new KJAReceiveSetting("kja_rv");
            using (frmKJAQueryRealValueInfo form = new frmKJAQueryRealValueInfo("G01", Mine, "kja_rv", sensor, setting))
            {
                form.Show();
                //起止时间颠倒时自动交换
                Find<DateTimePicker>(form, "dtpTimeFrom").Value = T0.AddMinutes(25);
                // The range is 25 down to 5. Once the ends are swapped to 5..25, only minutes 10
                // and 20 fall inside, which gives 2 rows with 2.5 and 3.5 in time order.
                Find<DateTimePicker>(form, "dtpToTime").Value = T0.AddMinutes(5);
                Find<Button>(form, "btnLoadRealData").PerformClick();

                // The grid is bound directly to a DataTable, so rows and columns are read from its
                // DataSource.
                DataTable shown = (DataTable)Find<DataGridView>(form, "grdRealDataView").DataSource;
                Assert.Equal(2, shown.Rows.Count);
                Assert.Equal(2.5, (double)shown.Rows[0]["DataValue"]);
                Assert.Equal(3.5, (double)shown.Rows[1]["DataValue"]);
            }
        }

        [Fact]
        public void HistoryWindowListsTheSamplesOfTheChosenRange()
        {
            string sensor = "HI" + Guid.NewGuid().ToString("N").Substring(0, 6);
            AddSamples(sensor, 0, 1.5, 10, 2.5, 20, 3.5, 30, 4.5);
            using (frmKJAQueryHistoryInfo form = new frmKJAQueryHistoryInfo("G01", Mine, "kja_hi", sensor, new KJAReceiveSetting("kja_hi")))
            {
                form.Show();
                // The range 5..25 covers the samples at minutes 10 and 20.
                Find<DateTimePicker>(form, "dtpTimeFrom").Value = T0.AddMinutes(5);
                Find<DateTimePicker>(form, "dtpTimeTo").Value = T0.AddMinutes(25);
                Find<Button>(form, "btnLoadHistoryData").PerformClick();

                DataTable shown = (DataTable)Find<DataGridView>(form, "grdViewHistoryData").DataSource;
                Assert.Equal(2, shown.Rows.Count);
                Assert.Equal(2.5, (double)shown.Rows[0]["DataValue"]);
                // The second row is the sample at minute 20, so RecTime comes back unchanged.
                Assert.Equal(T0.AddMinutes(20), (DateTime)shown.Rows[1]["RecTime"]);

                //换一个更宽的时间段再画图：图表页上是新时间段的 4 个点
                UiTestHelper.FindToolItem(form, "tsbViewHistDataInDrawing").PerformClick();
                // The range -5..35 covers all four samples.
                Find<DateTimePicker>(form, "dtpTimeFrom").Value = T0.AddMinutes(-5);
                Find<DateTimePicker>(form, "dtpTimeTo").Value = T0.AddMinutes(35);
                Find<Button>(form, "btnLoadHistoryData").PerformClick();
                // Drawing is asked for again after the reload, so the chart holds the wider range
                // and not the first one.
                UiTestHelper.FindToolItem(form, "tsbViewHistDataInDrawing").PerformClick();
                // The chart is exported to this temp file, one line per point after a header line.
                string file = Path.GetTempFileName();
                ((Steema.TeeChart.TChart)Find<TabControl>(form, "tabViewHistoryData").TabPages[1].Controls[0]).Export.Data.Excel.Save(file);
                string[] lines = File.ReadAllLines(file);
                // Six lines break down as one header, the zero point the comment names, and four
                // samples.
                Assert.Equal(6, lines.Length); //表头、首个采样时刻的 0 值点和 4 个采样
                // The last line ends with the last sample's value, 4.5, after a tab.
                Assert.EndsWith("\t4.5", lines[5]);
            }
        }

        //每段 10 分钟，从段内第一个采样算起：{0,4,8} {12,16} {30}；每段一天的平均值记在当天 0 点
        [Theory]
        [InlineData("rdbAverage", 10, new double[] { 0, 4, 12, 8.5, 30, 2 })]
        [InlineData("rdbMin", 10, new double[] { 4, 3, 12, 8, 30, 2 })]
        [InlineData("rdbMax", 10, new double[] { 0, 5, 16, 9, 30, 2 })]
        [InlineData("rdbAverage", 1440, new double[] { -480, 31.0 / 6 })]
        public void StatisticsWindowGivesMinMaxAndAverageOfEachSegment(string radio, int segment, double[] minuteAndValue)
        {
            // The user name depends on the radio and the segment, so each InlineData case stores
            // and reads its own setting.
            string user = "kja_stat_" + radio + segment;
            string sensor = "ST" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Samples are (minute, value) = (0,5) (4,3) (8,4) (12,8) (16,9) (30,2). With 10-minute
            // segments, the average of {5,3,4} is 4 at minute 0, the minimum 3 is stamped at
            // minute 4 and the maximum 9 at minute 16. For one-day segments the average is 31/6,
            // stamped at minute -480, which is midnight before 08:00.
            AddSamples(sensor, 0, 5, 4, 3, 8, 4, 12, 8, 16, 9, 30, 2);
            // The segment length reaches the form through AverageDataQuerySegment of the saved
            // setting.
            KJAReceiveSetting setting = SaveSetting(user, segment);
            using (frmKJAQueryStatValueInfo form = new frmKJAQueryStatValueInfo("G01", Mine, user, sensor, setting))
            {
                form.Show();
                // The range -1..40 includes all six samples.
                Find<DateTimePicker>(form, "dtpTimeFrom").Value = T0.AddMinutes(-1);
                Find<DateTimePicker>(form, "dtpTimeTo").Value = T0.AddMinutes(40);
                Find<RadioButton>(form, radio).Checked = true;
                Find<Button>(form, "btnQueryData").PerformClick();

                DataTable result = (DataTable)Find<DataGridView>(form, "grdResultData").DataSource;
                // Each expected row is two numbers, so the expected row count is half the array
                // length.
                Assert.Equal(minuteAndValue.Length / 2, result.Rows.Count);
                for (int i = 0; i < result.Rows.Count; i++)
                {
                    Assert.Equal(T0.AddMinutes(minuteAndValue[2 * i]), (DateTime)result.Rows[i]["时间"]);
                    // Six-decimal precision, because averages such as 31/6 are not exact in
                    // binary.
                    Assert.Equal(minuteAndValue[2 * i + 1], (double)result.Rows[i]["值"], 6);
                }
            }
        }
    
        private static KJAServerHost m_Server;

        //传感器 S 在地图 (100,200) 处，报警上限 1.0；监测服务器替身每 200 毫秒广播一次
        private static KJSensorUIControl OpenPanel(string sensor, double value)
        {
            // One stored sample at minute 0 carries the given value.
            AddSamples(sensor, 0, value);
            // Sets the sensor's upper limit to 1.0. The first panel test's value of 1.25 lies
            // above it.
            Exec("INSERT INTO tbl_Sensor (SensorCode,MineCode,UpperLimit) VALUES ('" + sensor + "','" + Mine + "',1.0)");
            // One more HostConfig row is added on every call.
            Exec("INSERT INTO HostConfig (SampleInterv) VALUES (200)");
            // Locking on the type means concurrent panel tests create at most one server.
            lock (typeof(KJATests))
            {
                if (m_Server == null) { m_Server = new KJAServerHost(); m_Server.Start(0, 200); }
            }
            // The map file sits in the temp folder and is named after the sensor, so each test
            // gets its own file.
            string mapFile = Path.Combine(Path.GetTempPath(), sensor + ".map");
            // A text map with one point layer holding two features: the sensor at (100,200), and a
            // second code "X"+sensor at (300,200) for which this helper stores no samples.
            File.WriteAllText(mapFile, "LAYER|KJAPartNodeClassName|POINT\nFEATURE|1|100 200|CODE=" + sensor + "|TYPE=1\nFEATURE|2|300 200|CODE=X" + sensor + "|TYPE=1\n");
            MapClass map = MapClass.LoadFromFile(mapFile);
            EnvelopeClass extent = new EnvelopeClass();
            // An extent of 0..1000 on both axes keeps both features in view.
            extent.XMin = 0; extent.YMin = 0; extent.XMax = 1000; extent.YMax = 1000;
            map.Extent = extent;

            // The panel sits on a shown form so that it has window handles and can receive UI
            // events.
            Form host = new Form();
            KJSensorUIControl panel = new KJSensorUIControl();
            host.Controls.Add(panel);
            host.Show();
            // The panel is linked only after its host is shown, with group "G01" and mine M01 to
            // match the sample table.
            panel.ActiveLinkToKJA("G01", Mine, "kja_panel", new SubSystemInfo(7, "监测"), map);
            // Initialisation must raise no message box. Any box it shows is collected, closed and
            // fails this check.
            Assert.Empty(UiTestHelper.CloseMessageBoxes(panel.InitKJSensorUIControl));
            Assert.True(panel.KJAClientProxy.IsLogin);
            return panel;
        }

        private static void WaitFor(Func<bool> done)
        {
            // Waits at most 10 seconds. On timeout it simply returns, so the assertion that
            // follows reports the failure.
            DateTime end = DateTime.Now.AddSeconds(10);
            // DoEvents lets UI-thread work such as pushed updates run while the test waits.
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
        }

        private static ToolStripItem MenuItem(KJSensorUIControl panel, string name)
        {
            // Context-menu items are found by name through nested menus, and the first match is
            // used.
            return Find<ListView>(panel, "lvwSensorRealValueInfo").ContextMenuStrip.Items.Find(name, true)[0];
        }

        [Fact]
        public void ValuesPushedByTheServerReachThePanelList()
        {
            string sensor = "LV" + Guid.NewGuid().ToString("N").Substring(0, 6);
            KJSensorUIControl panel = OpenPanel(sensor, 1.25);
            try
            {
                ListView list = Find<ListView>(panel, "lvwSensorRealValueInfo");
                // The list holds both the sensor and its "X" neighbour, so the row is chosen by
                // its text rather than its position.
                ListViewItem item = list.Items[0].Text == sensor ? list.Items[0] : list.Items[1];
                // Waits until column 3 changes away from the text it starts with.
                WaitFor(() => item.SubItems[3].Text != "未知");
                // The value pushed by the server is the stored sample, 1.25.
                Assert.Equal("1.25", item.SubItems[3].Text);
                // Column 5 shows the state for a value above the 1.0 upper limit.
                Assert.Equal("超限", item.SubItems[5].Text);
            }
            finally
            {
                // Runs in finally, so a failed assertion still ends the session and closes the
                // host.
                panel.KJAClientProxy.LogoutKJAServer();
                panel.FindForm().Close();
            }
        }

        [Fact]
        public void LiveCurveAddsEachValueTheServerPushes()
        {
            string sensor = "GR" + Guid.NewGuid().ToString("N").Substring(0, 6);
            KJSensorUIControl panel = OpenPanel(sensor, 0.75);
            try
            {
                // Selects only this sensor's row, so the curve opens for it alone.
                foreach (ListViewItem item in Find<ListView>(panel, "lvwSensorRealValueInfo").Items) item.Selected = item.Text == sensor;
                MenuItem(panel, "tspViewRealDataInGraphic").PerformClick();
                Form curve = null;
                // Finds the curve window among all open forms. If there are several, the last one
                // wins.
                foreach (Form form in Application.OpenForms) if (form is frmViewRealDataInGraphics) curve = form;
                string file = Path.GetTempFileName();
                // Reads the chart by exporting it and keeping the text after the last tab on each
                // line. The header line gives "Y", so a chart with no points reads "Y".
                Func<string> points = delegate
                {
                    ((Steema.TeeChart.TChart)curve.Controls[0]).Export.Data.Excel.Save(file);
                    string text = "";
                    foreach (string line in File.ReadAllLines(file)) text += line.Substring(line.LastIndexOf('\t') + 1) + " ";
                    return text.Trim();
                };
                // Waits until at least one point has been plotted.
                WaitFor(() => points() != "Y");
                // A newer sample, 1.5 at minute 1, is stored after the curve is already open.
                Exec("INSERT INTO " + KJAZipClassName.GetShortTableName(EnumTableName.KJASensorData, Mine, "G01", sensor)
                    + " (DataValue,RecTime,SensorCode) VALUES (1.5,'" + T0.AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss") + "','" + sensor + "')");
                // Waits until the newest plotted point is 1.5.
                WaitFor(() => points().EndsWith(" 1.5"));
                // The header comes first, then one or more 0.75 points, then 1.5 points. Each
                // broadcast can add a repeat of the current value, so the counts are not fixed.
                Assert.Matches(@"^Y (0\.75 )+(1\.5 )*1\.5$", points());
                // The curve window is closed here, before the panel's host form.
                curve.Close();
            }
            finally
            {
                panel.KJAClientProxy.LogoutKJAServer();
                panel.FindForm().Close();
            }
        }

        [Fact]
        public void LiveValuesAreWrittenOnTheMapAndTheSensorIsLocated()
        {
            string sensor = "MP" + Guid.NewGuid().ToString("N").Substring(0, 6);
            KJSensorUIControl panel = OpenPanel(sensor, 0.5);
            try
            {
                // The map's graphics container holds the labels and markers the panel draws, which
                // is how they are found again.
                IGraphicsContainer graphics = (IGraphicsContainer)panel.MainMap;
                PointClass near = new PointClass();
                // (102,202) is two units from the sensor at (100,200). With a tolerance of 0.01,
                // only an element that covers that point is found, such as the value label.
                near.X = 102; near.Y = 202;
                MenuItem(panel, "ctmDisplayRealDataInMap").PerformClick();
                // LocateElements returns null when nothing is at the point, so waiting for
                // non-null means waiting for the label.
                WaitFor(() => graphics.LocateElements(near, 0.01) != null);
                ITextElement text = graphics.LocateElements(near, 0.01).Next() as ITextElement;
                // The label shows the stored sample, 0.5.
                Assert.Equal("0.5", text.Text);

                //传感器移出视图后，视图内没有值的传感器 X 不标出数值
                EnvelopeClass right = new EnvelopeClass();
                // The new extent runs x 200..1200. The sensor at x=100 falls outside it, and the
                // "X" feature at x=300 is inside.
                right.XMin = 200; right.YMin = 0; right.XMax = 1200; right.YMax = 1000;
                ((IActiveView)panel.MainMap).Extent = right;
                // Waits until the label of the sensor that left the view is gone.
                WaitFor(() => graphics.LocateElements(near, 0.01) == null);
                near.X = 302;
                // The "X" feature at (300,200) has no samples, so no label is found next to it.
                Assert.Null(graphics.LocateElements(near, 0.01));

                ListView list = Find<ListView>(panel, "lvwSensorRealValueInfo");
                list.Items[0].Selected = list.Items[0].Text == sensor;
                // Both rows are checked, so only the sensor's row ends up selected, whichever
                // position it has.
                list.Items[1].Selected = list.Items[1].Text == sensor;
                MenuItem(panel, "ctmLocateSensor").PerformClick();
                near.X = 100; near.Y = 200;
                IEnumElement located = graphics.LocateElements(near, 0.01);
                // Locating the sensor places a marker element at its point.
                Assert.IsAssignableFrom<IMarkerElement>(located.Next());
                IEnvelope extent = ((IActiveView)panel.MainMap).Extent;
                //缩放到传感器 50 米缓冲区外扩 50 米
                Assert.Equal(0, extent.XMin, 6);
                Assert.Equal(300, extent.YMax, 6);
            }
            finally
            {
                panel.KJAClientProxy.LogoutKJAServer();
                panel.FindForm().Close();
            }
        }
    }
}

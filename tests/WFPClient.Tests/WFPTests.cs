/*
 * Tests the WFP client panel against a server host that runs in its own application domain, so
 * every client–server exchange crosses .NET Remoting. WFPServerFixture seeds subsystem 61 and the
 * wfpt_ users, then starts the host once for the whole class. Each test opens a panel for wfpt_a
 * with OpenPanel and drives it through button clicks and events raised by reflection. It makes the
 * other client act through Host calls wrapped in RunPumping, then waits with WaitFor for the UI or
 * Host.Received to reflect the result. ClosePanel logs out and disposes every window a test may
 * have opened, because forms are shared by the serial test run.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.WFPClient;
using IXVOTEC.MSRP.ZipName;
using WFPServerStandIn;
using Xunit;
using static WFPClient.Tests.TestDatabase;

namespace WFPClient.Tests
{
    /// <summary>
    /// The WFP server stand-in, in its own application domain (so that client and server talk only through
    /// .NET Remoting), with a console user "wfpt_srv" as the other client; and the rows the WFP tests share.
    /// </summary>
    public class WFPServerFixture : IDisposable
    {
        /// <summary>
        /// Reference to the host object inside the other domain, so each call on it is marshalled
        /// across the domain boundary and the two sides share no static fields.
        /// </summary>
        public readonly WFPServerHost Host;
        private readonly AppDomain m_Domain;

        /// <summary>
        /// The delete before each insert leaves exactly one subsystem-61 row and one row per wfpt_
        /// login, whatever the tables held before.
        /// </summary>
        public WFPServerFixture()
        {
            TestDatabase.Ensure();
            TestDatabase.Exec("DELETE FROM MetaSubSystemInfo WHERE SubSystemID=61");
            TestDatabase.Exec("INSERT INTO MetaSubSystemInfo (SubSystemID,SubSystemCaption) VALUES (61,'预警测试子系统')");
            TestDatabase.Exec("DELETE FROM SDEGGG_W_USERINFO WHERE LoginID LIKE 'wfpt_%'");
            TestDatabase.Exec("INSERT INTO SDEGGG_W_USERINFO (LoginID,Name) VALUES ('wfpt_a','测试甲')");
            TestDatabase.Exec("INSERT INTO SDEGGG_W_USERINFO (LoginID,Name) VALUES ('wfpt_srv','服务器用户')");
            // Ensure has already set MSRP_SETTINGS, and environment variables are per process, so
            // code in the new domain reads the same settings file and ports.
            m_Domain = AppDomain.CreateDomain("WFPServer", null, AppDomain.CurrentDomain.SetupInformation);
            Host = (WFPServerHost)m_Domain.CreateInstanceAndUnwrap(typeof(WFPServerHost).Assembly.FullName, typeof(WFPServerHost).FullName);
            // Listens on the port Ensure reserved and logs in wfpt_srv as the second client, which
            // the tests chat with and whose advances they report.
            Host.Start(TestDatabase.WFPServerPort, "wfpt_srv");
        }

        /// <summary>
        /// The host is stopped before its domain is unloaded, so its shutdown code still runs
        /// inside a living domain.
        /// </summary>
        public void Dispose()
        {
            Host.Stop();
            AppDomain.Unload(m_Domain);
        }
    }

    /// <summary>
    /// xUnit builds one WFPServerFixture for all tests of this class but a new WFPTests instance
    /// per test, so m_Form belongs to the running test only.
    /// </summary>
    public class WFPTests : IClassFixture<WFPServerFixture>
    {
        private readonly WFPServerFixture m_Server;
        private Form m_Form;

        public WFPTests(WFPServerFixture Server)
        {
            m_Server = Server;
        }

        /// <summary>
        /// Searches all descendants; indexing [0] throws when no control has that name, and the
        /// cast throws when the control has another type, so either mistake fails the test at the
        /// lookup.
        /// </summary>
        private static T Find<T>(Control Root, string Name) where T : Control
        {
            return (T)Root.Controls.Find(Name, true)[0];
        }

        /// <summary>
        /// Polls every 20 ms for at most 15 seconds, calling DoEvents between polls so that posted
        /// messages and timer ticks run on this thread; a condition that depends on them could not
        /// turn true without it.
        /// </summary>
        private static void WaitFor(Func<bool> Condition)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!Condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs a call of the other client on another thread, keeping this window's messages going until it returns.
        /// </summary>
        private static void RunPumping(Action Call)
        {
            // BeginInvoke runs the call on a thread-pool thread, which leaves this UI thread free
            // to pump the messages the panel receives while the call is in progress.
            IAsyncResult result = Call.BeginInvoke(null, null);
            WaitFor(() => result.IsCompleted);
            // EndInvoke rethrows any exception the call raised, so a failing server call fails the
            // test.
            Call.EndInvoke(result);
        }

        private static void Raise(Control Target, string OnEvent)
        {
            // Calls the protected On<Event> method, which fires the handlers as a real click or
            // double-click would; a misspelt name makes GetMethod return null and the Invoke
            // throw.
            Target.GetType().GetMethod(OnEvent, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Target, new object[] { EventArgs.Empty });
        }

        private static List<string> Texts(ListView List, int Column)
        {
            // SubItems[0] holds the item's own text, so column 0 is the first column; an item with
            // fewer subitems makes the index throw.
            return List.Items.Cast<ListViewItem>().Select(i => i.SubItems[Column].Text).ToList();
        }

        /// <summary>
        /// The panel of user wfpt_a in a window, initialised as the host does, on a map with the tunnel layer.
        /// </summary>
        private WFPClientUIControl OpenPanel(bool Connect)
        {
            m_Form = new Form();
            WFPClientUIControl panel = new WFPClientUIControl();
            panel.Dock = DockStyle.Fill;
            m_Form.Controls.Add(panel);
            m_Form.Show();
            MapClass map = new MapClass();
            FeatureLayerClass tunnel = new FeatureLayerClass();
            tunnel.Name = ZipClassName.GetLayerFullName(EnumLayerName.C0301, EnumGeometryType.LayerGeoLine);
            map.AddLayer(tunnel);
            // Mine M01 and subsystem 61 match the rows the fixture and AddCoalFace insert, so the
            // panel finds the test faces and the subsystem caption.
            panel.InitWFPClientUIControl("G01", "M01", "wfpt_a", new SubSystemInfo(61), map);
            if (Connect)
            {
                Button connect = Find<Button>(panel, "btnWFPConnect");
                connect.PerformClick();
                Label status = Find<Label>(panel, "lblWFPConnectStatus");
                // Connecting finishes later than the click returns; the status label changes only
                // once the connection is made, so the test waits for it.
                WaitFor(() => status.Text == "已连接");
            }
            return panel;
        }

        /// <summary>
        /// Opens the chat with the server's console user from the online list, as the context menu does.
        /// </summary>
        private static frmWFPUserChat OpenChat(WFPClientUIControl Panel)
        {
            ListView online = Find<ListView>(Panel, "lvwWFPOnlineClient");
            // Refreshing first makes sure the server user's row is present; Single throws if it is
            // absent or listed twice.
            Find<Button>(Panel, "btnWFPRefreshOnilne").PerformClick();
            online.Items.Cast<ListViewItem>().Single(i => i.Text == "服务器用户").Selected = true;
            online.ContextMenuStrip.Items["ctxItemChatTo"].PerformClick();
            // Single also fails if a chat window from earlier in the same test is still open.
            return Application.OpenForms.OfType<frmWFPUserChat>().Single();
        }

        private void ClosePanel(WFPClientUIControl Panel)
        {
            // Logging out removes wfpt_a from the server's online list before the next test
            // connects again.
            Panel.LogoutWFPServer();
            // ToList copies the matches before disposing, because disposing a form removes it from
            // Application.OpenForms while that collection is being enumerated.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f == m_Form || f is frmWFPUserChat || f is frmWFPViewResult
                || f is frmCrystalReport || f is frmWorkFaceRecentOpLog).ToList()) form.Dispose();
        }

        /// <summary>
        /// In AdvancesReachEveryStatusBoard, InteriorStatus 6 appears on the status board as
        /// 本循环已经执行预测 and 9 as 本循环已经执行了效检预测, and FaceType 2 appears as 采煤面.
        /// </summary>
        private static void AddCoalFace(string FaceID, string FaceName, int InteriorStatus)
        {
            Exec("DELETE FROM MineWorkFace WHERE FaceID='" + FaceID + "'");
            Exec("INSERT INTO MineWorkFace (FaceID,FaceName,FaceType,State,MineCode) VALUES ('" + FaceID + "','" + FaceName + "',2,0,'M01')");
            Exec("DELETE FROM ep_CoalFace WHERE CoalFaceID='" + FaceID + "'");
            Exec("INSERT INTO ep_CoalFace (CoalFaceID,InteriorStatus) VALUES ('" + FaceID + "'," + InteriorStatus + ")");
        }

        /// <summary>
        /// A prewarning of the face: its state (siren) row and its trend (forecast) row, and the record sent to wfpt_a.
        /// </summary>
        private static void AddPrewarning(int PreMasterID, string FaceID, int SirenGrade, int ForecastGrade, int DaysAgo, int IsViewed)
        {
            // Both result rows share SerialNum = PreMasterID, so this delete clears the pair; for
            // 91010 the rows are 91010 (PreUseType 0) and 91011 (PreUseType 1), which is why
            // callers space IDs by 10.
            Exec("DELETE FROM MineWorkPreMasterResult WHERE SerialNum=" + PreMasterID);
            Exec("INSERT INTO MineWorkPreMasterResult (PreMasterID,SerialNum,FaceID,WorkLogID,PreDate,PreSynGrade,PreUseType) VALUES ("
                + PreMasterID + "," + PreMasterID + ",'" + FaceID + "',-1,DATEADD(day,-" + DaysAgo + ",GETDATE())," + SirenGrade + ",0)");
            Exec("INSERT INTO MineWorkPreMasterResult (PreMasterID,SerialNum,FaceID,WorkLogID,PreDate,PreSynGrade,PreUseType) VALUES ("
                + (PreMasterID + 1) + "," + PreMasterID + ",'" + FaceID + "',-1,DATEADD(day,-" + DaysAgo + ",GETDATE())," + ForecastGrade + ",1)");
            Exec("DELETE FROM TWfpRecordinfo WHERE PreMasterID=" + PreMasterID);
            // The record row dates the result DaysAgo days back and carries IsViewed for wfpt_a,
            // which together decide whether the panel lists it on connect.
            Exec("INSERT INTO TWfpRecordinfo (PreMasterID,UserLoginID,IsViewed,RcdTime) VALUES (" + PreMasterID + ",'wfpt_a'," + IsViewed
                + ",DATEADD(day,-" + DaysAgo + ",GETDATE()))");
        }

        [Fact]
        public void ConnectedClientsSeeEachOtherOnlineUntilDisconnect()
        {
            WFPClientUIControl panel = OpenPanel(true);
            try
            {
                Find<Button>(panel, "btnWFPRefreshOnilne").PerformClick();
                ListView online = Find<ListView>(panel, "lvwWFPOnlineClient");
                Assert.Contains("测试甲", Texts(online, 0));
                Assert.Contains("服务器用户", Texts(online, 0));
                Assert.Contains("预警测试子系统", Texts(online, 2));
                // The host names online clients as login@..., so the prefix test identifies wfpt_a
                // without knowing the rest.
                Assert.Contains(m_Server.Host.OnlineClients(), c => c.StartsWith("wfpt_a@"));

                Button connect = Find<Button>(panel, "btnWFPConnect");
                // The same button toggles: while connected a click disconnects, and its caption
                // returns to 连接.
                connect.PerformClick();
                Label status = Find<Label>(panel, "lblWFPConnectStatus");
                WaitFor(() => status.Text == "未连接");
                Assert.Equal("连接", connect.Text);
                Assert.DoesNotContain(m_Server.Host.OnlineClients(), c => c.StartsWith("wfpt_a@"));

                //再次连接后，面板仍收到其他用户的消息
                connect.PerformClick();
                WaitFor(() => status.Text == "已连接");
                // After reconnecting, a message from the other client still reaches the panel,
                // which stores it so that a chat window opened later shows it.
                RunPumping(() => m_Server.Host.Say("wfpt_a", "在吗"));
                Assert.Contains("发送给我的信息:在吗", Find<RichTextBox>(OpenChat(panel), "rtbChatHistoryInfo").Text);
            }
            finally { ClosePanel(panel); }
        }

        [Fact]
        public void PanelListsUnviewedRecentResultsAndLiveOnes()
        {
            AddCoalFace("MWFPT1", "预警测试一面", 6);
            AddCoalFace("MWFPT2", "预警测试二面", 6);
            AddCoalFace("MWFPT3", "预警测试三面", 6);
            // Only MWFPT1 is both unviewed and one day old; MWFPT2 was already viewed and MWFPT3
            // is seven days old, so neither is listed at connect.
            AddPrewarning(91010, "MWFPT1", 2, 2, 1, 0);
            AddPrewarning(91020, "MWFPT2", 4, 0, 1, 1);
            AddPrewarning(91030, "MWFPT3", 4, 0, 7, 0);
            Exec("DELETE FROM TWfpGaWarning WHERE FaceID LIKE 'MWFPT%'");
            // Grade 3 on the gas list is expected to show as 红色预警 for face MWFPT1.
            Exec("INSERT INTO TWfpGaWarning (FaceID,WarningGrade,WarningDescript,WarningTime) VALUES ('MWFPT1',3,'瓦斯浓度超限',GETDATE())");
            WFPClientUIControl panel = OpenPanel(true);
            try
            {
                ListView results = Find<ListView>(panel, "lvwWFPResultInfo");
                ListViewItem item = results.Items["MWFPT1"];
                // With siren grade 2 and forecast grade 2, the row reads the face name, 危险 and
                // 红色警报.
                Assert.Equal(new[] { "预警测试一面", "危险", "红色警报" }, item.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(s => s.Text));
                Assert.False(results.Items.ContainsKey("MWFPT2"));
                Assert.False(results.Items.ContainsKey("MWFPT3"));
                ListView gas = Find<ListView>(panel, "lvGasExplosionForecastResult");
                Assert.Contains(gas.Items.Cast<ListViewItem>(), i => i.Text == "预警测试一面" && i.SubItems[1].Text == "红色预警");

                item.Selected = true;
                results.ContextMenuStrip.Items["ctxWFPViewResultInfo"].PerformClick();
                Form details = Application.OpenForms.Cast<Form>().Single(f => f is frmWFPViewResult);
                Assert.Contains("危险", Texts(details.Controls.OfType<ListView>().First(), 1));
                // An empty list means the report command opened without showing any message box.
                List<string> boxes = UiTestHelper.CloseMessageBoxes(() => results.ContextMenuStrip.Items["ctxWFPViewReport"].PerformClick());
                Assert.Empty(boxes);
                Form report = Application.OpenForms.Cast<Form>().Single(f => f is frmCrystalReport);
                Assert.Contains("红色警报", Texts(report.Controls.OfType<ListView>().First(), 1));

                //另一客户端录入进尺后，服务器把此面最新的预警结果发给所有客户端
                int count = results.Items.Count;
                // This record is marked viewed, yet the row must still appear, because results the
                // server pushes live are not filtered by IsViewed.
                AddPrewarning(91040, "MWFPT3", 4, 1, 0, 1);
                RunPumping(() => m_Server.Host.Advance("MWFPT3"));
                WaitFor(() => results.Items.Count == count + 1);
                // Siren grade 4 with forecast grade 1 shows as 灾变 and 橙色警报.
                Assert.Equal(new[] { "预警测试三面", "灾变", "橙色警报" }, results.Items[count].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(s => s.Text));
            }
            finally { ClosePanel(panel); }
        }

        [Fact]
        public void ConnectingWhileServerIsDownLeavesPanelDisconnected()
        {
            // The fixture is shared, so the finally block restarts the host on the same port for
            // the tests that follow.
            m_Server.Host.Stop();
            WFPClientUIControl panel = OpenPanel(false);
            try
            {
                Button connect = Find<Button>(panel, "btnWFPConnect");
                connect.PerformClick();
                // The button stays disabled while the connection attempt runs and is enabled again
                // once the attempt has failed, so it is checked right after the click and then
                // waited for.
                Assert.False(connect.Enabled);
                WaitFor(() => connect.Enabled);
                Assert.Equal("连接", connect.Text);
                Assert.Equal("未连接", Find<Label>(panel, "lblWFPConnectStatus").Text);
                Assert.False(panel.IsConnectServer);
            }
            finally
            {
                ClosePanel(panel);
                m_Server.Host.Start(TestDatabase.WFPServerPort, "wfpt_srv");
            }
        }

        [Fact]
        public void ChatMessagesReachTheOtherClient()
        {
            WFPClientUIControl panel = OpenPanel(true);
            try
            {
                frmWFPUserChat chat = OpenChat(panel);
                Find<TextBox>(chat, "txtCurrentChat").Text = "你好";
                Find<Button>(chat, "btnSendMessage").PerformClick();
                // Received holds the messages the server saw, each starting with the sender's
                // login and @ and ending with the message text.
                WaitFor(() => m_Server.Host.Received().Any(m => m.StartsWith("wfpt_a@") && m.EndsWith("MessageText: 你好")));

                RunPumping(() => m_Server.Host.Say("wfpt_a", "收到"));
                RichTextBox history = Find<RichTextBox>(chat, "rtbChatHistoryInfo");
                // The history shows a header naming the sender and its WFPServer origin, followed
                // by the message line.
                WaitFor(() => history.Text.Contains("服务器用户在 WFPServer") && history.Text.Contains("发送给我的信息:收到"));

                //聊天窗口关闭时，消息由面板记下，再打开窗口时可见
                chat.Close();
                // With the chat window closed, the panel keeps the message, and a newly opened
                // window shows it.
                RunPumping(() => m_Server.Host.Say("wfpt_a", "再见"));
                Assert.Contains("发送给我的信息:再见", Find<RichTextBox>(OpenChat(panel), "rtbChatHistoryInfo").Text);
            }
            finally { ClosePanel(panel); }
        }

        [Fact]
        public void AdvancesReachEveryStatusBoard()
        {
            AddCoalFace("MWFPT5", "预警测试五面", 6);
            WFPClientUIControl panel = OpenPanel(true);
            try
            {
                WorkFaceStatusInfoUIControl board = new WorkFaceStatusInfoUIControl();
                board.Dock = DockStyle.Bottom;
                m_Form.Controls.Add(board);
                // The board uses the panel's proxy, so it receives the same server notifications
                // as the panel.
                board.InitWorkFaceStatusInfoCtrl(panel.CurWFPClientProxy);
                ListView faces = Find<ListView>(board, "lstbAllWorkFace");
                ListViewItem row = faces.Items.Cast<ListViewItem>().Single(i => i.Text == "MWFPT5");
                Assert.Equal(new[] { "采煤面", "预警测试五面", "本循环已经执行预测" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Take(3).Select(s => s.Text));

                //本客户端从主窗口报告推进：服务器告诉所有客户端
                Exec("UPDATE ep_CoalFace SET InteriorStatus=9 WHERE CoalFaceID='MWFPT5'");
                panel.AdvanceWorkFace("MWFPT5");
                Label message = Find<Label>(board, "lblShowMessage");
                WaitFor(() => message.Text.EndsWith("\"wfpt_a\"在工作面:\"预警测试五面\"录入了新的进尺"));
                Assert.Equal("本循环已经执行了效检预测", row.SubItems[3].Text);
                // The server records this exact text for a WorkFaceEffectiveCheckIndexAdded report
                // from wfpt_a.
                WaitFor(() => m_Server.Host.Received().Any(m => m == "wfpt_a 工作面 MWFPT5 WorkFaceEffectiveCheckIndexAdded"));

                //另一客户端报告推进
                RunPumping(() => m_Server.Host.Advance("MWFPT5"));
                WaitFor(() => message.Text.Contains("\"wfpt_srv\""));
                Raise(message, "OnClick");
                Form log = Application.OpenForms.Cast<Form>().Single(f => f is frmWorkFaceRecentOpLog);
                ListView ops = log.Controls.OfType<ListView>().First();
                // The operation log lists both advances in order: wfpt_a's first, then wfpt_srv's.
                Assert.Equal(new[] { "wfpt_a", "wfpt_srv" }, Texts(ops, 1));
                Assert.Equal(new[] { "录入推进日志", "录入推进日志" }, Texts(ops, 3));

                //不在列表中的工作面推进：列表不变
                List<string> firstRow = faces.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToList();
                // MWFPT9 has no MineWorkFace row, so the message shows an empty face name and no
                // list row changes.
                RunPumping(() => m_Server.Host.Advance("MWFPT9"));
                WaitFor(() => message.Text.EndsWith("在工作面:\"\"录入了新的进尺"));
                Assert.Equal(firstRow, faces.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

                //双击一行打开此面的状态窗口
                List<string> shown = new List<string>();
                // The timer ticks inside a modal dialog's loop as well, so it can read and close
                // the status window whether or not Raise blocks until that window closes.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (frmCoalFaceStatusInfo form in Application.OpenForms.OfType<frmCoalFaceStatusInfo>().ToList())
                    {
                        shown = Texts(form.Controls.OfType<ListView>().First(), 1);
                        form.Close();
                    }
                };
                timer.Start();
                row.Selected = true;
                Raise(faces, "OnDoubleClick");
                // Dispose also stops the timer, so it cannot close windows in later tests.
                timer.Dispose();
                Assert.Equal(new[] { "MWFPT5", "预警测试五面", "采煤面", "本循环已经执行了效检预测" }, shown);
            }
            finally { ClosePanel(panel); }
        }
    }
}

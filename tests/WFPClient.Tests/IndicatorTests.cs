/*
 * Drives the indicator definition commands and forms against the test database and checks both the
 * message boxes they show and the rows they write. One constructor run per process seeds a user,
 * the code dictionaries and one predefined function. Each test inserts its own indicators and work
 * faces with distinct IDs, so tests do not depend on one another's rows. RunDialogs pairs form
 * types with scripted handlers that run while modal UI is open, and reflection raises toolbar and
 * click events that the UI stack does not raise on its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.WFPClient;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ZipName;
using Xunit;
using static WFPClient.Tests.TestDatabase;

namespace WFPClient.Tests
{
    /// <summary>
    /// Indicator definitions: base indicators, quantification, critical values, a work face's indicators, chart helpers.
    /// </summary>
    [Collection("WinForms")]
    public class IndicatorTests
    {
        /// <summary>
        /// Login ID that the tests expect to find as DefPerson on every row saved through the
        /// forms.
        /// </summary>
        private const string User = "ind_user";
        /// <summary>
        /// Static because xUnit builds a new instance for each test, so seeding happens once for
        /// the whole class.
        /// </summary>
        private static bool m_Seeded = false;

        public IndicatorTests()
        {
            TestDatabase.Ensure();
            // The lock makes the check and set of m_Seeded atomic if constructors run at the same
            // time; the flag is set before the inserts.
            lock (typeof(IndicatorTests))
            {
                if (m_Seeded) return;
                m_Seeded = true;
                Exec("INSERT INTO SDEGGG_W_USERINFO (LoginID,Name) VALUES ('" + User + "','指标测试员')");
                //指标类型代码表：一种类型一组代码
                string tableEnum = EnumLayerName.BaseWFPGui.ToString();
                // The first entry of each row is the type name and the rest are class names,
                // stored with code equal to position minus one. For example, EffectType gets codes
                // 0 to 3, and 特征值类 gets code 3.
                string[][] codes = {
                    new string[] { "EffectType", "特征描述类", "空间状态类", "空间距离类", "特征值类" },
                    new string[] { "PurposeType", "通用", "煤巷掘进", "采煤", "石门揭煤" },
                    new string[] { "DimensionType", "其他", "工作面指标", "钻孔指标" },
                    new string[] { "ProcessType", "用户输入", "预先计算", "自定义函数", "外部引入", "预定义函数" },
                    new string[] { "InputType", "文本框输入", "数字下拉框选择" },
                    new string[] { "ValueOuterRefType", "无", "平面", "空间", "环绕" } };
                foreach (string[] type in codes)
                    for (int i = 1; i < type.Length; i++)
                        Exec("INSERT INTO PublicClassDictionary (TypeName,ClassCode,ClassName,TableEnum) VALUES ('" + type[0] + "'," + (i - 1) + ",'" + type[i] + "','" + tableEnum + "')");
                Exec("INSERT INTO DestineFunc (FuncID,FuncEnName,FuncChName,PurposeType) VALUES (1,'GetDist','工作面距离',0)");
            }
        }

        /// <summary>
        /// Takes the text after FROM, for example "QunGuiDef WHERE GuiID=7201", and returns the row
        /// count as an int.
        /// </summary>
        private static int Count(string sql)
        {
            return Convert.ToInt32(Exec("SELECT COUNT(*) FROM " + sql));
        }

        /// <summary>
        /// Searches all nested controls; a missing name throws on the [0] index and a different
        /// control type fails the cast, so a renamed control stops the test at once.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// EffectType 0, DimensionType 1, InputType 0 and IsUsed 1 are fixed. The Chinese name is
        /// the English name with a suffix, and the definer is the test user.
        /// </summary>
        private static void AddIndicator(int guiID, string enName, EnumGuiPropertyType property, EnumGuiPurposeType purpose)
        {
            Exec("INSERT INTO BaseWFPGui (GuiID,ChName,EnName,GuiUnit,EffectType,PurposeType,PropertyType,DimensionType,InputType,IsUsed,DefPerson,DefTime)"
                + " VALUES (" + guiID + ",'" + enName + "名','" + enName + "','',0," + (int)purpose + "," + (int)property + ",1,0,1,'" + User + "',GETDATE())");
        }

        /// <summary>
        /// Each face is in the in-work state under the configured mine code, and its name is its ID
        /// plus a suffix. The face list checked in the work-face test relies on this.
        /// </summary>
        private static void AddWorkFace(string faceID, EnumWorkFaceType type)
        {
            Exec("INSERT INTO MineWorkFace (FaceID,FaceName,FaceType,State,MineCode) VALUES ('" + faceID + "','" + faceID + "面',"
                + (int)type + "," + (int)EnumWorkFaceState.InWork + ",'" + ZipClassName.MineCode + "')");
        }

        /// <summary>
        /// Shows modal UI; each form of a handled type that opens meanwhile is handed once to its handler
        /// (one timer per handler, as a timer does not tick again while its own handler runs; message boxes are closed).
        /// </summary>
        private static List<string> RunDialogs(Action show, params object[] typeAndHandlers)
        {
            // One list is shared by every timer, so a form is handed to a handler at most once,
            // even if it matches more than one type.
            List<Form> handled = new List<Form>();
            List<Timer> timers = new List<Timer>();
            // Only the first handler failure is kept. The failing form is closed so the modal call
            // can return.
            Exception error = null;
            // Arguments come in pairs: a Type, then an Action<Form>.
            for (int i = 0; i < typeAndHandlers.Length; i += 2)
            {
                Type type = (Type)typeAndHandlers[i];
                Action<Form> handle = (Action<Form>)typeAndHandlers[i + 1];
                Timer timer = new Timer();
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    // The open forms are copied first because a handler can open or close forms
                    // while the loop runs.
                    foreach (Form form in new List<Form>(EnumerateOpenForms()))
                    {
                        // Forms that are not yet visible are skipped and picked up on a later
                        // tick.
                        if (!form.Visible || handled.Contains(form) || !type.IsInstanceOfType(form)) continue;
                        handled.Add(form);
                        try { handle(form); }
                        catch (Exception ex) { if (error == null) error = ex; form.Close(); }
                    }
                };
                timer.Start();
                timers.Add(timer);
            }
            List<string> messages;
            try { messages = UiTestHelper.CloseMessageBoxes(show); }
            finally { foreach (Timer timer in timers) { timer.Stop(); timer.Dispose(); } }
            // A handler failure is rethrown only after the UI has returned, with the original
            // exception as the inner one.
            if (error != null) throw new Exception("dialog script failed", error);
            return messages;
        }

        private static IEnumerable<Form> EnumerateOpenForms()
        {
            foreach (Form form in Application.OpenForms) yield return form;
        }

        private static void SelectWorkFace(Form selector, string faceID)
        {
            // Selects only the item whose text is the face ID and clears every other item before
            // confirming.
            foreach (ListViewItem item in Find<ListView>(selector, "lvwWorkFace").Items)
                item.Selected = item.Text == faceID;
            Find<Button>(selector, "btnOK").PerformClick();
        }

        [Fact]
        public void BaseIndicatorIsSavedFromTheFormAndReadBack()
        {
            BaseGuiDefine command = new BaseGuiDefine();
            command.SetHook(null, User, null);
            command.CreateMore();
            Form form = null;
            // The form is found by its type name among the open forms; the last match wins.
            foreach (Form f in EnumerateOpenForms()) if (f.GetType().Name == "frmBaseGuiDefine") form = f;
            Assert.NotNull(form);
            // The export goes to a unique temp file, so runs cannot read each other's output.
            string csv = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ind_export_" + Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                //Mono 的 ToolStripItem.PerformClick 不引发 ToolStrip.ItemClicked：由工具条引发
                ToolStrip toolbar = Find<ToolStrip>(form, "toolStripMain");
                // Raises the toolbar's protected OnItemClicked for each item whose text matches.
                Action<string> click = delegate (string text)
                {
                    foreach (ToolStripItem item in toolbar.Items)
                        if (item.Text == text)
                            typeof(ToolStrip).GetMethod("OnItemClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                                .Invoke(toolbar, new object[] { new ToolStripItemClickedEventArgs(item) });
                };
                // The empty result checked after this block shows that saving raised no message
                // box.
                List<string> messages = UiTestHelper.CloseMessageBoxes(delegate
                {
                    click("新建指标");
                    Find<TextBox>(form, "txtGuiChName").Text = "最大钻屑量测试";
                    Find<TextBox>(form, "txtGuiEnName").Text = "IND_Smax";
                    Find<TextBox>(form, "txtGuiUnit").Text = "kg/m";
                    // The test expects index 3, which is code 3 of EffectType, to be read back as
                    // the Quantitative property type.
                    Find<ComboBox>(form, "cboEffectType").SelectedIndex = 3;    //特征值类：定量
                    Find<ComboBox>(form, "cboPurposeType").SelectedIndex = 1;   //煤巷掘进
                    Find<Button>(form, "btnSave").PerformClick();
                });
                Assert.Empty(messages);
                //导出：在保存文件对话框中输入文件名并保存
                using (UiTestHelper.WhenShown("DialogForm", delegate (Form dialog)
                {
                    // Reads the file dialog's private fields through the DialogForm's owner: it
                    // types the path into the file name combo box and presses the open/save
                    // button.
                    System.Reflection.BindingFlags field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                    object owner = dialog.GetType().GetField("owner", field).GetValue(dialog);
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", field).GetValue(owner)).Text = csv;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", field).GetValue(owner)).PerformClick();
                }))
                    click("导出");
            }
            finally { form.Close(); form.Dispose(); }
            // The file is read after the form is closed and deleted before the asserts, so a
            // failed assert does not leave it behind.
            string[] lines = System.IO.File.ReadAllLines(csv);
            System.IO.File.Delete(csv);
            Assert.StartsWith("指标编号,", lines[0]);
            Assert.Contains(lines, line => line.Contains(",最大钻屑量测试,"));

            // The ID comes from the save, so it is looked up by the English name typed into the
            // form.
            int guiID = Convert.ToInt32(Exec("SELECT GuiID FROM BaseWFPGui WHERE EnName='IND_Smax'"));
            QunGuiInfo saved = new QunGuiInfo(guiID);
            Assert.Equal("最大钻屑量测试", saved.GuiChName);
            Assert.Equal("kg/m", saved.GuiUnit);
            Assert.Equal(EnumGuiPropertyType.Quantitative, saved.GuiPropertyType);
            Assert.Equal(EnumGuiPurposeType.Digging, saved.GuiPurposeType);
            // The form never sets a process type, so UserInput is the expected default.
            Assert.Equal(EnumGuiProcessType.UserInput, saved.GuiProcessType);
            Assert.Equal(User, saved.DefPerson);
            Assert.True(saved.IsUsing);
        }

        [Fact]
        public void CriticalValueIsAddedAndItsDeleteRefusedWhileAFaceUsesIt()
        {
            AddIndicator(7201, "IND_K1", EnumGuiPropertyType.Quantitative, EnumGuiPurposeType.Both);
            GuiQunValueDefine command = new GuiQunValueDefine();
            command.SetHook(null, User, null);
            object qunID = null;
            int countWhileUsed = -1;
            // The whole script runs inside the modal dialog; values needed for the asserts are
            // copied to locals.
            List<string> messages = RunDialogs(command.CreateMore, typeof(frmGuiQunValueDefine), (Action<Form>)delegate (Form form)
            {
                foreach (ListViewItem item in Find<ListView>(form, "lvwQunGui").Items)
                    item.Selected = item.Text == "7201";
                Find<TextBox>(form, "txtQunValue").Text = "0.5";
                Find<Button>(form, "btnAdd").PerformClick();
                // The query matches the new row only if it has the default '>=' sign, is in use
                // and names the test user; Exec gives null when no row matches, and the check
                // after the dialog catches that.
                qunID = Exec("SELECT QunID FROM QunGuiDef WHERE GuiID=7201 AND QunValue=0.5 AND CompSign='>=' AND IsUsed=1 AND DefPerson='" + User + "'");
                ListView values = Find<ListView>(form, "lvwQunValue");
                Assert.Equal(qunID.ToString(), values.Items[0].Text);

                // A reference row alone, with no face row for IND_F2, is enough to make the form
                // refuse the delete and name the face.
                Exec("INSERT INTO WorkFaceGuiQunDef (FaceID,GuiID,QunID) VALUES ('IND_F2',7201," + qunID + ")");
                values.Items[0].Selected = true;
                Find<Button>(form, "btnDelete").PerformClick();    //工作面在用：拒绝删除
                // A count of 1 here shows the refused delete kept the row.
                countWhileUsed = Count("QunGuiDef WHERE GuiID=7201");
                Exec("DELETE FROM WorkFaceGuiQunDef WHERE FaceID='IND_F2'");
                values.Items[0].Selected = true;
                Find<Button>(form, "btnDelete").PerformClick();
                form.Close();
            });
            Assert.NotNull(qunID);
            // Only the refusal shows a message; the successful second delete shows none.
            Assert.Single(messages);
            Assert.Contains("IND_F2", messages[0]);
            Assert.Equal(1, countWhileUsed);
            Assert.Equal(0, Count("QunGuiDef WHERE GuiID=7201"));
        }

        [Fact]
        public void QualitativeQuantificationIsSavedAndItsDeleteRefusedWhileAFaceUsesIt()
        {
            AddIndicator(7301, "IND_Hard", EnumGuiPropertyType.Qualitative, EnumGuiPurposeType.Both);
            AddWorkFace("IND_F3", EnumWorkFaceType.Jcm);
            // This in-use reference from IND_F3 is what makes the form refuse to delete the
            // quantification.
            Exec("INSERT INTO WorkFaceGuiDef (FaceID,GuiID,IsUsed) VALUES ('IND_F3',7301,1)");
            IList<string> oneThreshold = null;
            List<string> messages = RunDialogs(
                delegate { frmGuiQulValueDefine.DefineGuiQul(new QulGuiInfo(7301), null, User); },
                typeof(frmGuiQulValueDefine), (Action<Form>)delegate (Form form)
                {
                    ToolStrip toolbar = Find<ToolStrip>(form, "toolStrip2");
                    // One threshold gives two levels: "3" is saved as x<3 and x>3.
                    Find<ComboBox>(form, "cboQulName").Text = "3";    //一个临界值：两级
                    toolbar.Items["tlbSave"].PerformClick();
                    oneThreshold = QulGuiInfo.GetQulGuiValueList(7301).Values;
                    // Two thresholds give three levels, sorted by value whatever the input order:
                    // "5,1" becomes x<1, 5>=x>=1 and x>5, and these replace the two earlier
                    // levels.
                    Find<ComboBox>(form, "cboQulName").Text = "5,1";
                    toolbar.Items["tlbSave"].PerformClick();
                    toolbar.Items["tlbDelete"].PerformClick();    //工作面在用：拒绝删除
                    Find<ComboBox>(form, "cboQulName").Text = "5,x";
                    toolbar.Items["tlbSave"].PerformClick();      //量化说明有误：拒绝保存，已保存的量化不变
                    Find<ComboBox>(form, "cboQulName").Text = "";
                    toolbar.Items["tlbSave"].PerformClick();      //没有量化说明：拒绝保存，已保存的量化不变
                    //第二级添加失败：删除随之撤销，已保存的量化不变
                    Exec("CREATE UNIQUE INDEX UX_IND_Qul9 ON BaseGuiPro (GuiID) WHERE GuiID=7301 AND QulName LIKE '%9%'");
                    Find<ComboBox>(form, "cboQulName").Text = "9,19";
                    toolbar.Items["tlbSave"].PerformClick();
                    form.Close();
                });
            Assert.Equal(new string[] { "x<3", "x>3" }, oneThreshold);
            Assert.Equal(5, messages.Count);
            Assert.Contains("IND_F3", messages[0]);
            Assert.Contains("请检查输入是否正确", messages[1]);
            Assert.Equal("请首先输入量化说明", messages[2]);
            Assert.Equal("请首先输入量化说明", messages[3]);
            Assert.Contains("的量化信息失败", messages[4]);
            // The final levels are still those from "5,1", so none of the refused or failed saves
            // changed them.
            SortedList<EnumQulGuiScore, string> values = QulGuiInfo.GetQulGuiValueList(7301);
            Assert.Equal(new string[] { "x<1", "5>=x>=1", "x>5" }, new List<string>(values.Values).ToArray());
            // Three rows means the first save was replaced, not added to. Each row has its
            // expression equal to its name and the test user as definer.
            Assert.Equal(3, Count("BaseGuiPro WHERE GuiID=7301 AND QulExpression=QulName AND DefPerson='" + User + "'"));
        }

        [Fact]
        public void WorkFaceIndicatorsAreSavedAndListedAgain()
        {
            AddWorkFace("IND_F4", EnumWorkFaceType.Jcm);
            AddIndicator(7401, "IND_P", EnumGuiPropertyType.P, EnumGuiPurposeType.Digging);
            Exec("INSERT INTO BaseGuiPro (GuiID,QulName,QulValue) VALUES (7401,'无',0)");
            AddIndicator(7402, "IND_C", EnumGuiPropertyType.C, EnumGuiPurposeType.Both);
            // Two critical values, 6 and 8, let the test check that only the selected one is saved
            // for the face.
            Exec("INSERT INTO QunGuiDef (GuiID,QunValue,CompSign,IsUsed) VALUES (7402,6,'>=',1)");
            Exec("INSERT INTO QunGuiDef (GuiID,QunValue,CompSign,IsUsed) VALUES (7402,8,'>=',1)");
            AddIndicator(7403, "IND_Cutter", EnumGuiPropertyType.P, EnumGuiPurposeType.Cutter);   //石门用途：煤巷掘进面不可选
            // The smaller QunID of the two critical values is the only one checked for the face.
            string firstQunID = Exec("SELECT MIN(QunID) FROM QunGuiDef WHERE GuiID=7402").ToString();
            List<string> usedAfterSave = new List<string>();
            string cTag = null;

            // The selector handler runs on its own timer, so it can answer the selector opened
            // from inside the other handler while that handler is still running.
            List<string> messages = RunDialogs(
                delegate { WorkFaceGuiDefine command = new WorkFaceGuiDefine(); command.SetHook(null, User, null); command.CreateMore(); },
                typeof(frmWorkFaceSelector), (Action<Form>)delegate (Form form) { SelectWorkFace(form, "IND_F4"); },
                typeof(frmWorkFaceGuiDefine), (Action<Form>)delegate (Form form)
                {
                    Find<Button>(form, "btnSelectWorkFace").PerformClick();
                    ListView all = Find<ListView>(form, "lvwAllGuiInfo");
                    List<string> offered = new List<string>();
                    foreach (ListViewItem item in all.Items)
                    {
                        offered.Add(item.Text);
                        // Only 7401 and 7402 are checked; 7403 was already shown not to be
                        // offered.
                        item.Checked = item.Text == "7401" || item.Text == "7402";
                    }
                    Assert.DoesNotContain("7403", offered);
                    Find<Button>(form, "btnGuiToRight").PerformClick();
                    ListView used = Find<ListView>(form, "lvwUsedGuiInfo");
                    foreach (ListViewItem item in used.Items) item.Selected = item.Text == "7402";
                    // The test relies on this protected OnClick call, with 7402 selected, to fill
                    // lvwAllQunGuiValue with that indicator's critical values.
                    typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(used, new object[] { EventArgs.Empty });
                    foreach (ListViewItem item in Find<ListView>(form, "lvwAllQunGuiValue").Items)
                        item.Checked = item.Text == firstQunID;
                    // First save; it should give the first of the two success messages.
                    Find<Button>(form, "btnOK").PerformClick();
                    //重新选择工作面：从数据库再列出工作面的指标
                    Find<Button>(form, "btnSelectWorkFace").PerformClick();
                    foreach (ListViewItem item in Find<ListView>(form, "lvwUsedGuiInfo").Items)
                    {
                        usedAfterSave.Add(item.Text);
                        // The Tag of the C indicator is checked against "0," followed by the saved
                        // QunID.
                        if (item.Text == "7402") cTag = item.Tag.ToString();
                    }
                    //已定义的因子指标仍在列表中：保存时重设为在用，定义者为当前用户
                    Exec("UPDATE WorkFaceGuiDef SET IsUsed=0,DefPerson='ind_other' WHERE FaceID='IND_F4' AND GuiID=7401");
                    // Second save, made after the out-of-band update; it should give the second
                    // success message.
                    Find<Button>(form, "btnOK").PerformClick();
                    form.Close();
                });
            Assert.Equal(new string[] { "保存成功!", "保存成功!" }, messages.ToArray());
            Assert.Equal(new string[] { "7401", "7402" }, usedAfterSave.ToArray());
            Assert.Equal("0," + firstQunID, cTag);
            Assert.Equal(1, Count("WorkFaceGuiDef WHERE FaceID='IND_F4' AND GuiID=7401 AND IsUsed=1 AND DefPerson='" + User + "'"));
            Assert.Equal(1, Count("WorkFaceGuiQunDef WHERE FaceID='IND_F4' AND GuiID=7402 AND QunID=" + firstQunID));
            // Faces using the indicator come back formatted as name followed by the ID in
            // parentheses.
            ArrayList faces = new QulGuiInfo(7401).WorkFaceUsingCurrentGui();
            Assert.Equal(new object[] { "IND_F4面(IND_F4)" }, faces.ToArray());
        }

        [Fact]
        public void MaxIndicatorValueIsTakenOverTheTimeRangeOfForecastSteps()
        {
            AddIndicator(7501, "IND_Q", EnumGuiPropertyType.Quantitative, EnumGuiPurposeType.Both);
            DateTime day = new DateTime(2024, 3, 1, 8, 0, 0);
            double[] values = { 3.5, 5.25, 4.0, 9.0 };
            for (int i = 0; i < values.Length; i++)
            {
                Exec("INSERT INTO GLSJ_PreHeadList (PreMasterID,GuiID,GuiDestValue) VALUES (" + (7500 + i) + ",7501," + values[i] + ")");
                // Rows fall on consecutive days from the start time; only the fourth row has step
                // type 1, and every other row has step type 0.
                Exec("INSERT INTO GLSJ_PreStepList (PreMasterID,FaceID,GuiGatherTime,PreStepType) VALUES (" + (7500 + i) + ",'IND_F5','"
                    + day.AddDays(i).ToString("yyyy-MM-dd HH:mm:ss") + "'," + (i == 3 ? 1 : 0) + ")");
            }
            WKFaceRelationGuidInfo info = new WKFaceRelationGuidInfo(7501, "IND_F5", EnumGuiValueType.PrewarningResult);
            // The rows from the first three days hold 3.5, 5.25 and 4.0, so the maximum is 5.25.
            Assert.Equal(5.25, info.FunGetMaxGuiValue(day, day.AddDays(2)));
            // A one-hour window holds only the first row, so the result is 3.5.
            Assert.Equal(3.5, info.FunGetMaxGuiValue(day, day.AddHours(1)));
            // The only row in this window holds 9.0 at step 1; with no step-0 row left, the result
            // is -1.
            Assert.Equal(-1, info.FunGetMaxGuiValue(day.AddDays(3), day.AddDays(4)));   //不是第 0 步的结果不计
        }

        [Fact]
        public void DugLogIsFoundByItsTotalLengthAndEndsAtTheNextLog()
        {
            AddWorkFace("IND_F6", EnumWorkFaceType.CoalRoadway);
            DateTime day = new DateTime(2024, 4, 1, 8, 0, 0);
            // One log per day, each with a dug length of 3, with running totals of 10, 13 and 15.
            double[] totals = { 10, 13, 15 };
            for (int i = 0; i < totals.Length; i++)
                Exec("INSERT INTO " + ZipClassName.GetLayerFullName(EnumLayerName.GuiDugLogTable) + " (DugLogID,DugFaceID,DugDate,DugLength,TotalLength) VALUES (" + (7600 + i) + ",'IND_F6','"
                    + day.AddDays(i).ToString("yyyy-MM-dd HH:mm:ss") + "',3," + totals[i] + ")");
            GuiWKFaceBaseInfo face = new GuiWKFaceBaseInfo("IND_F6", new SortedList(), new SortedList(), EnumGuiValueType.PrewarningResult);
            Assert.Equal(3, face.ProDugInfoCol.Count);
            // 13.005 matches the log whose total is 13. That log starts on its own date and ends
            // at the next log's date, one day later.
            IGuiDugInfo dug = face.FunGetDugInfoByDugLenth(13.005);
            Assert.Equal(day.AddDays(1), dug.ProDugStartTime);
            Assert.Equal(day.AddDays(2), dug.ProDugEndTime);
            Assert.Equal(3, dug.DugLength);
            // 14 lies between two totals but matches none, so the lookup returns null instead of
            // picking the surrounding log.
            Assert.Null(face.FunGetDugInfoByDugLenth(14));
        }
    }
}

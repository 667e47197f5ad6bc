/*
 * Maintains the critical values of quantitative indicators. The left list holds every indicator
 * whose PropertyType equals the integer of EnumGuiPropertyType.Quantitative, and selecting one
 * loads that indicator's rows from the QunGuiDef table into the right list. Adding inserts a row
 * for the selected indicator, marked as used and stamped with the user ID and the server's time.
 * Deleting first looks the value up in WorkFaceGuiQunDef and refuses while any face refers to it.
 * Every database step opens and closes its own connection from MSRPBaseConfig, and each change
 * reloads the value list. DefineGuiQunValue shows the form modally and disposes it afterwards.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 定量指标临界值维护：选一个定量指标，添加或删除它的临界值（正被工作面选用的临界值不能删除）
    /// </summary>
    internal class frmGuiQunValueDefine : Form
    {
        /// <summary>
        /// Written as DefPerson on every value this form adds; a null user ID given to the
        /// constructor is kept as an empty string.
        /// </summary>
        private string m_UserID = "";
        private ListView lvwQunGui;
        private ListView lvwQunValue;
        private TextBox txtQunValue;
        private ComboBox cboCompSign;
        private TextBox txtReMark;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnClose;

        /// <summary>
        /// The controls are built in code and the indicator list is queried before the constructor
        /// returns, so a database failure surfaces as an exception from new, not when the form is
        /// shown.
        /// </summary>
        internal frmGuiQunValueDefine(string UserID)
        {
            m_UserID = UserID ?? "";
            Text = "定量指标临界值维护";
            Width = 900;
            Height = 520;
            StartPosition = FormStartPosition.CenterParent;

            lvwQunGui = NewListView(new string[] { "指标编号", "中文名称", "英文名称", "指标单位" });
            lvwQunGui.Dock = DockStyle.Left;
            lvwQunGui.Name = "lvwQunGui";
            lvwQunGui.Width = 380;
            lvwQunGui.SelectedIndexChanged += new EventHandler(lvwQunGui_SelectedIndexChanged);
            lvwQunValue = NewListView(new string[] { "临界值编号", "临界值", "比较符", "是否使用", "定义者", "定义时间", "备注" });
            lvwQunValue.Dock = DockStyle.Fill;
            lvwQunValue.Name = "lvwQunValue";

            FlowLayoutPanel pnlInput = new FlowLayoutPanel();
            pnlInput.Dock = DockStyle.Bottom;
            pnlInput.Height = 36;
            txtQunValue = new TextBox();
            txtQunValue.Name = "txtQunValue";
            cboCompSign = new ComboBox();
            cboCompSign.DropDownStyle = ComboBoxStyle.DropDownList;
            cboCompSign.Name = "cboCompSign";
            cboCompSign.Items.AddRange(new object[] { ">=", ">", "<=", "<" });
            // Starting at index 0 in a drop-down-only list means cboCompSign.Text is always one of
            // the four signs when a value is inserted.
            cboCompSign.SelectedIndex = 0;
            cboCompSign.Width = 60;
            txtReMark = new TextBox();
            txtReMark.Width = 200;
            txtReMark.Name = "txtReMark";
            btnAdd = new Button();
            btnAdd.Text = "添加";
            btnAdd.Name = "btnAdd";
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnDelete = new Button();
            btnDelete.Text = "删除";
            btnDelete.Name = "btnDelete";
            btnDelete.Click += new EventHandler(btnDelete_Click);
            btnClose = new Button();
            btnClose.Text = "退出";
            btnClose.Name = "btnClose";
            btnClose.Click += new EventHandler(btnClose_Click);
            pnlInput.Controls.Add(NewLabel("比较符"));
            pnlInput.Controls.Add(cboCompSign);
            pnlInput.Controls.Add(NewLabel("临界值"));
            pnlInput.Controls.Add(txtQunValue);
            pnlInput.Controls.Add(NewLabel("备注"));
            pnlInput.Controls.Add(txtReMark);
            pnlInput.Controls.Add(btnAdd);
            pnlInput.Controls.Add(btnDelete);
            pnlInput.Controls.Add(btnClose);

            // Add order matters: WinForms docks controls from the last added back to the first. So
            // pnlInput takes the bottom strip, lvwQunGui the left 380 pixels, and lvwQunValue
            // fills what remains; adding the fill list last would leave it overlapped by the
            // others.
            Controls.Add(lvwQunValue);
            Controls.Add(lvwQunGui);
            Controls.Add(pnlInput);

            LoadQunGuiInfo();
        }

        /// <summary>
        /// Single selection makes SelectedItems[0] the only selected row wherever it is read;
        /// HideSelection false keeps the chosen indicator highlighted while the focus is in the
        /// text boxes.
        /// </summary>
        private static ListView NewListView(string[] Columns)
        {
            ListView lvw = new ListView();
            lvw.View = View.Details;
            lvw.FullRowSelect = true;
            lvw.MultiSelect = false;
            lvw.HideSelection = false;
            foreach (string col in Columns) lvw.Columns.Add(col, 90);
            return lvw;
        }

        private static Label NewLabel(string Text)
        {
            Label lbl = new Label();
            lbl.Text = Text;
            lbl.AutoSize = true;
            lbl.Anchor = AnchorStyles.Left;
            return lbl;
        }

        /// <summary>
        /// 加载所有定量指标
        /// </summary>
        private void LoadQunGuiInfo()
        {
            lvwQunGui.Items.Clear();
            using (SqlConnection cnn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                cnn.Open();
                SqlCommand cmd = new SqlCommand("SELECT GuiID,ChName,EnName,GuiUnit FROM " + ZipClassName.GetLayerFullName(EnumLayerName.BaseWFPGui)
                    + " WHERE PropertyType=" + ((int)EnumGuiPropertyType.Quantitative).ToString() + " ORDER BY GuiID", cnn);
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        ListViewItem item = lvwQunGui.Items.Add(rd["GuiID"].ToString());
                        item.SubItems.Add(rd["ChName"].ToString());
                        item.SubItems.Add(rd["EnName"].ToString());
                        item.SubItems.Add(rd["GuiUnit"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Re-read from the list on every access: -1 when no indicator is selected, otherwise the
        /// first column of the selected row as an int, so a row whose text is 12 gives 12.
        /// </summary>
        private int CurGuiID
        {
            get { return lvwQunGui.SelectedItems.Count == 0 ? -1 : Convert.ToInt32(lvwQunGui.SelectedItems[0].Text); }
        }

        /// <summary>
        /// 加载当前指标的临界值
        /// </summary>
        private void LoadQunValue()
        {
            // Clearing before the guard empties the list whenever the selection is lost. Moving
            // from one indicator to another also raises SelectedIndexChanged for the deselection,
            // and that call stops here after the clear.
            lvwQunValue.Items.Clear();
            if (CurGuiID < 0) return;
            using (SqlConnection cnn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                cnn.Open();
                SqlCommand cmd = new SqlCommand("SELECT * FROM " + ZipClassName.GetLayerFullName(EnumLayerName.QunGuiDef)
                    + " WHERE GuiID=" + CurGuiID.ToString() + " ORDER BY QunID", cnn);
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        ListViewItem item = lvwQunValue.Items.Add(rd["QunID"].ToString());
                        item.SubItems.Add(rd["QunValue"].ToString());
                        item.SubItems.Add(rd["CompSign"].ToString());
                        item.SubItems.Add(Convert.ToInt32(rd["IsUsed"]) == 1 ? "是" : "否");
                        item.SubItems.Add(rd["DefPerson"].ToString());
                        item.SubItems.Add(rd["DefTime"].ToString());
                        item.SubItems.Add(rd["ReMark"].ToString());
                    }
                }
            }
        }

        private void lvwQunGui_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadQunValue();
        }

        /// <summary>
        /// 给当前指标添加一个临界值
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            double value;
            if (CurGuiID < 0)
            {
                MessageBox.Show("请首先选择定量指标", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Parsed with float styles in the invariant culture, whatever the Windows locale: "
            // 0.25 " becomes 0.25 after trimming, 1e3 becomes 1000, and 0,25 is rejected.
            if (!double.TryParse(txtQunValue.Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                MessageBox.Show("临界值必须是数值", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            using (SqlConnection cnn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                cnn.Open();
                // GuiID is concatenated as an int, while the value, sign, user and remark go in as
                // parameters; IsUsed is fixed at 1 and DefTime comes from the database server's
                // clock through GETDATE().
                SqlCommand cmd = new SqlCommand("INSERT INTO " + ZipClassName.GetLayerFullName(EnumLayerName.QunGuiDef)
                    + " (GuiID,QunValue,CompSign,IsUsed,DefPerson,DefTime,ReMark) VALUES (" + CurGuiID.ToString()
                    + ",@QunValue,@CompSign,1,@UserID,GETDATE(),@ReMark)", cnn);
                cmd.Parameters.AddWithValue("@QunValue", value);
                cmd.Parameters.AddWithValue("@CompSign", cboCompSign.Text);
                cmd.Parameters.AddWithValue("@UserID", m_UserID);
                cmd.Parameters.AddWithValue("@ReMark", txtReMark.Text.Trim());
                cmd.ExecuteNonQuery();
            }
            // The inputs are cleared only after ExecuteNonQuery returns, so a failed insert keeps
            // what the user typed; the reload then shows the new row with its QunID.
            txtQunValue.Text = "";
            txtReMark.Text = "";
            LoadQunValue();
        }

        /// <summary>
        /// 删除选中的临界值；工作面正在使用时拒绝删除
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvwQunValue.SelectedItems.Count == 0) return;
            int qunID = Convert.ToInt32(lvwQunValue.SelectedItems[0].Text);
            using (SqlConnection cnn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                cnn.Open();
                SqlCommand cmd = new SqlCommand("SELECT DISTINCT FaceID FROM " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiQunDef)
                    + " WHERE QunID=" + qunID.ToString(), cnn);
                ArrayList faces = new ArrayList();
                // This using block must close the reader before the same command and connection
                // run the DELETE, because a SqlConnection allows one open reader at a time unless
                // multiple active result sets are enabled.
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    while (rd.Read()) faces.Add(rd[0].ToString());
                }
                if (faces.Count > 0)
                {
                    // The FaceIDs are copied to a string array for string.Join and listed one per
                    // line.
                    MessageBox.Show("临界值" + qunID + "正在被以下工作面使用,不能删除:\r\n" + string.Join("\r\n", (string[])faces.ToArray(typeof(string))),
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                cmd.CommandText = "DELETE FROM " + ZipClassName.GetLayerFullName(EnumLayerName.QunGuiDef) + " WHERE QunID=" + qunID.ToString();
                cmd.ExecuteNonQuery();
            }
            LoadQunValue();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 打开定量指标临界值维护窗口
        /// </summary>
        public static void DefineGuiQunValue(string LoginID, Form ParentForm)
        {
            using (frmGuiQunValueDefine f = new frmGuiQunValueDefine(LoginID))
            {
                f.ShowDialog(ParentForm);
            }
        }
    }
}

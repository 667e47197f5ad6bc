/*
 * Shows a modal list of one mine's work faces and returns the chosen face as a WorkFaceBaseInfo,
 * or null on cancel. Every public SelectWorkFace overload goes through ShowSelector. ShowSelector
 * constructs the form, which builds its controls and then fills the list straight from the
 * database through LoadWorkFaces, so the query runs before the dialog appears. The OK button, the
 * Enter key and a double-click on a row all end in btnOK_Click, which closes the dialog only when
 * a row is selected. ShowSelector then reads the selected code and disposes the form.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 选择工作面：列出矿井的工作面（可按工作面类型过滤），返回选中的工作面，取消时返回 null
    /// </summary>
    internal class frmWorkFaceSelector : Form
    {
        private ListView lvwWorkFace;
        private Button btnOK;
        private Button btnCancel;

        private frmWorkFaceSelector(string MineCode, EnumWorkFaceType FaceType, bool IsShowAllState)
        {
            Text = "选择工作面";
            Width = 480;
            Height = 360;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            lvwWorkFace = new ListView();
            lvwWorkFace.View = View.Details;
            lvwWorkFace.Name = "lvwWorkFace";
            lvwWorkFace.FullRowSelect = true;
            lvwWorkFace.MultiSelect = false;
            lvwWorkFace.HideSelection = false;
            lvwWorkFace.Columns.Add("工作面编码", 120);
            lvwWorkFace.Columns.Add("工作面名称", 200);
            lvwWorkFace.Columns.Add("工作面类型", 120);
            lvwWorkFace.Dock = DockStyle.Fill;
            // Double-clicking a row confirms it through the same handler as the OK button.
            lvwWorkFace.DoubleClick += new EventHandler(btnOK_Click);

            btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.Name = "btnOK";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.Name = "btnCancel";
            // Setting DialogResult on the cancel button closes the modal dialog with Cancel, so it
            // needs no click handler.
            btnCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
            // Right-to-left flow puts the first added button, Cancel, at the right edge, with OK
            // to its left.
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 34;
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Controls.Add(btnOK);

            // The filled list is added before the bottom-docked panel, so it takes only the space
            // the panel leaves.
            Controls.Add(lvwWorkFace);
            Controls.Add(pnlButtons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            // Loading here means the database is read while the form is constructed, so a
            // connection or query exception comes out of the constructor, before ShowDialog.
            LoadWorkFaces(MineCode, FaceType, IsShowAllState);
        }

        /// <summary>
        /// 按矿井编码、工作面类型（UnKnown 为全部类型，AllDugFace 为煤巷与石门掘进面）列出工作面；
        /// IsShowAllState 为 false 时只列出正在作业的工作面
        /// </summary>
        private void LoadWorkFaces(string MineCode, EnumWorkFaceType FaceType, bool IsShowAllState)
        {
            // Holds the type codes to filter on; it stays empty for UnKnown, which means no type
            // filter.
            List<int> types = new List<int>();
            if (FaceType == EnumWorkFaceType.AllDugFace)
            {
                types.Add((int)EnumWorkFaceType.CoalRoadway);
                types.Add((int)EnumWorkFaceType.RockRoadway);
            }
            else if (FaceType != EnumWorkFaceType.UnKnown)
                types.Add((int)FaceType);

            string strSQL = "SELECT FaceID,FaceName,FaceType FROM " + ZipClassName.GetLayerFullName(EnumLayerName.MineWorkFace)
                + " WHERE MineCode=@MineCode";
            if (types.Count > 0)
            {
                string strTypes = "";
                // Joins the codes with commas, putting a comma only before the second and later
                // codes, so two codes give "a,b".
                foreach (int t in types) strTypes += (strTypes == "" ? "" : ",") + t.ToString();
                strSQL += " AND FaceType IN (" + strTypes + ")";
            }
            if (!IsShowAllState)
                strSQL += " AND State=" + ((int)EnumWorkFaceState.InWork).ToString();
            strSQL += " ORDER BY FaceID";

            using (SqlConnection cnn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                cnn.Open();
                SqlCommand cmd = new SqlCommand(strSQL, cnn);
                // A null mine code is sent as an empty string.
                cmd.Parameters.AddWithValue("@MineCode", MineCode ?? "");
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        ListViewItem item = lvwWorkFace.Items.Add(rd.GetString(0));
                        // A null name is shown as empty, and a null type is passed as 0 through
                        // the same name mapping as any other value.
                        item.SubItems.Add(rd.IsDBNull(1) ? "" : rd.GetString(1));
                        item.SubItems.Add(GetWorkFaceTypeName(rd.IsDBNull(2) ? 0 : rd.GetInt32(2)));
                    }
                }
            }
            // Preselecting the first row lets OK or Enter confirm at once.
            if (lvwWorkFace.Items.Count > 0)
                lvwWorkFace.Items[0].Selected = true;
        }

        private static string GetWorkFaceTypeName(int FaceType)
        {
            // Only three types get their own name; every other value, including AllDugFace and
            // UnKnown, shows as "其他".
            switch ((EnumWorkFaceType)FaceType)
            {
                case EnumWorkFaceType.CoalRoadway: return "煤巷掘进工作面";
                case EnumWorkFaceType.CoalFace: return "采煤工作面";
                case EnumWorkFaceType.RockRoadway: return "石门掘进工作面";
                default: return "其他";
            }
        }

        /// <summary>
        /// 选中的工作面编码，没有选中时为 null
        /// </summary>
        internal string SelectedWorkFaceCode
        {
            get { return lvwWorkFace.SelectedItems.Count == 0 ? null : lvwWorkFace.SelectedItems[0].Text; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no selection the click is ignored and the dialog stays open.
            if (SelectedWorkFaceCode == null) return;
            DialogResult = DialogResult.OK;
        }

        private static WorkFaceBaseInfo ShowSelector(string MineCode, IWin32Window Owner, EnumWorkFaceType FaceType, bool IsShowAllState)
        {
            using (frmWorkFaceSelector f = new frmWorkFaceSelector(MineCode, FaceType, IsShowAllState))
            {
                // Returns null both when the dialog is cancelled or closed and when no row is
                // selected.
                if (f.ShowDialog(Owner) != DialogResult.OK || f.SelectedWorkFaceCode == null)
                    return null;
                return new WorkFaceBaseInfo(f.SelectedWorkFaceCode);
            }
        }

        /// <summary>
        /// Lists in-work faces of every type, with no owner window.
        /// </summary>
        public static WorkFaceBaseInfo SelectWorkFace(string MineCode)
        {
            return ShowSelector(MineCode, null, EnumWorkFaceType.UnKnown, false);
        }

        public static WorkFaceBaseInfo SelectWorkFace(string MineCode, IWin32Window Owner, bool IsShowAllState)
        {
            return ShowSelector(MineCode, Owner, EnumWorkFaceType.UnKnown, IsShowAllState);
        }

        public static WorkFaceBaseInfo SelectWorkFace(string MineCode, EnumWorkFaceType FaceType, bool IsShowAllState)
        {
            return ShowSelector(MineCode, null, FaceType, IsShowAllState);
        }

        /// <summary>
        /// Same as the overload above, with the last two parameters swapped.
        /// </summary>
        public static WorkFaceBaseInfo SelectWorkFace(string MineCode, bool IsShowAllState, EnumWorkFaceType FaceType)
        {
            return ShowSelector(MineCode, null, FaceType, IsShowAllState);
        }
    }
}

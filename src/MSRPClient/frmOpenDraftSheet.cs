/*
 * Lists saved outburst forecast sheet drafts, newest first, and lets the user pick one to reopen.
 * LoadDraftList chooses the coal-face or dug-face draft table from the requested face types, joins
 * it with the work-face table, and keeps each row's values in its list item's Tag. On OK the
 * chosen row is unpacked into the properties at the end of the class. When the dialog is cancelled
 * those properties keep their defaults: draft ID -1 and a null face.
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
    /// 选择要继续录入的突出预测表单草稿:列出给定类型工作面的草稿(最近保存的在前)
    /// </summary>
    public class frmOpenDraftSheet : Form
    {
        private ListView lvDraft;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Stays -1 until a draft is confirmed.
        /// </summary>
        private int m_SelectDraftID = -1;
        private WorkFaceBaseInfo m_SelectWorkFaceInfo = null;
        private int m_LatestWorkLogID;
        private EnumBoreUseType m_BoreUseType;
        private int m_BoreGroupID;
        private List<int> m_AllValidBoreIDList = new List<int>();

        /// <summary>
        /// 列出草稿
        /// </summary>
        /// <param name="WorkFaceTypeList">只列出这些类型工作面的草稿;含采煤面时列采煤面草稿表,否则列掘进面草稿表</param>
        public frmOpenDraftSheet(List<EnumWorkFaceType> WorkFaceTypeList)
        {
            InitializeComponent();
            LoadDraftList(WorkFaceTypeList);
        }

        private void InitializeComponent()
        {
            this.lvDraft = new ListView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lvDraft.Name = "lvDraft";
            this.lvDraft.Columns.Add("草稿名称", 160);
            this.lvDraft.Columns.Add("工作面", 120);
            this.lvDraft.Columns.Add("保存方式", 80);
            this.lvDraft.Columns.Add("保存时间", 140);
            this.lvDraft.FullRowSelect = true;
            this.lvDraft.HideSelection = false;
            this.lvDraft.MultiSelect = false;
            this.lvDraft.View = View.Details;
            this.lvDraft.Location = new System.Drawing.Point(8, 8);
            this.lvDraft.Size = new System.Drawing.Size(520, 260);
            this.lvDraft.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvDraft.DoubleClick += new EventHandler(this.btnOK_Click);
            this.btnOK.Location = new System.Drawing.Point(372, 278);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Text = "打开";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(453, 278);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(536, 310);
            this.Controls.AddRange(new Control[] { this.lvDraft, this.btnOK, this.btnCancel });
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "打开突出预测表单草稿";
        }

        /// <summary>
        /// 从草稿表读取表单保存的草稿(旧表导入的草稿没有名称),每项的Tag为草稿记录
        /// </summary>
        private void LoadDraftList(List<EnumWorkFaceType> WorkFaceTypeList)
        {
            // Reads one table per call: the coal-face draft table if the list holds the coal face
            // type, otherwise the outburst draft table, even when the list also holds other types.
            EnumLayerName DraftTable = WorkFaceTypeList.Contains(EnumWorkFaceType.CoalFaceType) ? EnumLayerName.WFPCoalFaceDraft : EnumLayerName.WFPOutburstDraftSheet;
            // Rows without a draft name are excluded by the query.
            string strQuery = "SELECT A.RID,A.DraftName,A.FaceID,B.FaceName,B.FaceType,A.OperationLogID,A.BoreUseType,A.GroupID,A.BoreIDList,A.SaveMode,A.RcdTime FROM "
                + ZipClassName.GetLayerFullName(DraftTable) + " AS A," + ZipClassName.GetLayerFullName(EnumLayerName.MineWorkFace) + " AS B WHERE A.FaceID=B.FaceID AND A.DraftName IS NOT NULL ORDER BY A.RcdTime DESC";
            using (SqlConnection CurConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                CurConn.Open();
                SqlDataReader CurReader = new SqlCommand(strQuery, CurConn).ExecuteReader();
                while (CurReader.Read())
                {
                    // Type filtering happens here rather than in SQL; rows with a null face type
                    // or a type not in the list are skipped.
                    if (CurReader.IsDBNull(4) || !WorkFaceTypeList.Contains((EnumWorkFaceType)Convert.ToInt32(CurReader[4]))) continue;
                    // Keeps the whole row in query column order: 0 record ID, 1 name, 2 face ID, 3
                    // face name, 4 face type, 5 log ID, 6 bore use, 7 group, 8 bore ID list, 9
                    // save mode, 10 save time.
                    object[] Draft = new object[CurReader.FieldCount];
                    CurReader.GetValues(Draft);
                    EnumOutburstDraftSheetType SaveMode = (EnumOutburstDraftSheetType)Convert.ToInt32(CurReader[9]);
                    ListViewItem Item = lvDraft.Items.Add(Convert.ToString(Draft[1]));
                    Item.SubItems.Add(Convert.ToString(Draft[3]));
                    // Any save mode other than auto-save is shown as manual.
                    Item.SubItems.Add(SaveMode == EnumOutburstDraftSheetType.AutoSaveDraft ? "自动保存" : "人工保存");
                    Item.SubItems.Add(Convert.ToDateTime(Draft[10]).ToString("yyyy-MM-dd HH:mm:ss"));
                    Item.Tag = Draft;
                }
            }
            if (lvDraft.Items.Count > 0) lvDraft.Items[0].Selected = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvDraft.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择要打开的草稿", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The indices below follow the column order of the query in LoadDraftList.
            object[] Draft = (object[])lvDraft.SelectedItems[0].Tag;
            m_SelectDraftID = Convert.ToInt32(Draft[0]);
            m_SelectWorkFaceInfo = new WorkFaceBaseInfo(Convert.ToString(Draft[2]));
            m_LatestWorkLogID = Convert.ToInt32(Draft[5]);
            m_BoreUseType = (EnumBoreUseType)Convert.ToInt32(Draft[6]);
            m_BoreGroupID = Convert.ToInt32(Draft[7]);
            // Cleared so the list holds only the bores of the draft just chosen.
            m_AllValidBoreIDList.Clear();
            // Parses the comma-separated list leniently: "3,5,,x,8" yields 3, 5 and 8, and a null
            // list gives no bores, because Convert.ToString turns DBNull into an empty string.
            foreach (string BoreID in Convert.ToString(Draft[8]).Split(','))
            {
                int ID;
                if (int.TryParse(BoreID, out ID)) m_AllValidBoreIDList.Add(ID);
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 选中草稿的记录编码
        /// </summary>
        public int SelectDraftID { get { return m_SelectDraftID; } }
        /// <summary>
        /// 选中草稿所属的工作面
        /// </summary>
        public WorkFaceBaseInfo SelectWorkFaceInfo { get { return m_SelectWorkFaceInfo; } }
        /// <summary>
        /// 选中草稿所属的作业日志
        /// </summary>
        public int LatestWorkLogID { get { return m_LatestWorkLogID; } }
        /// <summary>
        /// 选中草稿的钻孔用途
        /// </summary>
        public EnumBoreUseType BoreUseType { get { return m_BoreUseType; } }
        /// <summary>
        /// 选中草稿的钻孔组号
        /// </summary>
        public int BoreGroupID { get { return m_BoreGroupID; } }
        /// <summary>
        /// 选中草稿录入的钻孔
        /// </summary>
        public List<int> AllValidBoreIDList { get { return m_AllValidBoreIDList; } }
    }
}

/*
 * Records warning data for one work face: general survey fields plus indicator values per face,
 * per bore and per bore depth, shown in three ListViews, written to SQL Server and optionally
 * followed by a warning run on the owner form. Once a work face is chosen, GetLatestOperationLogID
 * and GetGroupID fix the operation log ID, bore use type and group. The Load methods then run in a
 * fixed order: bore columns and groups first, then indicator rows, then saved values, because rows
 * are sized by m_IntBoreNum and values are matched by bore ID. A subitem Tag of true marks a
 * stored value, so saving updates that cell instead of inserting it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ZipName;



namespace IXVOTEC.MSRP.WFPClient
{
    internal partial class frmPrewarningDataSheet : Form
    {
        private WorkFaceBaseInfo m_pWorkFaceBaseInfo = null;
        /// <summary>
        /// Count of bores read by LoadBoreNumToLvBoreAndLvBoreDepth. It sets how many value cells
        /// each bore row gets, how many depth rows each BoreDepth indicator gets, and the upper
        /// bound of the column loop in SaveBoreData. A count of zero disables the OK button in
        /// btnSelectWorkFace_Click.
        /// </summary>
        private int m_IntBoreNum;

        /// <summary>
        /// The general survey fields below are copied from the text boxes by btnOK_Click just
        /// before saving, and are read only by the Save methods. They are not kept in step with
        /// later edits in the controls.
        /// </summary>
        private string m_GaugerName;
        private string m_Ch4;
        private string m_Geography;
        private string m_WFMessures;
        /// <summary>
        /// Both numbers are parsed in btnOK_Click and placed straight into the SQL text of
        /// SaveWFPGeneralInfo, not passed as parameters.
        /// </summary>
        private double m_CoalThickness;
        private double m_DistanceToRefPoint;
        /// <summary>
        /// Set by EditPrewarningDataSheet and written as OperatorID/OperatorId on every saved row.
        /// </summary>
        private string m_UserID;
        private DateTime m_GuiDate;
        /// <summary>
        /// Latest operation log ID for the face, or 0 when the face has none. Every load and save
        /// in this form is keyed by it, so it must be set before any Load method runs.
        /// </summary>
        private int m_LatestOperationLogID;

        /// <summary>
        /// Output of GetGroupID. The use type picks which bores are listed, the group number
        /// narrows Check bores to one group, and both together key the general-data row.
        /// </summary>
        private int m_GroupID;
        private EnumBoreUseType m_BoreUseType;
         
        /// <summary>
        /// The one cell being edited in place. The three tabs share this field. A double-click
        /// handler sets it and the matching Leave handler writes into it, so only one editor may be
        /// open at a time.
        /// </summary>
        private ListViewItem.ListViewSubItem  m_ListViewSubItem;

        /// <summary>
        /// dtpRcdTime is disabled in the designer, so it only ever shows the day the form was
        /// opened.
        /// </summary>
        public frmPrewarningDataSheet()
        {
            InitializeComponent();          
            dtpRcdTime.Value = System.DateTime.Today;
        }

        /// <summary>
        /// Opens the form with no work face, so the user must pick one with btnSelectWorkFace
        /// before OK can save. Parent must be a Form because it is cast to become Owner, which
        /// btnOK_Click later searches for AdvanceWorkFace.
        /// </summary>
        public static void EditPrewarningDataSheet(IWin32Window Parent, string UserID)
        {
            frmPrewarningDataSheet pfrm = new frmPrewarningDataSheet();
            pfrm.Owner = (Form)Parent;
            pfrm.m_UserID = UserID;           
            pfrm.ShowDialog(Parent);

        }

        /// <summary>
        /// Loads the given work face before the dialog is shown. LoadGuiDataToUI then disables the
        /// selector button, so the face cannot be changed in this session.
        /// </summary>
        public static void EditPrewarningDataSheet(IWin32Window Parent, string UserID, WorkFaceBaseInfo pWorkFaceBaseInfo)
        {
            frmPrewarningDataSheet pfrm = new frmPrewarningDataSheet();
            pfrm.Owner = (Form)Parent;
            pfrm.m_UserID = UserID;
            pfrm.m_pWorkFaceBaseInfo = pWorkFaceBaseInfo;
            pfrm.LoadGuiDataToUI();
            pfrm.ShowDialog(Parent);
        }

        /// <summary>
        /// Edits the value column of the focused row in lvCurLocationData. It opens the TextBox or
        /// the ComboBox editor depending on the row's input type. Rows whose Tag is null have no
        /// BaseGuiInfoForDateInput, so they cannot be edited.
        /// </summary>
        private void lvCurLocationData_DoubleClick(object sender, EventArgs e)
        {
            int Left , Top, Width , Height ;
            ListViewItem lvi = lvCurLocationData.FocusedItem;
            if (lvi.Tag == null) return;
            // Only subitem 1, the value column, is edited on this tab. The cell is remembered so
            // the Leave handler knows where to write.
            m_ListViewSubItem = lvi.SubItems[1];
            BaseGuiInfoForDateInput pBaseGuiInfoForDateInput = (BaseGuiInfoForDateInput)lvi.Tag;

            // The editor is laid over column 1 in panel3 coordinates: Left is the list left plus
            // the width of column 0 plus 2, and Top is the list top plus the row top minus 1. For
            // example, with the list at 0, a column 0 width of 226 and a row top of 20, the editor
            // lands at (228, 19).
            Left = lvCurLocationData.Left + lvCurLocationData.Columns[0].Width + 2;
            Top = lvCurLocationData.Top + lvi.Bounds.Top - 1;
            Width = lvCurLocationData.Columns[1].Width;
            Height = lvi.Bounds.Height;
            // An input type that is neither TextBox nor ComboBox opens no editor, so such a row
            // stays read-only.
            if (pBaseGuiInfoForDateInput.GuiDateInpuType == EnumGuiDateInpuType.TextBox)
            {
                txtLocationValue.Bounds = new Rectangle(Left, Top, Width, Height);
                // The test reads the name column, subitem 0, not the value. A row with a name
                // copies its current value into the editor, and any other row starts empty.
                if (lvi.SubItems[0].Text.Trim() != "")
                    txtLocationValue.Text = lvi.SubItems[1].Text;
                else txtLocationValue.Text = "";
                txtLocationValue.Visible = true;
                txtLocationValue.Focus();
            }
            else if (pBaseGuiInfoForDateInput.GuiDateInpuType == EnumGuiDateInpuType.ComboBox)
            {
                cboLocationValue.Bounds = new Rectangle(Left, Top, Width, Height);
                // The list is filled before Text is set, so the current value can match one of the
                // added items.
                pBaseGuiInfoForDateInput.AddCboItems(cboLocationValue);

                if (lvi.SubItems[0].Text.Trim() != "")
                    cboLocationValue.Text = lvi.SubItems[1].Text;
                else cboLocationValue.Text = "";
                cboLocationValue.Visible = true;
                cboLocationValue.Focus();
            }
        }

        /// <summary>
        /// Edits the bore cell under the mouse in lvBoreData. Unlike the location tab, it hit-tests
        /// the click, so any bore column can be chosen and the column alone decides which BoreID
        /// the value belongs to.
        /// </summary>
        private void lvBoreData_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int Left, Top, Width, Height;
            ListViewItem lvi = lvBoreData.GetItemAt(e.X, e.Y);
            if (lvi == null) return;
            if (lvi.Tag == null) return;
            BaseGuiInfoForDateInput pBaseGuiInfoForDateInput = (BaseGuiInfoForDateInput)lvi.Tag;

            // The cell's own Bounds.Left is added below. For example, a list at Left 0 and a cell
            // starting at 150 (after the 150-px name column) put the editor at 152.
            Left = lvBoreData.Left + 2;
            Top = lvBoreData.Top + lvi.Bounds.Top - 1;
            ListViewItem.ListViewSubItem lvt = lvi.GetSubItemAt(e.X , e.Y);
            // A miss returns here. So does a cell as wide as the whole row, which is how the name
            // column reports its bounds, so the indicator name itself cannot be edited.
            if (lvt == null || lvt.Bounds.Width == lvi.Bounds.Width) return;
            m_ListViewSubItem = lvt;
            Width = lvt.Bounds.Width;
            Height = lvi.Bounds.Height;
            Left = Left + lvt.Bounds.Left;
            // Any type other than TextBox falls to the ComboBox branch here. The location handler
            // instead tests for ComboBox explicitly.
            if (pBaseGuiInfoForDateInput.GuiDateInpuType == EnumGuiDateInpuType.TextBox)
            {
                txtBoreValue.Bounds = new Rectangle(Left, Top, Width, Height);
                if (lvt.Text.Trim() != "")
                    txtBoreValue.Text = lvt.Text;
                else
                {
                    txtBoreValue.Text = "";
                }
                txtBoreValue.Visible = true;
                txtBoreValue.Focus();
            }
            else
            {
                cboBoreData.Bounds = new Rectangle(Left, Top, Width, Height);
                if (lvt.Text.Trim() != "")
                    cboBoreData.Text = lvt.Text;
                else
                {
                    cboBoreData.Text = "";
                }
                // Here the text is set before the items are added, the reverse of the order used
                // on the location tab.
                pBaseGuiInfoForDateInput.AddCboItems(cboBoreData);
                cboBoreData.Visible = true;
                cboBoreData.Focus();
            }
        }

        /// <summary>
        /// Commits the location TextBox into the remembered cell. A blank entry clears the cell, a
        /// number is stored trimmed, and anything else shows a message and leaves the cell as it
        /// was. The editor is hidden in every case, so rejected input is dropped: typing "abc"
        /// keeps the old value, while typing " 3.5 " stores "3.5".
        /// </summary>
        private void txtLocationValue_Leave(object sender, EventArgs e)
        {
            if (txtLocationValue.Text.Trim() == "")
                m_ListViewSubItem.Text = "";
            else
            {
                double value;
                if (!double.TryParse(txtLocationValue.Text.Trim(), out value))
                {
                    MessageBox.Show("此项必须输入数字", "系统提示");
                }
                else
                {
                    m_ListViewSubItem.Text = txtLocationValue.Text.Trim();
                }
            }
            txtLocationValue.Visible = false;
        }

        /// <summary>
        /// Same commit rules as txtLocationValue_Leave, applied to the bore TextBox. It writes into
        /// whichever bore cell lvBoreData_MouseDoubleClick last chose.
        /// </summary>
        private void txtBoreValue_Leave(object sender, EventArgs e)
        {
            if (txtBoreValue.Text.Trim() == "")
                m_ListViewSubItem.Text = "";
            else
            {
                double value;
                if (!double.TryParse(txtBoreValue.Text.Trim(), out value))
                {
                    MessageBox.Show("此项必须输入数字", "系统提示");
                }
                else
                {
                    m_ListViewSubItem.Text = txtBoreValue.Text.Trim();
                }
            }
            txtBoreValue.Visible = false;
        }

        /// <summary>
        /// Same placement and editor choice as lvBoreData_MouseDoubleClick, for lvDepthData. Each
        /// row there belongs to one bore's group, and the clicked column gives the depth, so the
        /// cell fixes both bore and depth.
        /// </summary>
        private void lvDepthData_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int Left, Top, Width, Height;
            ListViewItem lvi = lvDepthData.GetItemAt(e.X, e.Y);
            if (lvi == null) return;
            if (lvi.Tag == null) return;
            BaseGuiInfoForDateInput pBaseGuiInfoForDateInput = (BaseGuiInfoForDateInput)lvi.Tag;

            Left = lvDepthData.Left + 2;
            Top = lvDepthData.Top + lvi.Bounds.Top - 1;
            ListViewItem.ListViewSubItem lvt = lvi.GetSubItemAt(e.X, e.Y);
            if (lvt == null || lvt.Bounds.Width == lvi.Bounds.Width) return;
            m_ListViewSubItem = lvt;
            Width = lvt.Bounds.Width;
            Height = lvi.Bounds.Height;
            Left += lvt.Bounds.Left;
            if (pBaseGuiInfoForDateInput.GuiDateInpuType == EnumGuiDateInpuType.TextBox)
            {
                txtDepthValue.Bounds = new Rectangle(Left, Top, Width, Height);
                if (lvt.Text.Trim() != "")
                    txtDepthValue.Text = lvt.Text;
                else
                {
                    txtDepthValue.Text = "";
                }
                txtDepthValue.Visible = true;
                txtDepthValue.Focus();
            }
            else
            {
                cboDepthData.Bounds = new Rectangle(Left, Top, Width, Height);
                if (lvt.Text.Trim() != "")
                    cboDepthData.Text = lvt.Text;
                else
                {
                    cboDepthData.Text = "";
                }
                pBaseGuiInfoForDateInput.AddCboItems(cboDepthData);
                cboDepthData.Visible = true;
                cboDepthData.Focus();
            }
        }

        /// <summary>
        /// Commits the depth TextBox with the same blank, numeric and rejected cases as the other
        /// TextBox Leave handlers.
        /// </summary>
        private void txtDepthValue_Leave(object sender, EventArgs e)
        {
            if (txtDepthValue.Text.Trim() == "")
                m_ListViewSubItem.Text = "";
            else
            {
                double value;
                if (!double.TryParse(txtDepthValue.Text.Trim(), out value))
                {
                    MessageBox.Show("此项必须输入数字", "系统提示");
                }
                else
                {
                    m_ListViewSubItem.Text = txtDepthValue.Text.Trim();
                }
            }
            txtDepthValue.Visible = false;
        }

        /// <summary>
        /// Lets the user pick a work face. A null result, such as a cancelled selector, leaves the
        /// form unchanged. After a pick, all lists are rebuilt for the new face.
        /// </summary>
        private void btnSelectWorkFace_Click(object sender, EventArgs e)
        {
            WorkFaceBaseInfo pWorkFaceBaseInfo = frmWorkFaceSelector.SelectWorkFace(ZipClassName.MineCode, this, false);
            if (pWorkFaceBaseInfo != null)
            {
                m_pWorkFaceBaseInfo = pWorkFaceBaseInfo;
                // The log ID and group must be known first, because every Load call below filters
                // by them. Bore columns and groups must exist before LoadGuisInfoToLv sizes the
                // rows, and the rows must exist before the three value loaders fill them.
                m_LatestOperationLogID = GetLatestOperationLogID();
                m_GroupID = GetGroupID(out m_BoreUseType, false);
                txtWorkFace.Text = m_pWorkFaceBaseInfo.WorkFaceName;
                txtWorkFace.Tag = m_pWorkFaceBaseInfo.WorkFaceCode;

                LoadWFPGeneralInfo();
                LoadBoreNumToLvBoreAndLvBoreDepth();
                LoadGuisInfoToLv();
                LoadWorkFaceGuisDataToLv();
                LoadBoreGuisDataToLv();
                LoadBoreDepthGuisDataToLv();
                // With no bores in the latest log there are no bore columns or depth groups to
                // hold values, so saving is blocked until bores exist. A later pick that finds
                // bores enables it again.
                if (m_IntBoreNum == 0)
                {
                    MessageBox.Show("当前工作面推进后没有新建钻孔，输入数据无法保存，请在新建钻孔后进行数据的输入！", "系统提示");
                    btnOK.Enabled = false;
                }
                else
                {
                    btnOK.Enabled = true;
                }

            }

        }

        /// <summary>
        /// Runs the same load sequence as btnSelectWorkFace_Click for a face given in advance. It
        /// does no zero-bore check, locks the face by disabling the selector, and opens on the
        /// depth tab, index 2.
        /// </summary>
        private void LoadGuiDataToUI()
        {
            if (m_pWorkFaceBaseInfo != null)
            {
                m_LatestOperationLogID = GetLatestOperationLogID();
                m_GroupID = GetGroupID(out m_BoreUseType, false);
                txtWorkFace.Text = m_pWorkFaceBaseInfo.WorkFaceName;
                txtWorkFace.Tag = m_pWorkFaceBaseInfo.WorkFaceCode;

                LoadWFPGeneralInfo();
                LoadBoreNumToLvBoreAndLvBoreDepth();
                LoadGuisInfoToLv();
                LoadWorkFaceGuisDataToLv();
                LoadBoreGuisDataToLv();
                LoadBoreDepthGuisDataToLv();
                btnSelectWorkFace.Enabled = false;
                //以下几行代码为开启之时的默认显示
                tabControl1.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// Writes the combo text into the remembered location cell with no numeric check. The text
        /// is turned into a stored value only at save time, through GetValueFromCboItem.
        /// </summary>
        private void cboLocationValue_Leave(object sender, EventArgs e)
        {
            if (cboLocationValue.Text.Trim() == "")
                m_ListViewSubItem.Text = "";
            else
            {
                m_ListViewSubItem.Text = cboLocationValue.Text.Trim();
            }
            cboLocationValue.Visible = false;
        }

        /// <summary>
        /// Returns the largest log ID recorded for the face. DugFace and Cutter faces read the
        /// DugLog layer, and every other type reads CoalLog. Max yields one row even with no
        /// matches, so a face without logs gives a NULL that becomes 0, and the later queries then
        /// look for log 0.
        /// </summary>
        private int GetLatestOperationLogID()
        {
            string strsql = "";
            if (m_pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.DugFace || m_pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.Cutter)
            {
                strsql = "Select Max(DugLogID) From " + ZipClassName.GetLayerFullName(EnumLayerName.DugLog) + " Where DugFaceID=@FaceID";
            }
            else
            {
                strsql = "Select Max(CoalLogID) From " + ZipClassName.GetLayerFullName(EnumLayerName.CoalLog) + " Where CoalFaceID=@FaceID";
            }
            SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            using (pConn)
            {
                pConn.Open();
                SqlCommand pCommand = new SqlCommand(strsql, pConn);
                pCommand.Parameters.AddWithValue("@FaceID", m_pWorkFaceBaseInfo.WorkFaceCode ?? "");
                SqlDataReader pReader = pCommand.ExecuteReader();
                if (pReader.Read())
                {
                    if (pReader.IsDBNull(0)) { return 0; }
                    else return Convert.ToInt32(pReader[0]);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Rebuilds the bore columns of lvBoreData and the per-bore groups of lvDepthData from the
        /// latest log. It also sets the use-type radio button and counts bores into m_IntBoreNum.
        /// Column j and group j-1 describe the same bore, because both are added from the same row,
        /// ordered by BoreNum.
        /// </summary>
        private void LoadBoreNumToLvBoreAndLvBoreDepth()
        {
            lvBoreData.Columns.Clear();
            lvBoreData.Columns.Add("考察指标\\孔号", 150);
            lvDepthData.Groups.Clear();
            lvDepthData.Columns.Clear();
            lvDepthData.Columns.Add("考察指标", 150);
            // Depth columns are fixed at 15, for 1 to 15. LoadGuisInfoToLv, SaveDepthData and
            // LoadBoreDepthGuisDataToLv also hard-code 15, so any change must be made in all four
            // places.
            for (int i = 1; i <= 15; i++)
            {
                lvDepthData.Columns.Add(i.ToString() + "米孔深", 80);
            }
            EnumBoreUseType boreUseType = m_BoreUseType;
            int GroupID = m_GroupID;
            if (boreUseType == EnumBoreUseType.Advanced)
            {
                rbForecast.Checked = true;
            }
            else
            {
                rbCheckOut.Checked = true;
            }
            string strsql;
            // Advanced lists every bore of the latest log with BoreUseType 0. Any other use type
            // lists only BoreUseType 1 bores in group m_GroupID.
            if (boreUseType == EnumBoreUseType.Advanced)
            {
                if (m_pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.DugFace || m_pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.Cutter)
                {
                    strsql = "Select Distinct(BoreID),BoreNum From " + ZipClassName.GetLayerFullName(EnumLayerName.BoreHoles) + " Where OperationLogID=(Select Max(DugLogID) From "
                             + ZipClassName.GetLayerFullName(EnumLayerName.DugLog) + " Where DugFaceID=@FaceID) And BoreUseType=0 Order by BoreNum";
                }
                else
                {
                    strsql = "Select Distinct(BoreID),BoreNum From " + ZipClassName.GetLayerFullName(EnumLayerName.BoreHoles) + " Where OperationLogID=(Select Max(CoalLogID) From "
                             + ZipClassName.GetLayerFullName(EnumLayerName.CoalLog) + " Where CoalFaceID=@FaceID) And BoreUseType=0 Order by BoreNum";
                }
            }
            else
            {
                if (m_pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.DugFace || m_pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.Cutter)
                {
                    strsql = "Select Distinct(BoreID),BoreNum From " + ZipClassName.GetLayerFullName(EnumLayerName.BoreHoles) + " Where OperationLogID=(Select Max(DugLogID) From "
                             + ZipClassName.GetLayerFullName(EnumLayerName.DugLog) + " Where DugFaceID=@FaceID) And BoreUseType=1 And GroupNum="
                             + GroupID + " Order by BoreNum";
                }
                else
                {
                    strsql = "Select Distinct(BoreID),BoreNum From " + ZipClassName.GetLayerFullName(EnumLayerName.BoreHoles) + " Where OperationLogID=(Select Max(CoalLogID) From "
                             + ZipClassName.GetLayerFullName(EnumLayerName.CoalLog) + " Where CoalFaceID=@FaceID) And BoreUseType=1 And GroupNum="
                             + GroupID + " Order by BoreNum";
                }
            }
            // Reset before counting, so a second face picked in the same session does not add to
            // the previous count.
            m_IntBoreNum = 0;


            SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            using (pConn)
            {
                pConn.Open();
                SqlCommand pCommand = new SqlCommand(strsql, pConn);
                pCommand.Parameters.AddWithValue("@FaceID", m_pWorkFaceBaseInfo.WorkFaceCode ?? "");
                System.Data.SqlClient.SqlDataReader pReader = pCommand.ExecuteReader();
                while (pReader.Read())
                {
                    m_IntBoreNum++;
                    // Bores numbered 2 and 5, for example, give columns "2号" and "5号" and a count
                    // of 2. The column Tag keeps the BoreID, which the save and load methods use
                    // in place of the number.
                    ColumnHeader pColumnHeader = lvBoreData.Columns.Add(Convert.ToInt32(pReader["BoreNum"]) + "号", 120);
                    pColumnHeader.Tag = Convert.ToInt32(pReader["BoreID"]);
                    // Each group's key is the BoreID as a string, and its Tag is the BoreID as an
                    // int. SaveDepthData and LoadBoreDepthGuisDataToLv read the Tag.
                    ListViewGroup pListViewGroup = lvDepthData.Groups.Add(pReader["BoreID"].ToString(), Convert.ToInt32(pReader["BoreNum"]) + "号钻孔");
                    pListViewGroup.Tag = Convert.ToInt32(pReader["BoreID"]);
                }
            }
        }

        /// <summary>
        /// Chooses the bore use type and group for the face's latest log. It counts bores per
        /// BoreUseType and reads the first row. An Advanced first row with count 0, or a second row
        /// with count 0, gives Advanced and group 1. A second row with bores gives Check and the
        /// highest check GroupNum, plus 1 when IsNewGroup is set. No second row gives group 1 with
        /// Check or Advanced by IsNewGroup. A non-Advanced first row gives Check and the highest
        /// GroupNum. No rows at all gives Advanced and 1.
        /// </summary>
        private int GetGroupID(out EnumBoreUseType BoreUseType, bool IsNewGroup)
        {
            string strsql1 = "";
            string strsql2 = "";

            // Only CoalFace reads the CoalLog layer here. Dug, Cutter and any other type read
            // DugLog, which differs from the split used in GetLatestOperationLogID.
            if (m_pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.CoalFace)
            {
                strsql1 = "Select BoreUseType, count(BoreID) as Count From " + ZipClassName.GetLayerFullName(EnumLayerName.BoreHoles) + " Where OperationLogID=(Select Max(CoalLogID) From "
                              + ZipClassName.GetLayerFullName(EnumLayerName.CoalLog) + " Where CoalFaceID=@FaceID) Group By BoreUseType"; 

                strsql2 = "Select Max(GroupNum) as GroupNum From " + ZipClassName.GetLayerFullName(EnumLayerName.BoreHoles) + " Where OperationLogID=(Select Max(CoalLogID) From "
                                  + ZipClassName.GetLayerFullName(EnumLayerName.CoalLog) + " Where CoalFaceID=@FaceID) and BoreUseType=1";
            }
            else
            {
                strsql1 = "Select BoreUseType, count(BoreID) as Count From " + ZipClassName.GetLayerFullName(EnumLayerName.BoreHoles) + " Where OperationLogID=(Select Max(DugLogID) From "
                             + ZipClassName.GetLayerFullName(EnumLayerName.DugLog) + " Where DugFaceID=@FaceID) Group By BoreUseType";

                strsql2 = "Select Max(GroupNum) From " + ZipClassName.GetLayerFullName(EnumLayerName.BoreHoles) + " Where OperationLogID=(Select Max(DugLogID) From "
                                 + ZipClassName.GetLayerFullName(EnumLayerName.DugLog) + " Where DugFaceID=@FaceID) and BoreUseType=1";
            }

            SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            using (pConn)
            {
                pConn.Open();
                SqlCommand pCommand = new SqlCommand(strsql1, pConn);
                pCommand.Parameters.AddWithValue("@FaceID", m_pWorkFaceBaseInfo.WorkFaceCode ?? "");
                SqlDataReader pReader = pCommand.ExecuteReader();
                if (pReader.Read())
                {
                    if ((EnumBoreUseType)pReader["BoreUseType"] == EnumBoreUseType.Advanced)
                    {
                        if (Convert.ToInt32(pReader["Count"]) == 0)
                        {
                            BoreUseType = EnumBoreUseType.Advanced;
                            return 1;
                        }
                        else
                        {
                            if (pReader.Read())
                            {
                                if (Convert.ToInt32(pReader["Count"]) == 0)
                                {
                                    BoreUseType = EnumBoreUseType.Advanced;
                                    return 1;
                                }
                                else
                                {
                                    // For example, 3 Advanced bores plus check bores in groups 1
                                    // and 2 give Check with group 2, or group 3 when IsNewGroup is
                                    // true. If this query returns no row, control falls through to
                                    // the Advanced, 1 default at the end.
                                    using(SqlConnection cConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                                    {
                                        cConn.Open();

                                        SqlCommand cCommand = new SqlCommand(strsql2, cConn);
                                        cCommand.Parameters.AddWithValue("@FaceID", m_pWorkFaceBaseInfo.WorkFaceCode ?? "");
                                        SqlDataReader cReader = cCommand.ExecuteReader();
                                        if (cReader.Read())
                                        {
                                            if (IsNewGroup)
                                            {
                                                BoreUseType = EnumBoreUseType.Check;
                                                return Convert.ToInt32(cReader[0]) + 1;
                                            }
                                            else
                                            {
                                                BoreUseType = EnumBoreUseType.Check;
                                                return Convert.ToInt32(cReader[0]);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (IsNewGroup)
                                {
                                    BoreUseType = EnumBoreUseType.Check;
                                    return 1;
                                }
                                else
                                {
                                    BoreUseType = EnumBoreUseType.Advanced;
                                    return 1;
                                }
                            }
                        }
                    }
                    else
                    {
                        int Number;
                        using (SqlConnection cConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                        {
                            cConn.Open();
                            SqlCommand cCommand = new SqlCommand(strsql2, cConn);
                            cCommand.Parameters.AddWithValue("@FaceID", m_pWorkFaceBaseInfo.WorkFaceCode ?? "");
                            // ExecuteScalar returns the single Max value. The check-bore group
                            // number is taken from it directly.
                            Number = Convert.ToInt32(cCommand.ExecuteScalar());
                        }
                        if (IsNewGroup)
                        {
                            BoreUseType = EnumBoreUseType.Check;
                            return Number + 1;
                        }
                        else
                        {
                            BoreUseType = EnumBoreUseType.Check;
                            return Number;
                        }
                    }
                }
                pConn.Close();
                BoreUseType = EnumBoreUseType.Advanced;
                return 1;
            }
        }

        /// <summary>
        /// 加载各个指标
        /// </summary>
        private void LoadGuisInfoToLv()
        {
            // Clears all three lists and adds one entry per indicator defined for the face, either
            // directly or through the template table; UNION removes indicators found in both. Only
            // indicators visible for input and with a purpose type from a set chosen per face type
            // are taken. Each row's Tag holds a BaseGuiInfoForDateInput used later for editing,
            // saving and loading.
            lvCurLocationData.Items.Clear();
            lvBoreData.Items.Clear();
            lvDepthData.Items.Clear();
            string strsql;
            if (m_pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.DugFace)
            {
                strsql = "Select Distinct(A.GuiID) As GuiID ,B.ChName as ChName,B.GuiUnit As GuiUnit,B.PropertyType As PropertyType,B.InputType As InputType,B.DimensionType as DimensionType From "
                            + ZipClassName.GetLayerFullName(EnumLayerName.DugFaceGuiDefine) + " As A,"
                            + ZipClassName.GetLayerFullName(EnumLayerName.GuiDefineInfo) 
                            + " As B  Where A.GuiID=B.GuiID And B.IsInputVisible=1 And (B.PurposeType=" + Convert.ToInt32(EnumGuiPurposeType.Warning)
                            + " Or B.PurposeType=" + Convert.ToInt32(EnumGuiPurposeType.Both) + " Or B.PurposeType="+ Convert.ToInt32(EnumGuiPurposeType.Monitor)
                            + " Or B.PurposeType="+Convert.ToInt32(EnumGuiPurposeType.NoMonitor) + ") And A.FaceID=@FaceID" +
                            " UNION Select Distinct(A.GuiID) As GuiID ,B.ChName as ChName,B.GuiUnit As GuiUnit,B.PropertyType As PropertyType,B.InputType As InputType,B.DimensionType as DimensionType From "
                            + ZipClassName.GetLayerFullName(EnumLayerName.DugFaceGuiDefineTemplate) + " As A,"
                            + ZipClassName.GetLayerFullName(EnumLayerName.GuiDefineInfo)
                            + " As B  Where A.GuiID=B.GuiID And B.IsInputVisible=1 And (B.PurposeType=" + Convert.ToInt32(EnumGuiPurposeType.Warning)
                            + " Or B.PurposeType=" + Convert.ToInt32(EnumGuiPurposeType.Both) + " Or B.PurposeType=" + Convert.ToInt32(EnumGuiPurposeType.Monitor)
                            + " Or B.PurposeType=" + Convert.ToInt32(EnumGuiPurposeType.NoMonitor) + ") And A.FaceID=@FaceID";
            }
            else if (m_pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.Cutter)
            {
                strsql = "Select Distinct(A.GuiID) As GuiID ,B.ChName as ChName,B.GuiUnit As GuiUnit,B.PropertyType As PropertyType,B.InputType As InputType,B.DimensionType as DimensionType From "
                            + ZipClassName.GetLayerFullName(EnumLayerName.DugFaceGuiDefine) + " As A,"
                            + ZipClassName.GetLayerFullName(EnumLayerName.GuiDefineInfo) + " As B  Where A.GuiID=B.GuiID And B.IsInputVisible=1 And (B.PurposeType="
                            + Convert.ToInt32(EnumGuiPurposeType.Warning) + " Or B.PurposeType=" + Convert.ToInt32(EnumGuiPurposeType.Both) +" Or B.PurposeType="
                            + Convert.ToInt32(EnumGuiPurposeType.Cutter) + " Or B.PurposeType=" + Convert.ToInt32(EnumGuiPurposeType.Digging) + ") And A.FaceID=@FaceID"
                            + " UNION Select Distinct(A.GuiID) As GuiID ,B.ChName as ChName,B.GuiUnit As GuiUnit,B.PropertyType As PropertyType,B.InputType As InputType,B.DimensionType as DimensionType From "
                            + ZipClassName.GetLayerFullName(EnumLayerName.DugFaceGuiDefineTemplate) + " As A,"
                            + ZipClassName.GetLayerFullName(EnumLayerName.GuiDefineInfo) +" As B  Where A.GuiID=B.GuiID And B.IsInputVisible=1 And (B.PurposeType="
                            + Convert.ToInt32(EnumGuiPurposeType.Warning) + " Or B.PurposeType=" + Convert.ToInt32(EnumGuiPurposeType.Both) +" Or B.PurposeType="
                            + Convert.ToInt32(EnumGuiPurposeType.Cutter) + " Or B.PurposeType=" + Convert.ToInt32(EnumGuiPurposeType.Digging) + ") And A.FaceID=@FaceID";
            }
            else if (m_pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.CoalFace)
            {
                strsql = "Select Distinct(A.GuiID) As GuiID ,B.ChName as ChName,B.GuiUnit As GuiUnit,B.PropertyType As PropertyType,B.InputType As InputType,B.DimensionType as DimensionType From "
                           + ZipClassName.GetLayerFullName(EnumLayerName.DugFaceGuiDefine) + " As A,"
                           + ZipClassName.GetLayerFullName(EnumLayerName.GuiDefineInfo) + " As B  Where A.GuiID=B.GuiID And B.IsInputVisible=1 And (B.PurposeType="
                           + Convert.ToInt32(EnumGuiPurposeType.Warning) + " Or B.PurposeType=" + Convert.ToInt32(EnumGuiPurposeType.Monitor) +" Or B.PurposeType="
                           + Convert.ToInt32(EnumGuiPurposeType.Digging) +" Or B.PurposeType="+ Convert.ToInt32(EnumGuiPurposeType.Extract) + ") And A.FaceID=@FaceID" 
                           + " UNION Select Distinct(A.GuiID) As GuiID ,B.ChName as ChName,B.GuiUnit As GuiUnit,B.PropertyType As PropertyType,B.InputType As InputType,B.DimensionType as DimensionType From "
                           + ZipClassName.GetLayerFullName(EnumLayerName.DugFaceGuiDefineTemplate) + " As A,"
                           + ZipClassName.GetLayerFullName(EnumLayerName.GuiDefineInfo) + " As B  Where A.GuiID=B.GuiID And B.IsInputVisible=1 And (B.PurposeType="
                           + Convert.ToInt32(EnumGuiPurposeType.Warning) + " Or B.PurposeType=" + Convert.ToInt32(EnumGuiPurposeType.Monitor) + " Or B.PurposeType="
                           + Convert.ToInt32(EnumGuiPurposeType.Digging) + " Or B.PurposeType=" + Convert.ToInt32(EnumGuiPurposeType.Extract) + ") And A.FaceID=@FaceID";
            }
            else
            {
                // Any face type other than the three above leaves the command text empty, so this
                // method expects one of those three types.
                strsql = "";
            }
            SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            using (pConn)
            {
                pConn.Open();
                SqlCommand pCommand = new SqlCommand(strsql, pConn);
                pCommand.Parameters.AddWithValue("@FaceID", m_pWorkFaceBaseInfo.WorkFaceCode ?? "");
                SqlDataReader pReader = pCommand.ExecuteReader();
                while (pReader.Read())
                {
                    EnumGuiInputType inputType;
                    // A NULL input type falls back to TextBox.
                    if (pReader.IsDBNull(pReader.GetOrdinal("InputType")))
                    {
                        inputType = EnumGuiInputType.TextBox;
                    }
                    else
                    {
                        inputType = (EnumGuiInputType)Convert.ToInt32(pReader["InputType"]);
                    }
                    string GuiName = "";
                    // The unit, when present and non-empty, is appended in parentheses. A name "X"
                    // with unit "m" shows as "X(m)", and without a unit it shows as "X".
                    if (!pReader.IsDBNull(pReader.GetOrdinal("GuiUnit")) && pReader["GuiUnit"].ToString() != "")
                    {
                        GuiName = pReader["ChName"].ToString() + "(" + pReader["GuiUnit"].ToString() + ")";
                    }
                    else
                    {
                        GuiName = pReader["ChName"].ToString();
                    }
                    BaseGuiInfoForDateInput pBaseGuiInfo = new BaseGuiInfoForDateInput(Convert.ToInt32(pReader["GuiID"]),
                        GuiName, (EnumGuiPropertyType)Convert.ToInt32(pReader["PropertyType"]), inputType);
                    // The dimension type decides the tab. WorkFace adds one row with one empty
                    // value cell. Bore adds one row with one cell per bore column. BoreDepth adds
                    // one row per bore, each placed in that bore's group with 15 depth cells. All
                    // rows from one indicator share one BaseGuiInfoForDateInput. Other dimension
                    // values add nothing.
                    switch ((EnumGuiDimensionType)Convert.ToInt32(pReader["DimensionType"]))
                    {
                        case EnumGuiDimensionType.WorkFace:
                            ListViewItem pListViewItem = lvCurLocationData.Items.Add(pReader["GuiID"].ToString(), GuiName, 0);
                            pListViewItem.Tag = pBaseGuiInfo;
                            pListViewItem.SubItems.Add("");
                            break;
                        case EnumGuiDimensionType.Bore:
                            pListViewItem = lvBoreData.Items.Add(GuiName);
                            pListViewItem.Tag = pBaseGuiInfo;
                            for (int Index = 0; Index < m_IntBoreNum; Index++)
                            {
                                pListViewItem.SubItems.Add("");
                            }
                            break;
                        case EnumGuiDimensionType.BoreDepth:
                            // Groups[Index] relies on LoadBoreNumToLvBoreAndLvBoreDepth having
                            // made exactly m_IntBoreNum groups. For example, 3 bores and 2
                            // BoreDepth indicators give 6 rows, 2 in each group.
                            for (int Index = 0; Index < m_IntBoreNum; Index++)
                            {
                                pListViewItem = lvDepthData.Items.Add(GuiName);
                                pListViewItem.Tag = pBaseGuiInfo;
                                pListViewItem.Group = lvDepthData.Groups[Index];
                                for (int i = 0; i < 15; i++)
                                {
                                    pListViewItem.SubItems.Add("");
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the general survey fields for the current log ID, face, use type and group, the
        /// same key LoadWFPGeneralInfo reads. It first selects the row and then builds either an
        /// Update or an Insert on the same open connection.
        /// </summary>
        private void SaveWFPGeneralInfo()
        {
            string strsql = "Select * From " + ZipClassName.GetLayerFullName(EnumLayerName.WFPGeneralData) + " Where OperationLogID="+ m_LatestOperationLogID +" And FaceID=@FaceID And BoreUseType=" + Convert.ToInt32(m_BoreUseType) + " And GroupID="+ m_GroupID;
            SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            using (pConn)
            {
                pConn.Open();
                SqlCommand pCommand = new SqlCommand(strsql, pConn);
                pCommand.Parameters.AddWithValue("@FaceID", m_pWorkFaceBaseInfo.WorkFaceCode ?? "");
                object obj = pCommand.ExecuteScalar();
                // ExecuteScalar returns null when no row matches. A NULL first column also turns
                // into an empty string, and both cases lead to an Insert.
                if (obj != null && obj.ToString() != string.Empty && obj.ToString() != "")
                {
                    strsql = "UpDate " + ZipClassName.GetLayerFullName(EnumLayerName.WFPGeneralData) + " Set GaugerName=@GaugerName"
                        + ",GaugerDate=@GuiDate,DistanceToRefPoint=" + m_DistanceToRefPoint + ",WFMeasures=@WFMeasures,WorkFaceCoalThickness=" + m_CoalThickness
                        + ",Ch4Instance=@Ch4,Geography=@Geography,OperatorID=@UserID,RcdTime=@GuiDate Where FaceID=@FaceID"
                        + " And OperationLogID="+ m_LatestOperationLogID + " And BoreUseType=" + Convert.ToInt32(m_BoreUseType) + " And GroupID="+ m_GroupID;
                }
                else
                {
                    strsql = "Insert Into " + ZipClassName.GetLayerFullName(EnumLayerName.WFPGeneralData)
                        + "(OperationLogID,FaceID,GaugerName,GaugerDate,WFMeasures,WorkFaceCoalThickness,Ch4Instance,Geography,DistanceToRefPoint,OperatorID,RcdTime,BoreUseType,GroupID) values("
                        + m_LatestOperationLogID + ",@FaceID,@GaugerName,@GuiDate,@WFMeasures," + m_CoalThickness + ",@Ch4,@Geography," + m_DistanceToRefPoint +","
                        + "@UserID,@GuiDate," + Convert.ToInt32(m_BoreUseType) + "," + m_GroupID + ")";
                }
                // A new command replaces the lookup command. Both statements share the same
                // parameter set, so all seven parameters are bound whichever statement was built.
                pCommand = new SqlCommand(strsql, pConn);
                pCommand.Parameters.AddWithValue("@FaceID", m_pWorkFaceBaseInfo.WorkFaceCode ?? "");
                pCommand.Parameters.AddWithValue("@GaugerName", m_GaugerName ?? "");
                pCommand.Parameters.AddWithValue("@GuiDate", m_GuiDate);
                pCommand.Parameters.AddWithValue("@WFMeasures", m_WFMessures ?? "");
                pCommand.Parameters.AddWithValue("@Ch4", m_Ch4 ?? "");
                pCommand.Parameters.AddWithValue("@Geography", m_Geography ?? "");
                pCommand.Parameters.AddWithValue("@UserID", m_UserID ?? "");
                pCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Saves each face-level indicator value in lvCurLocationData. Empty cells are skipped, so
        /// clearing a stored value issues no statement and the stored row stays. A cell whose Tag
        /// is null is inserted, and a cell marked by LoadWorkFaceGuisDataToLv is updated. Each
        /// saved cell opens its own connection.
        /// </summary>
        private void SaveWorkFaceData()
        {
            string strsql;
            for (int i = 0; i < lvCurLocationData.Items.Count; i++)
            {
                BaseGuiInfoForDateInput pBaseGuiInfoForDateInput = (BaseGuiInfoForDateInput)lvCurLocationData.Items[i].Tag;
                if (lvCurLocationData.Items[i].SubItems[1].Text != "")
                {
                    if (lvCurLocationData.Items[i].SubItems[1].Tag == null)
                    {
                        // Combo rows store the number that GetValueFromCboItem returns for the
                        // shown text, while text rows store the parsed double. A text cell that no
                        // longer parses is skipped by continue, with no message.
                        if (pBaseGuiInfoForDateInput.GuiDateInpuType == EnumGuiDateInpuType.ComboBox)
                        {
                        strsql = "Insert Into " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiData) + "(FaceId,GuiID,OperationLogID,GuiDate,GuiSrcValue,GaugerName,OperatorId,RcdTime) Values(@FaceID," + pBaseGuiInfoForDateInput.GuiID
                                     + "," + m_LatestOperationLogID + ",@GuiDate," + pBaseGuiInfoForDateInput.GetValueFromCboItem(lvCurLocationData.Items[i].SubItems[1].Text.Trim()) + ","
                                     + "@GaugerName,@UserID," + "getdate())";
                        }
                        else
                        {
                            double value;
                            if (double.TryParse(lvCurLocationData.Items[i].SubItems[1].Text.Trim(), out value))
                            {
                                strsql = "Insert Into " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiData) + "(FaceId,GuiID,OperationLogID,GuiDate,GuiSrcValue,GaugerName,OperatorId,RcdTime) Values(@FaceID," + pBaseGuiInfoForDateInput.GuiID
                                     + "," + m_LatestOperationLogID + ",@GuiDate," + value + ","
                                     + "@GaugerName,@UserID," + "getdate())";
                            }
                            else
                            {
                                strsql = "";
                                continue;
                            }
                        }
                    }
                    else
                    {
                        if (pBaseGuiInfoForDateInput.GuiDateInpuType == EnumGuiDateInpuType.ComboBox)
                        {
                        strsql = "Update " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiData) + " set GuiDate=@GuiDate,GuiSrcValue=" + pBaseGuiInfoForDateInput.GetValueFromCboItem(lvCurLocationData.Items[i].SubItems[1].Text.Trim())
                                     + ",GaugerName=@GaugerName,OperatorId=@UserID,RcdTime=GetDate() Where GuiID=" + pBaseGuiInfoForDateInput.GuiID + " And OperationLogID=" + m_LatestOperationLogID + " And FaceID=@FaceID";
                        }
                        else
                        {
                            double value;
                            if (double.TryParse(lvCurLocationData.Items[i].SubItems[1].Text.Trim(), out value))
                            {
                                strsql = "Update " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiData) + " set GuiDate=@GuiDate,GuiSrcValue=" + value
                                     + ",GaugerName=@GaugerName,OperatorId=@UserID,RcdTime=GetDate() Where GuiID=" + pBaseGuiInfoForDateInput.GuiID + " And OperationLogID=" + m_LatestOperationLogID + " And FaceID=@FaceID";
                            }
                            else
                            {
                                strsql = "";
                                continue;
                            }
                        }
                    }
                    // RcdTime here is the server's getdate(), unlike the general-data row, which
                    // stores the measure date in RcdTime.
                    SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                    using (pConn)
                    {
                        pConn.Open();
                        SqlCommand pCommand = new SqlCommand(strsql, pConn);
                        pCommand.Parameters.AddWithValue("@FaceID", m_pWorkFaceBaseInfo.WorkFaceCode ?? "");
                        pCommand.Parameters.AddWithValue("@GuiDate", m_GuiDate);
                        pCommand.Parameters.AddWithValue("@GaugerName", m_GaugerName ?? "");
                        pCommand.Parameters.AddWithValue("@UserID", m_UserID ?? "");
                        pCommand.ExecuteNonQuery();
                        pConn.Close();
                    }

                }
            }
        }

        private void SaveBoreData()
        {
            string strsql;
            for (int i = 0; i < lvBoreData.Items.Count; i++)
            {
                BaseGuiInfoForDateInput pBaseGuiInfoForDateInput = (BaseGuiInfoForDateInput)lvBoreData.Items[i].Tag;
                // Column 0 is the indicator name, so bore cells start at 1. This bound matches the
                // count of bore columns that LoadBoreNumToLvBoreAndLvBoreDepth added.
                for (int j = 1; j <= m_IntBoreNum; j++)
                {
                    if (lvBoreData.Items[i].SubItems[j].Text != "")
                    {
                        if (lvBoreData.Items[i].SubItems[j].Tag == null)
                        {
                            if (pBaseGuiInfoForDateInput.GuiDateInpuType == EnumGuiDateInpuType.ComboBox)
                            {
                                strsql = "Insert Into " + ZipClassName.GetLayerFullName(EnumLayerName.BoreGuiData) + "(BoreID,GuiID,OperationLogID,GuiDate,GuiSrcValue,GaugerName,OperatorId,RcdTime) Values('" + Convert.ToInt32(lvBoreData.Columns[j].Tag) + "'," + pBaseGuiInfoForDateInput.GuiID
                                               + "," + m_LatestOperationLogID + ",@GuiDate," + pBaseGuiInfoForDateInput.GetValueFromCboItem(lvBoreData.Items[i].SubItems[j].Text.Trim()) + ","
                                               + "@GaugerName,@UserID," + "getdate())";
                            }
                            else
                            {
                                double value;

                                if (double.TryParse(lvBoreData.Items[i].SubItems[j].Text.Trim(), out value))
                                {
                                    strsql = "Insert Into " + ZipClassName.GetLayerFullName(EnumLayerName.BoreGuiData) + "(BoreID,GuiID,OperationLogID,GuiDate,GuiSrcValue,GaugerName,OperatorId,RcdTime) Values('" + Convert.ToInt32(lvBoreData.Columns[j].Tag) + "'," + pBaseGuiInfoForDateInput.GuiID
                                               + "," + m_LatestOperationLogID + ",@GuiDate," + value + ","
                                               + "@GaugerName,@UserID," + "getdate())";
                                }
                                else
                                {
                                    strsql = "";
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            if (pBaseGuiInfoForDateInput.GuiDateInpuType == EnumGuiDateInpuType.ComboBox)
                            {
                                strsql = "Update " + ZipClassName.GetLayerFullName(EnumLayerName.BoreGuiData) + " set GuiDate=@GuiDate,GuiSrcValue=" + pBaseGuiInfoForDateInput.GetValueFromCboItem(lvBoreData.Items[i].SubItems[j].Text.Trim())
                                         + ",GaugerName=@GaugerName,OperatorId=@UserID,RcdTime=GetDate() Where GuiID=" + pBaseGuiInfoForDateInput.GuiID + " And OperationLogID=" + m_LatestOperationLogID + " And BoreID="
                                         + Convert.ToInt32(lvBoreData.Columns[j].Tag);
                            }
                            else
                            {
                                double value;
                                if (double.TryParse(lvBoreData.Items[i].SubItems[j].Text.Trim(), out value))
                                {
                                    strsql = "Update " + ZipClassName.GetLayerFullName(EnumLayerName.BoreGuiData) + " set GuiDate=@GuiDate,GuiSrcValue=" + value
                                         + ",GaugerName=@GaugerName,OperatorId=@UserID,RcdTime=GetDate() Where GuiID=" + pBaseGuiInfoForDateInput.GuiID + " And OperationLogID=" + m_LatestOperationLogID + " And BoreID="
                                         + Convert.ToInt32(lvBoreData.Columns[j].Tag);
                                }
                                else
                                {
                                    strsql = "";
                                    continue;
                                }
                            }
                        }
                        SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                        using (pConn)
                        {
                            pConn.Open();
                            SqlCommand pCommand = new SqlCommand(strsql, pConn);
                            pCommand.Parameters.AddWithValue("@GuiDate", m_GuiDate);
                            pCommand.Parameters.AddWithValue("@GaugerName", m_GaugerName ?? "");
                            pCommand.Parameters.AddWithValue("@UserID", m_UserID ?? "");
                            pCommand.ExecuteNonQuery();
                            pConn.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves depth values by walking each bore's group and its indicator rows. The subitem
        /// index k, from 1 to 15, is both the column and the Depth value written, so a value in
        /// column "3米孔深" is stored with Depth 3. BoreID comes from the group Tag.
        /// </summary>
        private void SaveDepthData()
        {
            string strsql;
            for (int i = 0; i < lvDepthData.Groups.Count; i++)
            {
                for (int j = 0; j < lvDepthData.Groups[i].Items.Count; j++)
                {
                    BaseGuiInfoForDateInput pBaseGuiInfoForDateInput = (BaseGuiInfoForDateInput)lvDepthData.Groups[i].Items[j].Tag;
                    for (int k = 1; k <= 15; k++)
                    {
                        if (lvDepthData.Groups[i].Items[j].SubItems[k].Text != "")
                        {
                            if (lvDepthData.Groups[i].Items[j].SubItems[k].Tag == null)
                            {
                                if (pBaseGuiInfoForDateInput.GuiDateInpuType == EnumGuiDateInpuType.ComboBox)
                                {
                                    strsql = "Insert Into " + ZipClassName.GetLayerFullName(EnumLayerName.BoreGuiDepthData) + "(BoreID,Depth,GuiID,OperationLogID,GuiDate,GuiSrcValue,GaugerName,OperatorId,RcdTime) Values('" + Convert.ToInt32(lvDepthData.Groups[i].Tag) + "'," + k
                                                   + "," + pBaseGuiInfoForDateInput.GuiID + "," + m_LatestOperationLogID + ",@GuiDate," + pBaseGuiInfoForDateInput.GetValueFromCboItem(lvDepthData.Groups[i].Items[j].SubItems[k].Text.Trim())
                                                   + ",@GaugerName,@UserID," + "getdate())";
                                }
                                else
                                {
                                    double value;
                                    if (double.TryParse(lvDepthData.Groups[i].Items[j].SubItems[k].Text.Trim(), out value))
                                    {
                                        strsql = "Insert Into " + ZipClassName.GetLayerFullName(EnumLayerName.BoreGuiDepthData) + "(BoreID,Depth,GuiID,OperationLogID,GuiDate,GuiSrcValue,GaugerName,OperatorId,RcdTime) Values('" + Convert.ToInt32(lvDepthData.Groups[i].Tag) + "'," + k
                                                       + "," + pBaseGuiInfoForDateInput.GuiID + "," + m_LatestOperationLogID + ",@GuiDate," + value
                                                       + ",@GaugerName,@UserID," + "getdate())";
                                    }
                                    else
                                    {
                                        strsql = "";
                                        continue;
                                    }
                                }
                            }
                            else
                            {
                                if (pBaseGuiInfoForDateInput.GuiDateInpuType == EnumGuiDateInpuType.ComboBox)
                                {
                                    strsql = "Update " + ZipClassName.GetLayerFullName(EnumLayerName.BoreGuiDepthData) + " set GuiDate=@GuiDate,GuiSrcValue=" + pBaseGuiInfoForDateInput.GetValueFromCboItem(lvDepthData.Groups[i].Items[j].SubItems[k].Text.Trim()) + ",GaugerName="
                                             + "@GaugerName,OperatorId=@UserID,RcdTime=GetDate() Where BoreID=" + Convert.ToInt32(lvDepthData.Groups[i].Tag) + " And GuiID="
                                             + pBaseGuiInfoForDateInput.GuiID + " And OperationLogID=" + m_LatestOperationLogID + " And Depth=" + k;
                                }
                                else
                                {
                                    double value;

                                    if (double.TryParse(lvDepthData.Groups[i].Items[j].SubItems[k].Text.Trim(), out value))
                                    {
                                        strsql = "Update " + ZipClassName.GetLayerFullName(EnumLayerName.BoreGuiDepthData) + " set GuiDate=@GuiDate,GuiSrcValue=" + value + ",GaugerName="
                                             + "@GaugerName,OperatorId=@UserID,RcdTime=GetDate() Where BoreID=" + Convert.ToInt32(Convert.ToInt32(lvDepthData.Groups[i].Tag)) + " And GuiID="
                                             + pBaseGuiInfoForDateInput.GuiID + " And OperationLogID=" + m_LatestOperationLogID + " And Depth=" + k;
                                    }
                                    else
                                    {
                                        strsql = "";
                                        continue;
                                    }
                                }
                            }
                            SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                            using (pConn)
                            {
                                pConn.Open();
                                SqlCommand pCommand = new SqlCommand(strsql, pConn);
                                pCommand.Parameters.AddWithValue("@GuiDate", m_GuiDate);
                                pCommand.Parameters.AddWithValue("@GaugerName", m_GaugerName ?? "");
                                pCommand.Parameters.AddWithValue("@UserID", m_UserID ?? "");
                                pCommand.ExecuteNonQuery();
                                pConn.Close();
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Fills the general survey controls from the row saved under the current log ID, face, use
        /// type and group. With no matching row, the controls keep whatever they held before.
        /// </summary>
        public void LoadWFPGeneralInfo()
        {
            string strsql = "Select GaugerName,GaugerDate,DistanceToRefPoint,WFMeasures,WorkFaceCoalThickness,Ch4Instance,Geography From " + ZipClassName.GetLayerFullName(EnumLayerName.WFPGeneralData) + " Where FaceID=@FaceID And OperationLogID=" + m_LatestOperationLogID + " And BoreUseType=" + Convert.ToInt32(m_BoreUseType) + " And GroupID=" + m_GroupID;
            using (SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                pConn.Open();
                SqlCommand pCommand = new SqlCommand(strsql, pConn);
                pCommand.Parameters.AddWithValue("@FaceID", m_pWorkFaceBaseInfo.WorkFaceCode ?? "");
                SqlDataReader pReader = pCommand.ExecuteReader();
                if (pReader.Read())
                {
                    // The reads use ordinals, so the column order in the SELECT above must stay: 0
                    // name, 1 date, 2 distance, 3 measures, 4 coal thickness, 5 Ch4, 6 geography.
                    // GetDouble expects float columns for 2 and 4.
                    txtMessurePerson.Text = pReader.IsDBNull(0) ? "" : pReader.GetString(0);
                    txtDistanceToRefPoint.Text = pReader.IsDBNull(2) ? "" : pReader.GetDouble(2).ToString();
                    // A NULL date shows today. A stored future date is pulled back to today by
                    // dtpMessure_ValueChanged.
                    dtpMessure.Value = pReader.IsDBNull(1) ? System.DateTime.Today : pReader.GetDateTime(1);
                    txtCh4.Text = pReader.IsDBNull(5) ? "" : pReader.GetString(5);
                    txtCoal.Text = pReader.IsDBNull(4) ? "" : pReader.GetDouble(4).ToString();
                    txtMeasure.Text = pReader.IsDBNull(3) ? "" : pReader.GetString(3);
                    txtStruct.Text = pReader.IsDBNull(6) ? "" : pReader.GetString(6);
                }
                pConn.Close();
            }
        }

        /// <summary>
        /// Copies stored face-level values into lvCurLocationData for the current log. Each stored
        /// row is matched to the first list row with the same GuiID, which is marked with Tag true
        /// so later saves update it. Stored rows for indicators not in the list are ignored.
        /// </summary>
        public void LoadWorkFaceGuisDataToLv()
        {
            string strsql = "Select GuiID,GuiSrcValue From " + ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceGuiData) + " Where FaceID=@FaceID And OperationLogID=" + m_LatestOperationLogID;
            using (SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                pConn.Open();
                SqlCommand pCommand = new SqlCommand(strsql, pConn);
                pCommand.Parameters.AddWithValue("@FaceID", m_pWorkFaceBaseInfo.WorkFaceCode ?? "");
                SqlDataReader pReader = pCommand.ExecuteReader();
                while (pReader.Read())
                {
                    for (int i = 0; i < lvCurLocationData.Items.Count; i++)
                    {
                        BaseGuiInfoForDateInput pBaseGuiInfoForDateInput;
                        pBaseGuiInfoForDateInput = (BaseGuiInfoForDateInput)lvCurLocationData.Items[i].Tag;
                        if (Convert.ToInt32(pReader[0]) == pBaseGuiInfoForDateInput.GuiID)
                        {
                            lvCurLocationData.Items[i].SubItems[1].Tag = true;
                            if (pBaseGuiInfoForDateInput.GuiDateInpuType == EnumGuiDateInpuType.ComboBox)
                            {
                                // Combo indicators store a number, which is turned back into
                                // display text here. SaveWorkFaceData later reverses this through
                                // GetValueFromCboItem.
                                lvCurLocationData.Items[i].SubItems[1].Text = pBaseGuiInfoForDateInput.GetCboItemStringFromValue(Convert.ToInt32(pReader[1]));
                            }
                            else
                            {
                                lvCurLocationData.Items[i].SubItems[1].Text = pReader[1].ToString();
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies stored bore values for the current log into lvBoreData. The query has no face
        /// filter, so each row is placed only when both its GuiID matches a list row and its BoreID
        /// matches a column Tag. Rows for bores not shown are skipped.
        /// </summary>
        public void LoadBoreGuisDataToLv()
        {
            string strsql = "Select BoreID, GuiID,GuiSrcValue From " + 
                            ZipClassName.GetLayerFullName(EnumLayerName.BoreGuiData) + " Where  OperationLogID=" + m_LatestOperationLogID;
            using (SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                pConn.Open();
                SqlCommand pCommand = new SqlCommand(strsql, pConn);
                SqlDataReader pReader = pCommand.ExecuteReader();
                while (pReader.Read())
                {
                    for (int i = 0; i < lvBoreData.Items.Count; i++)
                    {
                        BaseGuiInfoForDateInput pBaseGuiInfoForDateInput;
                        pBaseGuiInfoForDateInput = (BaseGuiInfoForDateInput)lvBoreData.Items[i].Tag;
                        if (Convert.ToInt32(pReader["GuiID"]) == pBaseGuiInfoForDateInput.GuiID)
                        {
                            // The search starts at column 1 because column 0 holds the name and
                            // has no BoreID Tag.
                            for (int j = 1; j < lvBoreData.Columns.Count; j++)
                            {
                                if (Convert.ToInt32(pReader["BoreID"]) == Convert.ToInt32(lvBoreData.Columns[j].Tag))
                                {
                                    lvBoreData.Items[i].SubItems[j].Tag = true;
                                    if (pBaseGuiInfoForDateInput.GuiDateInpuType == EnumGuiDateInpuType.ComboBox)
                                    {
                                        lvBoreData.Items[i].SubItems[j].Text = pBaseGuiInfoForDateInput.GetCboItemStringFromValue(Convert.ToInt32(pReader["GuiSrcValue"]));
                                    }
                                    else
                                    {
                                        lvBoreData.Items[i].SubItems[j].Text = pReader["GuiSrcValue"].ToString();
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies stored depth values for the current log into lvDepthData. It finds the group
        /// whose Tag equals the BoreID, then the row with the same GuiID, then the column equal to
        /// Depth. A Depth outside 1 to 15 finds no column and is ignored.
        /// </summary>
        public void LoadBoreDepthGuisDataToLv()
        {
            string strsql = "Select BoreID,Depth,GuiID,GuiSrcValue From " + ZipClassName.GetLayerFullName(EnumLayerName.BoreGuiDepthData) + " Where OperationLogID=" + m_LatestOperationLogID;
            using (SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                pConn.Open();
                SqlCommand pCommand = new SqlCommand(strsql, pConn);
                SqlDataReader pReader = pCommand.ExecuteReader();
                while (pReader.Read())
                {
                    for (int i = 0; i < lvDepthData.Groups.Count; i++)
                    {
                        if ((Convert.ToInt32(lvDepthData.Groups[i].Tag)) == Convert.ToInt32(pReader["BoreID"]))
                        {
                            for (int l = 0; l < lvDepthData.Groups[i].Items.Count; l++)
                            {
                                BaseGuiInfoForDateInput pBaseGuiInfoForDateInput;
                                pBaseGuiInfoForDateInput = (BaseGuiInfoForDateInput)lvDepthData.Groups[i].Items[l].Tag;
                                if (pBaseGuiInfoForDateInput.GuiID == Convert.ToInt32(pReader["GuiID"]))
                                {
                                    for (int j = 1; j <= 15; j++)
                                    {
                                        if (j == (Convert.ToInt32(pReader["Depth"])))
                                        {
                                            lvDepthData.Groups[i].Items[l].SubItems[j].Tag = true;
                                            if (pBaseGuiInfoForDateInput.GuiDateInpuType == EnumGuiDateInpuType.ComboBox)
                                            {
                                                lvDepthData.Groups[i].Items[l].SubItems[j].Text = pBaseGuiInfoForDateInput.GetCboItemStringFromValue(Convert.ToInt32(pReader["GuiSrcValue"]));
                                            }
                                            else
                                            {
                                                lvDepthData.Groups[i].Items[l].SubItems[j].Text = pReader["GuiSrcValue"].ToString();
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 保存指标值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A face must be chosen, because every save is keyed by its code and by the log ID
            // found for it.
            if (m_pWorkFaceBaseInfo == null)
            {
                MessageBox.Show("请先选择工作面!", "系统提示");
                return;
            }
            // The fields are copied in before validation. A failed check returns before any save,
            // so the copied values only matter once every check passes.
            m_GuiDate = dtpMessure.Value;
            m_GaugerName = txtMessurePerson.Text.Trim();
            m_Ch4 = txtCh4.Text.Trim();
            m_Geography = txtStruct.Text.Trim();
            m_WFMessures  = txtMeasure.Text.Trim();
                          
            // Coal thickness and distance must both parse, so a blank box also stops the save. The
            // parsed values land directly in the fields that SaveWFPGeneralInfo writes.
            if (!double.TryParse(txtCoal.Text.Trim(), out m_CoalThickness))
            {
                MessageBox.Show("'工作面煤厚'项应该数值，请重新输入");
                return;
            }
            if (!double.TryParse(txtDistanceToRefPoint.Text.Trim(), out m_DistanceToRefPoint))
            {
                MessageBox.Show("'距离参考点距离'项应该数值，请重新输入");
                return;
            }
            if (m_GaugerName.Trim() == "")
            {
                MessageBox.Show("请输入测量人,再进行保存", "系统提示");
                return;
            }
           
            // The saves run in this order. Each opens its own connections with no shared
            // transaction, so statements that succeeded before a failure stay written. On an
            // exception the message is shown and the form stays open.
            try
            {
                SaveWFPGeneralInfo();
                SaveWorkFaceData();
                SaveBoreData();
                SaveDepthData();
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存数据错误！" + ex.Message);
                return;
            }




            // After a successful save the user may run a warning. The owner form is searched by
            // reflection for a public AdvanceWorkFace method.
            if (MessageBox.Show("是否立即执行工作面预警?","系统提示",MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Form form = this.Owner;
                try
                {
                    if (form != null)
                    {
                        Type formType = form.GetType();
                        System.Reflection.MethodInfo methodInfo = formType.GetMethod("AdvanceWorkFace");
                        if (methodInfo != null)
                        {
                            var parameterInfos = methodInfo.GetParameters();
                            var length = parameterInfos.Length;

                            // Arguments are chosen by the method's parameter count: 3 gets the
                            // face code, BackAnDigMine and false; 2 drops the false; 1 passes only
                            // the code. Any other count calls nothing. An overloaded
                            // AdvanceWorkFace would make GetMethod throw, and that is logged by
                            // the catch below.
                            if (length == 3)
                                methodInfo.Invoke(form, new object[] { m_pWorkFaceBaseInfo.WorkFaceCode, EnumWorkFaceAdvanceType.BackAnDigMine, false });
                            else if (length == 2)
                                methodInfo.Invoke(form, new object[] { m_pWorkFaceBaseInfo.WorkFaceCode, EnumWorkFaceAdvanceType.BackAnDigMine });
                            else if (length == 1)
                                methodInfo.Invoke(form, new object[] { m_pWorkFaceBaseInfo.WorkFaceCode });
                        }

                    }
                }
                catch (Exception ex)
                {
                    // A failure in the warning run is logged, not shown, and the form still
                    // closes.
                    EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                }
            }
            this.Close();
        }

        /// <summary>
        /// Writes the bore combo text, trimmed, into the remembered cell. Blank clears the cell,
        /// and there is no numeric check.
        /// </summary>
        private void cboBoreData_Leave(object sender, EventArgs e)
        {
            if (cboBoreData.Text.Trim() == "")
                m_ListViewSubItem.Text = "";
            else
            {
                m_ListViewSubItem.Text = cboBoreData.Text.Trim();
            }
            cboBoreData.Visible = false;
        }

        /// <summary>
        /// Same as cboBoreData_Leave, for the depth combo and the depth cell.
        /// </summary>
        private void cboDepthData_Leave(object sender, EventArgs e)
        {
            if (cboDepthData.Text.Trim() == "")
                m_ListViewSubItem.Text = "";
            else
            {
                m_ListViewSubItem.Text = cboDepthData.Text.Trim();
            }
            cboDepthData.Visible = false;
        }

        /// <summary>
        /// Closes without saving. Edits made in the lists are discarded.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clamps the measure date to today. Picking tomorrow resets the value to today, and that
        /// second change raises this event again but passes the test, so it stops there.
        /// </summary>
        private void dtpMessure_ValueChanged(object sender, EventArgs e)
        {
            if (dtpMessure.Value > System.DateTime.Today)
            {
                dtpMessure.Value = System.DateTime.Today;
            }
        }

        private void maskedTextBox1_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {

        }

    }
}

/*
 * Lets the user pick a work face, indicators from its tree and related tunnels, then sends the
 * choice to a message path that handles the calculation and map work. FunInitFormParameter stores
 * the message path and fills the face combo. Selecting the first face then fires
 * cboWorkFace_SelectedIndexChanged, which reloads the indicator tree and tunnel list for that
 * face. Only tunnels found in the tunnel list's related-tunnel collection are checked, sent or
 * selected on the map.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using IXVOTEC.MSRP.MetadataLib;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 指标查询的选择窗口：选择工作面、它的指标、指标值的来源和巷道，查询时把选择发给消息通道
    /// </summary>
    internal class FrmTunlAndGuiSelector : Form
    {
        /// <summary>
        /// Set by the constructor overload or by FunInitFormParameter; the tunnel list and the
        /// query handler call through it.
        /// </summary>
        private IGuiCaculateMessagePath m_MessagePath;
        /// <summary>
        /// 所有在用的工作面
        /// </summary>
        private ArrayList m_AllWorkFace = new ArrayList();

        private ComboBox cboWorkFace = new ComboBox();
        private ComboBox cboValueType = new ComboBox();
        private TreeViewGuiSelector tvwGuiSelector = new TreeViewGuiSelector();
        private ListViewWorkFaceRelationTunnlInfo lvwTunl = new ListViewWorkFaceRelationTunnlInfo();
        private Button btnQuery = new Button();
        private Button btnClose = new Button();

        public FrmTunlAndGuiSelector()
        {
            this.Text = "选择工作面、指标与巷道";
            this.Size = new System.Drawing.Size(560, 420);
            this.StartPosition = FormStartPosition.CenterScreen;

            FlowLayoutPanel pnlTop = new FlowLayoutPanel();
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Height = 30;
            pnlTop.Controls.Add(new Label() { Text = "工作面", AutoSize = true, Margin = new Padding(3, 7, 3, 3) });
            cboWorkFace.Name = "cboWorkFace";
            cboWorkFace.DropDownStyle = ComboBoxStyle.DropDownList;
            cboWorkFace.Width = 180;
            cboWorkFace.SelectedIndexChanged += new EventHandler(cboWorkFace_SelectedIndexChanged);
            pnlTop.Controls.Add(cboWorkFace);
            pnlTop.Controls.Add(new Label() { Text = "指标值", AutoSize = true, Margin = new Padding(10, 7, 3, 3) });
            cboValueType.Name = "cboValueType";
            cboValueType.DropDownStyle = ComboBoxStyle.DropDownList;
            //顺序与 EnumGuiValueType 相同
            cboValueType.Items.AddRange(new object[] { "预警结果", "钻孔数据" });
            cboValueType.SelectedIndex = 0;
            pnlTop.Controls.Add(cboValueType);

            FlowLayoutPanel pnlBottom = new FlowLayoutPanel();
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Height = 32;
            pnlBottom.FlowDirection = FlowDirection.RightToLeft;
            btnClose.Text = "关闭";
            btnClose.Click += delegate { this.Close(); };
            btnQuery.Name = "btnQuery";
            btnQuery.Text = "查询";
            btnQuery.Click += new EventHandler(btnQuery_Click);
            pnlBottom.Controls.Add(btnClose);
            pnlBottom.Controls.Add(btnQuery);

            SplitContainer spcMain = new SplitContainer();
            spcMain.Dock = DockStyle.Fill;
            tvwGuiSelector.Name = "tvwGuiSelector";
            tvwGuiSelector.Dock = DockStyle.Fill;
            lvwTunl.Name = "lvwTunl";
            lvwTunl.Dock = DockStyle.Fill;
            lvwTunl.CheckBoxes = true;
            // Selecting a tunnel row zooms to it on the map, while checking it chooses it for the
            // query.
            lvwTunl.SelectedIndexChanged += new EventHandler(lvwTunl_SelectedIndexChanged);
            spcMain.Panel1.Controls.Add(tvwGuiSelector);
            spcMain.Panel2.Controls.Add(lvwTunl);

            this.Controls.Add(spcMain);
            this.Controls.Add(pnlTop);
            this.Controls.Add(pnlBottom);
        }

        public FrmTunlAndGuiSelector(IGuiCaculateMessagePath pMessagePath)
            : this()
        {
            m_MessagePath = pMessagePath;
        }

        /// <summary>
        /// 设置消息通道，列出工作面并选中第一个
        /// </summary>
        public void FunInitFormParameter(IGuiCaculateMessagePath pMessagePath)
        {
            // Set before the combo is filled, because selecting the first face passes this path to
            // the tunnel list.
            m_MessagePath = pMessagePath;
            m_AllWorkFace = WorkFaceBaseInfo.GetAllWorkFaceBaseInfoOfArray(false);
            cboWorkFace.Items.Clear();
            foreach (WorkFaceBaseInfo pFace in m_AllWorkFace)
                cboWorkFace.Items.Add(pFace.WorkFaceName);
            if (cboWorkFace.Items.Count > 0)
                cboWorkFace.SelectedIndex = 0;
            // Query stays disabled when there are no faces, because its handler reads the selected
            // face.
            btnQuery.Enabled = cboWorkFace.Items.Count > 0;
        }

        private WorkFaceBaseInfo SelectedWorkFace
        {
            // Depends on the combo and m_AllWorkFace sharing one order; it is valid only while a
            // face is selected.
            get { return (WorkFaceBaseInfo)m_AllWorkFace[cboWorkFace.SelectedIndex]; }
        }

        /// <summary>
        /// 工作面改变：列出它的指标和巷道，已掘的巷道都选中
        /// </summary>
        private void cboWorkFace_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strCode = SelectedWorkFace.WorkFaceCode;
            tvwGuiSelector.FunInitControl(strCode);
            lvwTunl.FunInitControl(strCode, m_MessagePath);
            // A row is checked exactly when its Tag is a key of the related-tunnel collection, so
            // all related tunnels of the new face start checked.
            foreach (ListViewItem pItem in lvwTunl.Items)
                pItem.Checked = lvwTunl.ProRelationTunlCodeCol.ContainsKey(pItem.Tag);
        }

        /// <summary>
        /// 选中一条已掘巷道：在地图上选中并缩放到它
        /// </summary>
        private void lvwTunl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sends only a single selected row that is a related tunnel, converting its Tag to an
            // int ID.
            if (lvwTunl.SelectedItems.Count == 1 && lvwTunl.ProRelationTunlCodeCol.ContainsKey(lvwTunl.SelectedItems[0].Tag))
                m_MessagePath.FunSelectTunlFeature(Convert.ToInt32(lvwTunl.SelectedItems[0].Tag));
        }

        /// <summary>
        /// 查询：发出工作面、选中的指标和选中的已掘巷道
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            SortedList pGuiCol = tvwGuiSelector.FunGetSelectGuiCol();
            // At least one indicator is required; otherwise the user is told and nothing is sent.
            if (pGuiCol.Count == 0)
            {
                MessageBox.Show("请选择要查询的指标", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SortedList pWKFaceCol = new SortedList();
            // Key and value are both the face code, and only the one selected face is sent.
            pWKFaceCol.Add(SelectedWorkFace.WorkFaceCode, SelectedWorkFace.WorkFaceCode);
            SortedList pTunlCol = new SortedList();
            foreach (ListViewItem pItem in lvwTunl.Items)
            {
                // A checked row outside the related-tunnel collection is left out.
                if (pItem.Checked && lvwTunl.ProRelationTunlCodeCol.ContainsKey(pItem.Tag))
                    pTunlCol.Add(pItem.Tag, pItem.Tag);
            }
            // The value-type combo index is cast straight to EnumGuiValueType.
            m_MessagePath.FunSendGuiAndTunlCode(pWKFaceCol, pGuiCol, pTunlCol, (EnumGuiValueType)cboValueType.SelectedIndex);
        }
    }
}

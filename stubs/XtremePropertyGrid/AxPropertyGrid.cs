// Stand-in for the interop wrapper of the Codejock Xtreme PropertyGrid ActiveX control (not available here): only the members the WFP client calls.
// A Windows Forms control: a two-column list of captions and values, with an editor line below it
// (text box, drop-down list of the constraints, date picker, and a "..." button for expand-button items).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XtremePropertyGrid;

namespace AxXtremePropertyGrid
{
    public delegate void _DPropertyGridEvents_ValueChangedEventHandler(object sender, _DPropertyGridEvents_ValueChangedEvent e);
    public delegate void _DPropertyGridEvents_InplaceButtonDownEventHandler(object sender, _DPropertyGridEvents_InplaceButtonDownEvent e);

    public class _DPropertyGridEvents_ValueChangedEvent
    {
        public PropertyGridItem item;

        public _DPropertyGridEvents_ValueChangedEvent(PropertyGridItem item)
        {
            this.item = item;
        }
    }

    public class _DPropertyGridEvents_InplaceButtonDownEvent
    {
        public PropertyGridItem item;

        public _DPropertyGridEvents_InplaceButtonDownEvent(PropertyGridItem item)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// 属性表控件
    /// </summary>
    public class AxPropertyGrid : Control, ISupportInitialize
    {
        /// <summary>
        /// Unlike a wrapper generated for an ActiveX control, which derives from AxHost and hosts
        /// the real control, this stub is a plain Windows Forms control built from a ListView,
        /// editor controls and a "..." button.
        /// </summary>
        PropertyGridItems m_Categories;
        ListView m_List = new ListView();
        TextBox m_Text = new TextBox();
        ComboBox m_Combo = new ComboBox();
        DateTimePicker m_Date = new DateTimePicker();
        Button m_Button = new Button();
        Control m_Editor;
        Font m_BoldFont;
        PropertyGridItem m_EditItem;
        bool m_Loading, m_Dirty, m_Pending;

        /// <summary>
        /// 用户修改了项目的值
        /// </summary>
        public event _DPropertyGridEvents_ValueChangedEventHandler ValueChanged;
        /// <summary>
        /// 用户按下了项目的"..."按钮
        /// </summary>
        public event _DPropertyGridEvents_InplaceButtonDownEventHandler InplaceButtonDown;

        public AxPropertyGrid()
        {
            m_Categories = new PropertyGridItems(this);
            m_List.View = View.Details;
            m_List.HeaderStyle = ColumnHeaderStyle.None;
            m_List.FullRowSelect = true;
            m_List.GridLines = true;
            m_List.MultiSelect = false;
            m_List.HideSelection = false;
            m_List.ShowItemToolTips = true;
            m_List.Columns.Add("", 100);
            m_List.Columns.Add("", 100);
            m_List.Dock = DockStyle.Fill;
            m_List.SelectedIndexChanged += new EventHandler(List_SelectedIndexChanged);
            m_List.DoubleClick += new EventHandler(List_DoubleClick);
            m_List.Resize += new EventHandler(List_Resize);

            m_Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            m_Date.Format = DateTimePickerFormat.Short;
            m_Button.Text = "...";
            m_Button.Width = 26;
            m_Button.Dock = DockStyle.Right;
            m_Button.Click += new EventHandler(Button_Click);
            Panel pEditPanel = new Panel();
            pEditPanel.Dock = DockStyle.Bottom;
            pEditPanel.Height = m_Text.PreferredHeight + 2;
            foreach (Control pEditor in new Control[] { m_Text, m_Combo, m_Date })
            {
                pEditor.Dock = DockStyle.Fill;
                pEditor.Visible = false;
                pEditor.Leave += new EventHandler(Editor_Commit);
                pEditor.KeyDown += new KeyEventHandler(Editor_KeyDown);
                pEditPanel.Controls.Add(pEditor);
            }
            pEditPanel.Controls.Add(m_Button);
            m_Text.TextChanged += new EventHandler(Editor_Changed);
            m_Date.ValueChanged += new EventHandler(Editor_Changed);
            m_Date.CloseUp += new EventHandler(Editor_Commit);
            m_Combo.SelectionChangeCommitted += new EventHandler(Combo_SelectionChangeCommitted);

            Controls.Add(m_List);
            Controls.Add(pEditPanel);
            LoadEditor();
        }

        /// <summary>
        /// ActiveX 保存的状态：保留但不使用
        /// </summary>
        public AxHost.State OcxState { get; set; }

        /// <summary>
        /// 分类集合
        /// </summary>
        public PropertyGridItems Categories
        {
            get { return m_Categories; }
        }

        /// <summary>
        /// This does nothing in this stub; the AxHost base of a generated wrapper has its own
        /// BeginInit and EndInit.
        /// </summary>
        void ISupportInitialize.BeginInit()
        {
        }

        /// <summary>
        /// This is empty here as well, so nothing happens when the designer-generated
        /// initialization ends.
        /// </summary>
        void ISupportInitialize.EndInit()
        {
        }

        /// <summary>
        /// 添加分类
        /// </summary>
        public PropertyGridItem AddCategory(string Caption)
        {
            PropertyGridItem pItem = new PropertyGridItem(this, PropertyItemType.xtpItemTypeText, Caption, null, 0);
            m_Categories.List.Add(pItem);
            ItemsChanged();
            return pItem;
        }

        /// <summary>
        /// 按标题查找分类或项目（先序遍历，返回第一个），找不到返回null
        /// </summary>
        public PropertyGridItem FindItem(string Caption)
        {
            foreach (PropertyGridItem pCategory in m_Categories.List)
            {
                PropertyGridItem pItem = FindItem(pCategory, Caption);
                if (pItem != null)
                    return pItem;
            }
            return null;
        }

        PropertyGridItem FindItem(PropertyGridItem pItem, string Caption)
        {
            if (pItem.Caption == Caption)
                return pItem;
            foreach (PropertyGridItem pChild in pItem.ChildList)
            {
                PropertyGridItem pFound = FindItem(pChild, Caption);
                if (pFound != null)
                    return pFound;
            }
            return null;
        }

        /// <summary>
        /// 项目有改动：稍后重绘列表
        /// </summary>
        internal void ItemsChanged()
        {
            if (m_Pending)
                return;
            m_Pending = true;
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(Rebuild));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (m_Pending)
                Rebuild();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_BoldFont != null)
                m_BoldFont.Dispose();
            base.Dispose(disposing);
        }

        void Rebuild()
        {
            if (!m_Pending || IsDisposed)
                return;
            m_Pending = false;
            m_Loading = true;
            PropertyGridItem pEditItem = m_EditItem;
            m_EditItem = null;
            m_List.BeginUpdate();
            m_List.Items.Clear();
            foreach (PropertyGridItem pCategory in m_Categories.List)
                AddRows(pCategory, pEditItem);
            m_List.EndUpdate();
            m_Loading = false;
            LoadEditor();
        }

        void AddRows(PropertyGridItem pItem, PropertyGridItem pEditItem)
        {
            string strMark = "  ";
            if (pItem.ChildList.Count > 0)
                strMark = pItem.Expanded ? "- " : "+ ";
            // Child items are indented with spaces, and "+ " or "- " text marks an item that can
            // expand. The real grid draws its own tree of categories and items instead of ListView
            // rows.
            ListViewItem pRow = new ListViewItem(new string(' ', 4 * pItem.Level) + strMark + pItem.Caption);
            pRow.SubItems.Add(FormatValue(pItem));
            pRow.Tag = pItem;
            pRow.ToolTipText = pItem.Description;
            if (pItem.Level == 0)
            {
                if (m_BoldFont == null)
                    m_BoldFont = new Font(m_List.Font, FontStyle.Bold);
                pRow.Font = m_BoldFont;
                pRow.BackColor = SystemColors.Control;
            }
            else if (pItem.ReadOnly)
                pRow.ForeColor = SystemColors.GrayText;
            m_List.Items.Add(pRow);
            if (pItem == pEditItem)
            {
                m_EditItem = pItem;
                pRow.Selected = true;
            }
            if (pItem.Expanded)
            {
                foreach (PropertyGridItem pChild in pItem.ChildList)
                    AddRows(pChild, pEditItem);
            }
        }

        static string FormatValue(PropertyGridItem pItem)
        {
            object oValue = pItem.Value;
            if (oValue == null)
                return "";
            if (oValue is DateTime)
                return ((DateTime)oValue).ToString("yyyy-MM-dd");
            //Format形如"%0.3f"
            string strFormat = pItem.Format;
            int iDot = strFormat.IndexOf('.');
            if (oValue is double && strFormat.StartsWith("%") && strFormat.EndsWith("f") && iDot > 0)
                return ((double)oValue).ToString("F" + strFormat.Substring(iDot + 1, strFormat.Length - iDot - 2));
            return oValue.ToString();
        }

        /// <summary>
        /// 按当前项目的类型显示编辑框并装入其值
        /// </summary>
        void LoadEditor()
        {
            m_Loading = true;
            PropertyGridItem pItem = m_EditItem;
            if (pItem != null && pItem.Constraints.List.Count > 0)
                m_Editor = m_Combo;
            else if (pItem != null && pItem.Type == PropertyItemType.xtpItemTypeDate)
                m_Editor = m_Date;
            else
                m_Editor = m_Text;
            bool bEdit = pItem != null && pItem.Level > 0 && !pItem.ReadOnly;
            foreach (Control pEditor in new Control[] { m_Text, m_Combo, m_Date })
            {
                pEditor.Visible = pEditor == m_Editor;
                pEditor.Enabled = bEdit;
            }
            // Expand-button items get a separate "..." button under the list, not a button inside
            // the value cell as in the real grid.
            m_Button.Visible = pItem != null && (pItem.Flags & PropertyItemFlags.xtpFlagHasExpandButton) != 0;
            m_Button.Enabled = bEdit;

            string strValue = pItem == null ? "" : FormatValue(pItem);
            m_Text.Text = strValue;
            m_Combo.Items.Clear();
            if (m_Editor == m_Combo)
            {
                foreach (PropertyGridItemConstraint pConstraint in pItem.Constraints.List)
                    m_Combo.Items.Add(pConstraint.Caption);
                m_Combo.SelectedIndex = m_Combo.Items.IndexOf(strValue);
            }
            if (m_Editor == m_Date)
            {
                DateTime dtValue = DateTime.Today;
                if (pItem.Value is DateTime && (DateTime)pItem.Value >= m_Date.MinDate && (DateTime)pItem.Value <= m_Date.MaxDate)
                    dtValue = (DateTime)pItem.Value;
                m_Date.Value = dtValue;
            }
            m_Dirty = false;
            m_Loading = false;
        }

        /// <summary>
        /// 把编辑框中的值写入项目，并发出ValueChanged
        /// </summary>
        void CommitEditor()
        {
            PropertyGridItem pItem = m_EditItem;
            if (!m_Dirty || pItem == null)
                return;
            m_Dirty = false;
            object oValue;
            string strText = m_Text.Text.Trim();
            int iValue;
            double dValue;
            if (m_Editor == m_Combo)
            {
                if (m_Combo.SelectedIndex < 0)
                    return;
                oValue = m_Combo.SelectedItem.ToString();
            }
            else if (m_Editor == m_Date)
                oValue = m_Date.Value;
            else if (pItem.Type == PropertyItemType.xtpItemTypeNumber)
            {
                if (!int.TryParse(strText, out iValue))
                {
                    LoadEditor();
                    return;
                }
                oValue = iValue;
            }
            else if (pItem.Type == PropertyItemType.xtpItemTypeDouble)
            {
                if (!double.TryParse(strText, out dValue))
                {
                    LoadEditor();
                    return;
                }
                oValue = dValue;
            }
            else
                oValue = m_Text.Text;

            pItem.Value = oValue;
            if (ValueChanged != null)
                ValueChanged(this, new _DPropertyGridEvents_ValueChangedEvent(pItem));
        }

        void List_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_Loading || m_List.SelectedItems.Count == 0)
                return;
            CommitEditor();
            m_EditItem = (PropertyGridItem)m_List.SelectedItems[0].Tag;
            LoadEditor();
        }

        void List_DoubleClick(object sender, EventArgs e)
        {
            if (m_EditItem != null && m_EditItem.ChildList.Count > 0)
                m_EditItem.Expanded = !m_EditItem.Expanded;
        }

        void List_Resize(object sender, EventArgs e)
        {
            int iWidth = Math.Max(40, (m_List.ClientSize.Width - 4) / 2);
            m_List.Columns[0].Width = iWidth;
            m_List.Columns[1].Width = iWidth;
        }

        void Editor_Changed(object sender, EventArgs e)
        {
            if (!m_Loading)
                m_Dirty = true;
        }

        void Editor_Commit(object sender, EventArgs e)
        {
            CommitEditor();
        }

        void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                CommitEditor();
                e.Handled = true;
            }
        }

        void Combo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            m_Dirty = true;
            CommitEditor();
        }

        void Button_Click(object sender, EventArgs e)
        {
            CommitEditor();
            if (m_EditItem != null && InplaceButtonDown != null)
                InplaceButtonDown(this, new _DPropertyGridEvents_InplaceButtonDownEvent(m_EditItem));
        }
    }
}

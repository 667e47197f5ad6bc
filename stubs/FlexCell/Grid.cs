// Stand-in for the FlexCell grid control (not available here): a Windows Forms grid of
// Rows x Cols cells with merges, selection, copy/paste and an in-place editor; only what the
// WFP client calls. Row 0 and column 0 are the header row and column; data cells start at 1.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace FlexCell
{
    public partial class Grid : ScrollableControl
    {
        public delegate void ClickEventHandler(object Sender, EventArgs e);
        public delegate void LeaveCellEventHandler(object Sender, LeaveCellEventArgs e);
        public delegate void LeaveRowEventHandler(object Sender, LeaveRowEventArgs e);

        public class LeaveCellEventArgs : EventArgs
        {
            internal LeaveCellEventArgs(int row, int col) { Row = row; Col = col; }
            public int Row { get; private set; }
            public int Col { get; private set; }
            public bool Cancel { get; set; }
        }
        public class LeaveRowEventArgs : EventArgs
        {
            internal LeaveRowEventArgs(int row) { Row = row; }
            public int Row { get; private set; }
            public bool Cancel { get; set; }
        }

        /// <summary>Raised when the user clicks a cell (ActiveCell is the clicked cell).</summary>
        public new event ClickEventHandler Click;
        /// <summary>Raised before the active cell moves away; Cancel keeps it.</summary>
        public event LeaveCellEventHandler LeaveCell;
        /// <summary>Raised before the active cell moves to another row; Cancel keeps it.</summary>
        public event LeaveRowEventHandler LeaveRow;

        internal const int DefaultColWidth = 64, DefaultRowHeight = 20;
        private CellData[,] m_Cells = new CellData[0, 0];
        private List<int> m_ColWidths = new List<int>();
        private List<int> m_RowHeights = new List<int>();
        private readonly List<int[]> m_Merges = new List<int[]>();
        private readonly Dictionary<int, ComboBox> m_Combos = new Dictionary<int, ComboBox>();
        private readonly Images m_Images;
        private int m_ActiveRow = 1, m_ActiveCol = 1;
        private int m_SelR1 = 1, m_SelC1 = 1, m_SelR2 = 1, m_SelC2 = 1;
        private bool m_Dragging, m_ClickedCell;
        private Control m_Editor;
        private int m_EditRow, m_EditCol;
        private CellData[,] m_Clip;
        private List<int[]> m_ClipMerges;
        private string m_ClipText;

        public Grid()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = Color.White;
            AutoScroll = true;
            m_Images = new Images(this);
            Filename = "";
            SetSize(10, 5);
        }

        public Bitmap CheckedImage { get; set; }
        public Bitmap UncheckedImage { get; set; }
        public Font DefaultFont { get { return Font; } set { Font = value; } }
        public SelectionModeEnum SelectionMode { get; set; }
        /// <summary>The file last loaded (LoadFromXML/OpenFile) or saved; "" when none.</summary>
        public string Filename { get; private set; }
        public Images Images { get { return m_Images; } }
        public Selection Selection { get { return new Selection(this); } }

        public int Rows { get { return m_RowHeights.Count; } set { SetSize(value, Cols); } }
        public int Cols { get { return m_ColWidths.Count; } set { SetSize(Rows, value); } }

        public Cell Cell(int row, int col)
        {
            CheckCell(row, col);
            return new Cell(this, row, col);
        }
        public Range Range(int firstRow, int firstCol, int lastRow, int lastCol)
        {
            CheckCell(firstRow, firstCol);
            CheckCell(lastRow, lastCol);
            return new Range(this, firstRow, firstCol, lastRow, lastCol);
        }
        public Row Row(int row) { CheckCell(row, 0); return new Row(this, row); }
        public Column Column(int col) { CheckCell(0, col); return new Column(this, col); }
        public ComboBox ComboBox(int col)
        {
            ComboBox cmb;
            if (!m_Combos.TryGetValue(col, out cmb)) m_Combos[col] = cmb = new ComboBox();
            return cmb;
        }
        public Cell ActiveCell { get { return new Cell(this, m_ActiveRow, m_ActiveCol); } }

        private void CheckCell(int row, int col)
        {
            if (row < 0 || row >= Rows || col < 0 || col >= Cols)
                throw new ArgumentOutOfRangeException("row/col", "Cell (" + row + "," + col + ") is outside the grid");
        }

        // ---------------- model ----------------

        internal CellData RawData(int row, int col)
        {
            if (row < 0 || row >= Rows || col < 0 || col >= Cols) return null;
            return m_Cells[row, col];
        }
        internal int[] MergeAt(int row, int col)
        {
            foreach (int[] m in m_Merges)
                if (row >= m[0] && row <= m[2] && col >= m[1] && col <= m[3]) return m;
            return null;
        }
        internal CellData AnchorData(int row, int col)
        {
            int[] m = MergeAt(row, col);
            return m == null ? m_Cells[row, col] : m_Cells[m[0], m[1]];
        }
        internal List<int[]> Merges { get { return m_Merges; } }

        internal void SetSize(int rows, int cols)
        {
            EndEdit(false);
            rows = Math.Max(rows, 1); cols = Math.Max(cols, 1);
            CellData[,] cells = new CellData[rows, cols];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                    cells[r, c] = r < Rows && c < Cols ? m_Cells[r, c] : new CellData();
            m_Cells = cells;
            while (m_RowHeights.Count > rows) m_RowHeights.RemoveAt(m_RowHeights.Count - 1);
            while (m_RowHeights.Count < rows) m_RowHeights.Add(DefaultRowHeight);
            while (m_ColWidths.Count > cols) m_ColWidths.RemoveAt(m_ColWidths.Count - 1);
            while (m_ColWidths.Count < cols) m_ColWidths.Add(m_ColWidths.Count == 0 ? 30 : DefaultColWidth);
            m_Merges.RemoveAll(delegate(int[] m) { return m[2] >= rows || m[3] >= cols; });
            m_ActiveRow = Math.Max(1, Math.Min(m_ActiveRow, rows - 1));
            m_ActiveCol = Math.Max(1, Math.Min(m_ActiveCol, cols - 1));
            m_SelR1 = m_SelR2 = m_ActiveRow; m_SelC1 = m_SelC2 = m_ActiveCol;
            UpdateExtent();
        }

        /// <summary>Empties the grid to rows x cols default cells.</summary>
        internal void Clear(int rows, int cols)
        {
            m_Cells = new CellData[0, 0];
            m_RowHeights.Clear(); m_ColWidths.Clear(); m_Merges.Clear(); m_Combos.Clear();
            m_Images.List.Clear();
            SetSize(rows, cols);
        }

        internal int RowHeight(int row) { return m_RowHeights[row]; }
        internal int ColWidth(int col) { return m_ColWidths[col]; }
        internal void SetRowHeight(int row, int h) { m_RowHeights[row] = Math.Max(0, h); UpdateExtent(); }
        internal void SetColWidth(int col, int w) { m_ColWidths[col] = Math.Max(0, w); UpdateExtent(); }

        internal void AddMerge(int r1, int c1, int r2, int c2)
        {
            m_Merges.RemoveAll(delegate(int[] m) { return m[0] <= r2 && m[2] >= r1 && m[1] <= c2 && m[3] >= c1; });
            if (r1 != r2 || c1 != c2) m_Merges.Add(new int[] { r1, c1, r2, c2 });
            Invalidate();
        }

        internal void DeleteRow(int row)
        {
            EndEdit(false);
            int rows = Rows, cols = Cols;
            CellData[,] cells = new CellData[rows - 1, cols];
            for (int r = 0; r < rows - 1; r++)
                for (int c = 0; c < cols; c++)
                    cells[r, c] = m_Cells[r < row ? r : r + 1, c];
            m_Cells = cells;
            m_RowHeights.RemoveAt(row);
            m_Merges.RemoveAll(delegate(int[] m) { return m[0] <= row && m[2] >= row; });
            foreach (int[] m in m_Merges)
                if (m[0] > row) { m[0]--; m[2]--; }
            SetSize(rows - 1, cols);
        }

        internal void SetSelection(int r1, int c1, int r2, int c2)
        {
            m_SelR1 = r1; m_SelC1 = c1; m_SelR2 = r2; m_SelC2 = c2;
            m_ActiveRow = r1; m_ActiveCol = c1;
            Invalidate();
        }

        internal void CopySelection()
        {
            int rows = m_SelR2 - m_SelR1 + 1, cols = m_SelC2 - m_SelC1 + 1;
            m_Clip = new CellData[rows, cols];
            m_ClipMerges = new List<int[]>();
            StringBuilder sb = new StringBuilder();
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    m_Clip[r, c] = m_Cells[m_SelR1 + r, m_SelC1 + c].Clone();
                    if (c > 0) sb.Append('\t');
                    sb.Append(m_Clip[r, c].Text);
                }
                sb.Append("\r\n");
            }
            foreach (int[] m in m_Merges)
                if (m[0] >= m_SelR1 && m[2] <= m_SelR2 && m[1] >= m_SelC1 && m[3] <= m_SelC2)
                    m_ClipMerges.Add(new int[] { m[0] - m_SelR1, m[1] - m_SelC1, m[2] - m_SelR1, m[3] - m_SelC1 });
            m_ClipText = sb.ToString();
            Clipboard.SetText(m_ClipText);
        }

        internal void PasteSelection()
        {
            string text = Clipboard.ContainsText() ? Clipboard.GetText() : null;
            if (m_Clip != null && (text == null || text == m_ClipText))
            {
                // the grid's own copy: cells with their format and merges
                int rows = Math.Min(m_Clip.GetLength(0), Rows - m_SelR1), cols = Math.Min(m_Clip.GetLength(1), Cols - m_SelC1);
                m_Merges.RemoveAll(delegate(int[] m) { return m[0] < m_SelR1 + rows && m[2] >= m_SelR1 && m[1] < m_SelC1 + cols && m[3] >= m_SelC1; });
                for (int r = 0; r < rows; r++)
                    for (int c = 0; c < cols; c++)
                        m_Cells[m_SelR1 + r, m_SelC1 + c] = m_Clip[r, c].Clone();
                foreach (int[] m in m_ClipMerges)
                    if (m[2] < rows && m[3] < cols)
                        m_Merges.Add(new int[] { m[0] + m_SelR1, m[1] + m_SelC1, m[2] + m_SelR1, m[3] + m_SelC1 });
            }
            else if (text != null)
            {
                // text from elsewhere: lines and tabs into the unlocked cells
                string[] lines = text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
                for (int r = 0; r < lines.Length && m_SelR1 + r < Rows; r++)
                {
                    string[] parts = lines[r].Split('\t');
                    for (int c = 0; c < parts.Length && m_SelC1 + c < Cols; c++)
                    {
                        CellData d = AnchorData(m_SelR1 + r, m_SelC1 + c);
                        if (!d.Locked) d.Text = parts[c];
                    }
                }
            }
            Invalidate();
        }

        // ---------------- geometry ----------------

        internal int ColX(int col) { int x = 0; for (int c = 0; c < col; c++) x += m_ColWidths[c]; return x; }
        internal int RowY(int row) { int y = 0; for (int r = 0; r < row; r++) y += m_RowHeights[r]; return y; }

        /// <summary>The area of a cell (the merged area it lies in) in sheet coordinates.</summary>
        internal Rectangle SheetRect(int row, int col)
        {
            int[] m = MergeAt(row, col) ?? new int[] { row, col, row, col };
            int x = ColX(m[1]), y = RowY(m[0]);
            return new Rectangle(x, y, ColX(m[3] + 1) - x, RowY(m[2] + 1) - y);
        }
        internal Rectangle CellBounds(int row, int col)
        {
            Rectangle r = SheetRect(row, col);
            r.Offset(AutoScrollPosition);
            return r;
        }

        private void UpdateExtent()
        {
            AutoScrollMinSize = new Size(ColX(Cols), RowY(Rows));
            Invalidate();
        }

        private bool HitTest(Point p, out int row, out int col)
        {
            p.Offset(-AutoScrollPosition.X, -AutoScrollPosition.Y);
            row = col = -1;
            for (int r = 0, y = 0; r < Rows; y += m_RowHeights[r], r++)
                if (p.Y >= y && p.Y < y + m_RowHeights[r]) { row = r; break; }
            for (int c = 0, x = 0; c < Cols; x += m_ColWidths[c], c++)
                if (p.X >= x && p.X < x + m_ColWidths[c]) { col = c; break; }
            if (row < 0 || col < 0) return false;
            int[] m = MergeAt(row, col);
            if (m != null) { row = m[0]; col = m[1]; }
            return true;
        }

        private void ScrollIntoView(int row, int col)
        {
            Rectangle r = SheetRect(row, col);
            int x = -AutoScrollPosition.X, y = -AutoScrollPosition.Y;
            if (r.Right > x + ClientSize.Width) x = r.Right - ClientSize.Width;
            if (r.Left < x) x = r.Left;
            if (r.Bottom > y + ClientSize.Height) y = r.Bottom - ClientSize.Height;
            if (r.Top < y) y = r.Top;
            AutoScrollPosition = new Point(x, y);
        }

        // ---------------- painting ----------------

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            int r1 = 0, c1 = 0, r2 = Rows - 1, c2 = Cols - 1;
            int top = -AutoScrollPosition.Y, left = -AutoScrollPosition.X;
            while (r1 < r2 && RowY(r1 + 1) <= top) r1++;
            while (c1 < c2 && ColX(c1 + 1) <= left) c1++;
            while (r2 > r1 && RowY(r2) >= top + ClientSize.Height) r2--;
            while (c2 > c1 && ColX(c2) >= left + ClientSize.Width) c2--;
            DrawCells(e.Graphics, r1, c1, r2, c2, ColX(c1) - left, RowY(r1) - top, true);

            if (m_SelR2 >= Rows || m_SelC2 >= Cols) return;
            Rectangle sel = Rectangle.Union(CellBounds(m_SelR1, m_SelC1), CellBounds(m_SelR2, m_SelC2));
            using (Brush b = new SolidBrush(Color.FromArgb(50, SystemColors.Highlight)))
                e.Graphics.FillRectangle(b, sel);
            using (Pen p = new Pen(SystemColors.Highlight, 2))
                e.Graphics.DrawRectangle(p, CellBounds(m_ActiveRow, m_ActiveCol));
        }

        /// <summary>
        /// Draws cells r1..r2 x c1..c2 with cell (r1,c1) at (x0,y0). On screen it adds the
        /// header row/column look and light grid lines; on paper only the cells and their borders.
        /// </summary>
        internal void DrawCells(Graphics g, int r1, int c1, int r2, int c2, int x0, int y0, bool screen)
        {
            int ox = x0 - ColX(c1), oy = y0 - RowY(r1);
            StringFormat sf = new StringFormat();
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++)
                {
                    int[] m = MergeAt(r, c);
                    if (m != null && (r != Math.Max(m[0], r1) || c != Math.Max(m[1], c1))) continue;
                    Rectangle rc = SheetRect(r, c);
                    rc.Offset(ox, oy);
                    CellData d = m == null ? m_Cells[r, c] : m_Cells[m[0], m[1]];
                    bool header = r == 0 || c == 0;
                    using (Brush b = new SolidBrush(header && screen ? SystemColors.Control : d.BackColor))
                        g.FillRectangle(b, rc);
                    Image img;
                    if (d.ImageKey.Length > 0 && m_Images.List.TryGetValue(d.ImageKey, out img) && img.Picture != null)
                    {
                        if (d.Alignment == AlignmentEnum.Fill)
                            g.DrawImage(img.Picture, rc);
                        else
                        {
                            Size s = img.Picture.Size;
                            g.DrawImage(img.Picture, rc.X + (rc.Width - s.Width) / 2, rc.Y + (rc.Height - s.Height) / 2, s.Width, s.Height);
                        }
                    }
                    string text = d.Text;
                    if (screen && text.Length == 0 && r == 0 && c > 0) text = ColumnLetters(c);
                    if (screen && text.Length == 0 && c == 0 && r > 0) text = r.ToString();
                    if (text.Length == 0) continue;
                    sf.LineAlignment = StringAlignment.Center;
                    sf.Alignment = d.Alignment == AlignmentEnum.LeftCenter && !header ? StringAlignment.Near
                        : d.Alignment == AlignmentEnum.RightCenter ? StringAlignment.Far : StringAlignment.Center;
                    using (Brush b = new SolidBrush(d.ForeColor))
                        g.DrawString(text, CellFont(d), b, new RectangleF(rc.X + 2, rc.Y + 1, rc.Width - 4, rc.Height - 2), sf);
                }
            // lines: grid lines on screen, then the cells' own borders
            for (int pass = screen ? 0 : 1; pass < 2; pass++)
                using (Pen pen = new Pen(pass == 0 ? Color.LightGray : Color.Black))
                    for (int r = r1; r <= r2; r++)
                        for (int c = c1; c <= c2; c++)
                        {
                            int edges = pass == 0 ? CellData.RightEdge | CellData.BottomEdge : m_Cells[r, c].Borders;
                            if (edges == 0) continue;
                            int[] m = MergeAt(r, c);
                            if (m != null)
                            {
                                if (c > m[1]) edges &= ~CellData.LeftEdge;
                                if (c < m[3]) edges &= ~CellData.RightEdge;
                                if (r > m[0]) edges &= ~CellData.TopEdge;
                                if (r < m[2]) edges &= ~CellData.BottomEdge;
                            }
                            int x = ox + ColX(c), y = oy + RowY(r), xr = x + m_ColWidths[c] - 1, yb = y + m_RowHeights[r] - 1;
                            if ((edges & CellData.LeftEdge) != 0) g.DrawLine(pen, x - 1, y - 1, x - 1, yb);
                            if ((edges & CellData.TopEdge) != 0) g.DrawLine(pen, x - 1, y - 1, xr, y - 1);
                            if ((edges & CellData.RightEdge) != 0) g.DrawLine(pen, xr, y - 1, xr, yb);
                            if ((edges & CellData.BottomEdge) != 0) g.DrawLine(pen, x - 1, yb, xr, yb);
                        }
        }

        private static string ColumnLetters(int col)
        {
            string s = "";
            for (; col > 0; col = (col - 1) / 26) s = (char)('A' + (col - 1) % 26) + s;
            return s;
        }

        private readonly Dictionary<string, Font> m_Fonts = new Dictionary<string, Font>();
        internal Font CellFont(CellData d)
        {
            if (d.FontName.Length == 0 && d.FontSize <= 0 && !d.Bold) return Font;
            string key = d.FontName + "|" + d.FontSize + "|" + d.Bold;
            Font f;
            if (!m_Fonts.TryGetValue(key, out f))
                m_Fonts[key] = f = new Font(d.FontName.Length > 0 ? d.FontName : Font.Name,
                    d.FontSize > 0 ? d.FontSize : Font.Size, d.Bold ? FontStyle.Bold : FontStyle.Regular);
            return f;
        }

        // ---------------- user input ----------------

        /// <summary>Moves the active cell as the user does: LeaveCell/LeaveRow may cancel the move.</summary>
        private bool MoveActive(int row, int col)
        {
            int oldRow = m_ActiveRow, oldCol = m_ActiveCol;
            if (row == oldRow && col == oldCol) return true;
            if (LeaveCell != null)
            {
                LeaveCellEventArgs e = new LeaveCellEventArgs(oldRow, oldCol);
                LeaveCell(this, e);
                if (e.Cancel) return false;
            }
            if (row != oldRow && LeaveRow != null)
            {
                LeaveRowEventArgs e = new LeaveRowEventArgs(oldRow);
                LeaveRow(this, e);
                if (e.Cancel) return false;
            }
            if (m_ActiveRow != oldRow || m_ActiveCol != oldCol) return false; // a handler moved it
            FocusCell(row, col);
            return true;
        }

        internal void FocusCell(int row, int col)
        {
            EndEdit(true);
            SetSelection(row, col, row, col);
            ScrollIntoView(row, col);
            if (CanFocus) Focus();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int row, col;
            m_ClickedCell = false;
            if (!HitTest(e.Location, out row, out col) || row == 0 || col == 0) return;
            EndEdit(true);
            if (!MoveActive(row, col)) return;
            m_ClickedCell = true;
            m_Dragging = e.Button == MouseButtons.Left;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int row, col;
            if (!m_Dragging || !HitTest(e.Location, out row, out col) || row == 0 || col == 0) return;
            int[] m = MergeAt(row, col) ?? new int[] { row, col, row, col };
            m_SelR1 = Math.Min(m_ActiveRow, m[0]); m_SelR2 = Math.Max(m_ActiveRow, m[2]);
            m_SelC1 = Math.Min(m_ActiveCol, m[1]); m_SelC2 = Math.Max(m_ActiveCol, m[3]);
            Invalidate();
        }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); m_Dragging = false; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!m_ClickedCell) return;
            int row = m_ActiveRow, col = m_ActiveCol;
            if (Click != null) Click(this, e);
            if (row == m_ActiveRow && col == m_ActiveCol && m_SelR1 == m_SelR2 && m_SelC1 == m_SelC2) BeginEdit(null);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Tab: case Keys.Enter: return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            int[] m = MergeAt(m_ActiveRow, m_ActiveCol) ?? new int[] { m_ActiveRow, m_ActiveCol, m_ActiveRow, m_ActiveCol };
            int row = m_ActiveRow, col = m_ActiveCol;
            if (e.Control && e.KeyCode == Keys.C) CopySelection();
            else if (e.Control && e.KeyCode == Keys.V) PasteSelection();
            else if (e.KeyCode == Keys.F2) BeginEdit(null);
            else if (e.KeyCode == Keys.Delete)
            {
                for (int r = m_SelR1; r <= m_SelR2; r++)
                    for (int c = m_SelC1; c <= m_SelC2; c++)
                        if (!AnchorData(r, c).Locked) AnchorData(r, c).Text = "";
                Invalidate();
            }
            else if (e.KeyCode == Keys.Up) row = m[0] - 1;
            else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Enter) row = m[2] + 1;
            else if (e.KeyCode == Keys.Left) col = m[1] - 1;
            else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Tab) col = m[3] + 1;
            if (row < 1 || row >= Rows || col < 1 || col >= Cols) return;
            int[] n = MergeAt(row, col);
            if (n != null) { row = n[0]; col = n[1]; }
            MoveActive(row, col);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!char.IsControl(e.KeyChar)) BeginEdit(e.KeyChar.ToString());
        }

        /// <summary>Opens a TextBox (or the column's combo box) over the active cell unless it is locked.</summary>
        private void BeginEdit(string startText)
        {
            CellData d = AnchorData(m_ActiveRow, m_ActiveCol);
            if (m_Editor != null || d.Locked || !Enabled) return;
            m_EditRow = m_ActiveRow; m_EditCol = m_ActiveCol;
            ComboBox cmb;
            if (m_Combos.TryGetValue(m_EditCol, out cmb) && cmb.InUse)
            {
                System.Windows.Forms.ComboBox box = new System.Windows.Forms.ComboBox();
                box.Items.AddRange(cmb.Items.ToArray());
                m_Editor = box;
            }
            else
                m_Editor = new TextBox { Multiline = true, BorderStyle = BorderStyle.None };
            m_Editor.Font = CellFont(d);
            m_Editor.Bounds = CellBounds(m_EditRow, m_EditCol);
            m_Editor.Text = startText ?? d.Text;
            m_Editor.KeyDown += Editor_KeyDown;
            m_Editor.Leave += delegate { EndEdit(true); };
            Controls.Add(m_Editor);
            m_Editor.Focus();
            TextBox tb = m_Editor as TextBox;
            if (tb != null) { if (startText == null) tb.SelectAll(); else tb.SelectionStart = tb.Text.Length; }
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) { EndEdit(false); Focus(); }
            else if ((e.KeyCode == Keys.Enter && !e.Alt) || e.KeyCode == Keys.Tab)
            {
                EndEdit(true);
                Focus();
                OnKeyDown(e);
            }
            else return;
            e.Handled = e.SuppressKeyPress = true;
        }

        private void EndEdit(bool keep)
        {
            Control ed = m_Editor;
            if (ed == null) return;
            m_Editor = null;
            if (keep && m_EditRow < Rows && m_EditCol < Cols) AnchorData(m_EditRow, m_EditCol).Text = ed.Text;
            Controls.Remove(ed);
            ed.Dispose();
            Invalidate();
        }
    }
}

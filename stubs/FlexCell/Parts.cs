// Stand-in for the FlexCell grid control (not available here): the cell, range, row, column,
// combo box, image and selection objects and the enums that the WFP client uses.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace FlexCell
{
    public enum SelectionModeEnum { FreeForm, Cells }
    public enum AlignmentEnum { LeftCenter, CenterCenter, RightCenter, Fill }
    public enum CellTypeEnum { TextBox, ComboBox }
    public enum EdgeEnum { Outside, Inside }
    public enum LineStyleEnum { None, Thin }

    /// <summary>What the grid keeps for one cell.</summary>
    internal class CellData
    {
        public const int LeftEdge = 1, TopEdge = 2, RightEdge = 4, BottomEdge = 8;
        public string Text = "";
        public Color BackColor = Color.White;
        public Color ForeColor = Color.Black;
        public bool Locked;
        public object Tag = "";
        public string ImageKey = "";
        public AlignmentEnum Alignment = AlignmentEnum.LeftCenter;
        public string FontName = "";
        public float FontSize;
        public bool Bold;
        public int Borders;

        public CellData Clone() { return (CellData)MemberwiseClone(); }
    }

    /// <summary>One cell of a grid; inside a merged area it stands for the whole area.</summary>
    public class Cell
    {
        private readonly Grid m_Grid;
        private readonly int m_Row, m_Col;

        internal Cell(Grid grid, int row, int col) { m_Grid = grid; m_Row = row; m_Col = col; }

        internal CellData Data { get { return m_Grid.AnchorData(m_Row, m_Col); } }
        public int Row { get { return m_Row; } }
        public int Col { get { return m_Col; } }
        public string Text { get { return Data.Text; } set { Data.Text = value ?? ""; m_Grid.Invalidate(); } }
        public Color BackColor { get { return Data.BackColor; } set { Data.BackColor = value; m_Grid.Invalidate(); } }
        public bool Locked { get { return Data.Locked; } set { Data.Locked = value; } }
        public object Tag { get { return Data.Tag; } set { Data.Tag = value ?? ""; } }
        public AlignmentEnum Alignment { get { return Data.Alignment; } set { Data.Alignment = value; m_Grid.Invalidate(); } }

        public double DoubleValue
        {
            get { double v; return double.TryParse(Text.Trim(), out v) ? v : 0; }
        }
        public int IntegerValue
        {
            get { int v; return int.TryParse(Text.Trim(), out v) ? v : (int)DoubleValue; }
        }
        /// <summary>The cell's (merged) area in the grid's client coordinates.</summary>
        public Rectangle Bounds { get { return m_Grid.CellBounds(m_Row, m_Col); } }

        public void SetImage(string key) { Data.ImageKey = key ?? ""; m_Grid.Invalidate(); }
        public void SetFocus() { m_Grid.FocusCell(m_Row, m_Col); }
    }

    /// <summary>A rectangle of cells.</summary>
    public class Range
    {
        private readonly Grid m_Grid;
        private readonly int m_R1, m_C1, m_R2, m_C2;

        internal Range(Grid grid, int r1, int c1, int r2, int c2)
        {
            m_Grid = grid;
            m_R1 = Math.Min(r1, r2); m_R2 = Math.Max(r1, r2);
            m_C1 = Math.Min(c1, c2); m_C2 = Math.Max(c1, c2);
        }

        public int FirstRow { get { return m_R1; } }
        public int FirstCol { get { return m_C1; } }
        public int LastRow { get { return m_R2; } }
        public int LastCol { get { return m_C2; } }

        private IEnumerable<CellData> Cells()
        {
            for (int r = m_R1; r <= m_R2; r++)
                for (int c = m_C1; c <= m_C2; c++)
                {
                    CellData d = m_Grid.RawData(r, c);
                    if (d != null) yield return d;
                }
        }
        public Color BackColor { set { foreach (CellData d in Cells()) d.BackColor = value; m_Grid.Invalidate(); } }
        public bool Locked { set { foreach (CellData d in Cells()) d.Locked = value; } }
        public AlignmentEnum Alignment { set { foreach (CellData d in Cells()) d.Alignment = value; m_Grid.Invalidate(); } }

        /// <summary>Borders[edge] = style: Outside draws the range's outline, Inside the lines between its cells.</summary>
        public void set_Borders(EdgeEnum edge, LineStyleEnum style)
        {
            for (int r = m_R1; r <= m_R2; r++)
                for (int c = m_C1; c <= m_C2; c++)
                {
                    CellData d = m_Grid.RawData(r, c);
                    if (d == null) continue;
                    int mask = 0;
                    bool outside = edge == EdgeEnum.Outside;
                    if ((c == m_C1) == outside) mask |= CellData.LeftEdge;
                    if ((c == m_C2) == outside) mask |= CellData.RightEdge;
                    if ((r == m_R1) == outside) mask |= CellData.TopEdge;
                    if ((r == m_R2) == outside) mask |= CellData.BottomEdge;
                    d.Borders = style == LineStyleEnum.None ? d.Borders & ~mask : d.Borders | mask;
                }
            m_Grid.Invalidate();
        }
        public void Merge() { m_Grid.AddMerge(m_R1, m_C1, m_R2, m_C2); }
        public void SelectCells() { m_Grid.SetSelection(m_R1, m_C1, m_R2, m_C2); }
    }

    public class Row
    {
        private readonly Grid m_Grid;
        private readonly int m_Index;
        internal Row(Grid grid, int index) { m_Grid = grid; m_Index = index; }
        public int Height { get { return m_Grid.RowHeight(m_Index); } set { m_Grid.SetRowHeight(m_Index, value); } }
        public void Delete() { m_Grid.DeleteRow(m_Index); }
    }

    public class Column
    {
        private readonly Grid m_Grid;
        private readonly int m_Index;
        internal Column(Grid grid, int index) { m_Grid = grid; m_Index = index; }
        public CellTypeEnum CellType
        {
            get { return m_Grid.ComboBox(m_Index).InUse ? CellTypeEnum.ComboBox : CellTypeEnum.TextBox; }
            set { m_Grid.ComboBox(m_Index).InUse = value == CellTypeEnum.ComboBox; }
        }
    }

    /// <summary>The drop-down list of a column whose CellType is ComboBox.</summary>
    public class ComboBox
    {
        internal bool InUse;
        private readonly List<string> m_Items = new List<string>();
        public List<string> Items { get { return m_Items; } }
    }

    /// <summary>An image kept by the grid under a key.</summary>
    public class Image
    {
        internal Image(string key, System.Drawing.Image picture) { Key = key; Picture = picture; }
        public string Key { get; private set; }
        public System.Drawing.Image Picture { get; private set; }
    }

    public class Images
    {
        internal readonly Dictionary<string, Image> List = new Dictionary<string, Image>();
        private readonly Grid m_Grid;
        internal Images(Grid grid) { m_Grid = grid; }

        /// <summary>The image of that key, or null.</summary>
        public Image Item(string key)
        {
            Image img;
            return List.TryGetValue(key, out img) ? img : null;
        }
        public void Add(System.Drawing.Image picture, string key)
        {
            List[key] = new Image(key, picture);
            m_Grid.Invalidate();
        }
    }

    public class Selection
    {
        private readonly Grid m_Grid;
        internal Selection(Grid grid) { m_Grid = grid; }
        /// <summary>Copies the selected cells (text, format, merges) and puts their text on the clipboard, tab-separated.</summary>
        public void CopyData() { m_Grid.CopySelection(); }
        /// <summary>Pastes the last copied cells, or the clipboard's text, at the selection's top-left cell.</summary>
        public void PasteData() { m_Grid.PasteSelection(); }
    }
}

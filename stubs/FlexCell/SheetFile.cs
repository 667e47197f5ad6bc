// Stand-in for the FlexCell grid control (not available here): the sheet file format.
//
// Sheet templates (SheetTemplet\*.xml, read by LoadFromXML) and saved sheets (SaveFile/OpenFile,
// the ".flx" files the forms keep in the database) are both this plain XML:
//
//   <sheet rows="4" cols="4" font="宋体" fontsize="9" colwidth="64" rowheight="20">
//     <col at="0" width="0"/>                      column width in pixels
//     <col at="1" width="120"/>
//     <row at="0" height="0"/>                     row height in pixels
//     <range at="1,1,1,3" merge="true" align="CenterCenter" bold="true" fontsize="14">掘进面防突报告单</range>
//     <range at="2,1,3,3" border="all"/>
//     <cell at="2,1" locked="true">孔号</cell>
//     <cell at="2,2" back="Yellow"/>
//     <image key="sketch">iVBORw0KGgo...</image>    a PNG, base64, shown by cells with image="sketch"
//   </sheet>
//
// - rows/cols count the header row 0 and header column 0; data cells are 1..rows-1 x 1..cols-1.
//   colwidth/rowheight are the sizes of columns and rows not listed (defaults 64 and 20; the
//   header column is 30 wide). Width or height 0 hides a column or row (e.g. the headers).
// - <cell at="r,c"> and <range at="r1,c1,r2,c2"> take the same attributes, applied to each cell
//   they cover, in document order; their text content (if any) becomes the text of the first cell.
//     back, fore   colour: a .NET colour name (Yellow, Gray, LightGreen, ...) or #RRGGBB.
//                  Cells with no back colour are White; the forecast forms take every cell of a
//                  template that is not white as a cell the user fills in.
//     locked       true: the user cannot edit the cell.
//     align        LeftCenter (default), CenterCenter, RightCenter, Fill (image stretched).
//     font, fontsize, bold   the cell's font (default: the sheet's font).
//     border       all, outside, inside, none, or letters of the cell edges to draw: L T R B.
//     image        key of an <image>;  tag   a text kept with the cell.
//     merge="true" (range only) joins the cells into one, which shows the first cell.
// - Colours are written back by name where they have one, so Color.White stays Color.White.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Xml;

namespace FlexCell
{
    public partial class Grid
    {
        /// <summary>Loads a sheet template (the XML format above); false when it cannot be read.</summary>
        public bool LoadFromXML(string fileName)
        {
            return OpenFile(fileName);
        }

        /// <summary>Loads a sheet written by SaveFile; false when it cannot be read.</summary>
        public bool OpenFile(string fileName)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                using (FileStream stream = File.OpenRead(fileName)) doc.Load(stream); //a file name, not a URI
                ReadSheet(doc.DocumentElement);
                Filename = fileName;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Writes all of the sheet (sizes, merges, cells, images) in the XML format above.</summary>
        public bool SaveFile(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement sheet = doc.CreateElement("sheet");
            doc.AppendChild(sheet);
            sheet.SetAttribute("rows", Rows.ToString());
            sheet.SetAttribute("cols", Cols.ToString());
            sheet.SetAttribute("font", Font.Name);
            sheet.SetAttribute("fontsize", Font.Size.ToString(CultureInfo.InvariantCulture));
            for (int c = 0; c < Cols; c++)
                Add(sheet, "col", "at", c.ToString(), "width", ColWidth(c).ToString());
            for (int r = 0; r < Rows; r++)
                Add(sheet, "row", "at", r.ToString(), "height", RowHeight(r).ToString());
            foreach (int[] m in Merges)
                Add(sheet, "range", "at", m[0] + "," + m[1] + "," + m[2] + "," + m[3], "merge", "true");
            CellData def = new CellData();
            for (int r = 0; r < Rows; r++)
                for (int c = 0; c < Cols; c++)
                {
                    CellData d = RawData(r, c);
                    XmlElement e = doc.CreateElement("cell");
                    if (d.BackColor != def.BackColor) e.SetAttribute("back", ColorText(d.BackColor));
                    if (d.ForeColor != def.ForeColor) e.SetAttribute("fore", ColorText(d.ForeColor));
                    if (d.Locked) e.SetAttribute("locked", "true");
                    if (d.Alignment != def.Alignment) e.SetAttribute("align", d.Alignment.ToString());
                    if (d.FontName.Length > 0) e.SetAttribute("font", d.FontName);
                    if (d.FontSize > 0) e.SetAttribute("fontsize", d.FontSize.ToString(CultureInfo.InvariantCulture));
                    if (d.Bold) e.SetAttribute("bold", "true");
                    if (d.Borders != 0) e.SetAttribute("border", BorderText(d.Borders));
                    if (d.ImageKey.Length > 0) e.SetAttribute("image", d.ImageKey);
                    string tag = d.Tag.ToString();
                    if (tag.Length > 0) e.SetAttribute("tag", tag);
                    if (d.Text.Length > 0) e.InnerText = d.Text;
                    if (e.HasAttributes || d.Text.Length > 0)
                    {
                        e.SetAttribute("at", r + "," + c);
                        sheet.AppendChild(e);
                    }
                }
            foreach (Image img in Images.List.Values)
            {
                if (img.Picture == null) continue;
                using (MemoryStream ms = new MemoryStream())
                {
                    img.Picture.Save(ms, ImageFormat.Png);
                    XmlElement e = Add(sheet, "image", "key", img.Key);
                    e.InnerText = Convert.ToBase64String(ms.ToArray());
                }
            }
            doc.Save(fileName);
            Filename = fileName;
            return true;
        }

        private static XmlElement Add(XmlElement parent, string name, params string[] attrs)
        {
            XmlElement e = parent.OwnerDocument.CreateElement(name);
            for (int i = 0; i < attrs.Length; i += 2) e.SetAttribute(attrs[i], attrs[i + 1]);
            parent.AppendChild(e);
            return e;
        }

        private void ReadSheet(XmlElement sheet)
        {
            if (sheet.HasAttribute("font") || sheet.HasAttribute("fontsize"))
                Font = new Font(sheet.HasAttribute("font") ? sheet.GetAttribute("font") : Font.Name,
                    sheet.HasAttribute("fontsize") ? ParseFloat(sheet.GetAttribute("fontsize")) : Font.Size);
            Clear(int.Parse(sheet.GetAttribute("rows")), int.Parse(sheet.GetAttribute("cols")));
            if (sheet.HasAttribute("colwidth"))
                for (int c = 1; c < Cols; c++) SetColWidth(c, int.Parse(sheet.GetAttribute("colwidth")));
            if (sheet.HasAttribute("rowheight"))
                for (int r = 0; r < Rows; r++) SetRowHeight(r, int.Parse(sheet.GetAttribute("rowheight")));
            foreach (XmlNode node in sheet.ChildNodes)
            {
                XmlElement e = node as XmlElement;
                if (e == null) continue;
                int[] at = Array.ConvertAll(e.GetAttribute("at").Split(','), delegate(string s) { return s.Length == 0 ? 0 : int.Parse(s.Trim()); });
                switch (e.Name)
                {
                    case "col": SetColWidth(at[0], int.Parse(e.GetAttribute("width"))); break;
                    case "row": SetRowHeight(at[0], int.Parse(e.GetAttribute("height"))); break;
                    case "image":
                        using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(e.InnerText.Trim())))
                        using (System.Drawing.Image pic = System.Drawing.Image.FromStream(ms))
                            Images.Add(new Bitmap(pic), e.GetAttribute("key"));
                        break;
                    case "cell":
                    case "range":
                        Range rg = at.Length == 4 ? Range(at[0], at[1], at[2], at[3]) : Range(at[0], at[1], at[0], at[1]);
                        ReadCells(e, rg);
                        break;
                }
            }
        }

        private void ReadCells(XmlElement e, Range rg)
        {
            if (e.GetAttribute("merge") == "true") rg.Merge();
            string border = e.GetAttribute("border").ToLower();
            if (border == "all" || border == "outside") rg.set_Borders(EdgeEnum.Outside, LineStyleEnum.Thin);
            if (border == "all" || border == "inside") rg.set_Borders(EdgeEnum.Inside, LineStyleEnum.Thin);
            for (int r = rg.FirstRow; r <= rg.LastRow; r++)
                for (int c = rg.FirstCol; c <= rg.LastCol; c++)
                {
                    CellData d = RawData(r, c);
                    if (e.HasAttribute("back")) d.BackColor = ParseColor(e.GetAttribute("back"));
                    if (e.HasAttribute("fore")) d.ForeColor = ParseColor(e.GetAttribute("fore"));
                    if (e.HasAttribute("locked")) d.Locked = e.GetAttribute("locked") == "true";
                    if (e.HasAttribute("align")) d.Alignment = (AlignmentEnum)Enum.Parse(typeof(AlignmentEnum), e.GetAttribute("align"), true);
                    if (e.HasAttribute("font")) d.FontName = e.GetAttribute("font");
                    if (e.HasAttribute("fontsize")) d.FontSize = ParseFloat(e.GetAttribute("fontsize"));
                    if (e.HasAttribute("bold")) d.Bold = e.GetAttribute("bold") == "true";
                    if (e.HasAttribute("image")) d.ImageKey = e.GetAttribute("image");
                    if (e.HasAttribute("tag")) d.Tag = e.GetAttribute("tag");
                    if (border == "none") d.Borders = 0;
                    else if (border != "all" && border != "outside" && border != "inside")
                        foreach (char ch in border)
                            d.Borders |= ch == 'l' ? CellData.LeftEdge : ch == 't' ? CellData.TopEdge
                                : ch == 'r' ? CellData.RightEdge : ch == 'b' ? CellData.BottomEdge : 0;
                }
            if (e.InnerText.Length > 0) RawData(rg.FirstRow, rg.FirstCol).Text = e.InnerText;
        }

        private static float ParseFloat(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        private static Color ParseColor(string s)
        {
            Color c = ColorTranslator.FromHtml(s.Trim());
            return c.ToArgb() == Color.White.ToArgb() ? Color.White : c;
        }

        internal static string ColorText(Color c)
        {
            return c.IsNamedColor ? c.Name : "#" + (c.ToArgb() & 0xFFFFFF).ToString("X6");
        }

        private static string BorderText(int b)
        {
            return ((b & CellData.LeftEdge) != 0 ? "L" : "") + ((b & CellData.TopEdge) != 0 ? "T" : "")
                + ((b & CellData.RightEdge) != 0 ? "R" : "") + ((b & CellData.BottomEdge) != 0 ? "B" : "");
        }
    }
}

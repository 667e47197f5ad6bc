/*
 * Converts FlexCell grid cells, ranges and lists of them to and from compact text, moves whole
 * grid files in and out of byte arrays, and manages outburst-prediction sheet rows in SQL Server.
 * Coordinates are joined with a comma and list entries with a semicolon, so a cell list reads like
 * "1,2;3,4". The parse methods check each piece against the target grid and drop any piece that
 * fails. Grid files pass through a .flx file named by a timestamp in a Temp folder under the
 * application directory, and each call writes, reads and deletes that file. The database methods
 * resolve table names through ZipClassName. They then either delete one set of drafts, or empty
 * the sheet and update tables and refill them from the area and draft tables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

using FlexCell;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 工作面突出预测记录单的起草编辑工具类
    /// <para>定义本类的主要目的是方便工作面突出预测记录单的起草编辑，提供一些常用的方法和变量</para>
    /// </summary>
    class OutburstSheetUtil
    {
        /// <summary>
        /// 返回坐标点对的分割符
        /// </summary>
        private const char CSplitXYChar = ',';
        /// <summary>
        /// 返回坐标队列的分割符
        /// </summary>
        private const char CSplitCellChar = ';';
        
        /// <summary>
        /// 是否自动执行保存草稿操作
        /// </summary>
        static internal bool IsAutoSaveDraft = true;
        /// <summary>
        /// 自动执行保存草稿操作的时间间隔，单位：毫秒
        /// </summary>
        static internal int AutoSaveDraftInternal = 120000;
        /// <summary>
        /// 上侧突出记录表文件名称后缀
        /// </summary>
        static internal string[] CUpperSheetPostfixNum = new string[] { "一", "二", "三", "四", "五", "六", "七", "八", "九", "十", "十一", "十二", "十三", "十四", "十五", "十六", "十七", "十八", "十九", "二十" };
        /// <summary>
        /// 第1个输入变量的英文名称
        /// </summary>
        internal const string CFirstGuiEnName = "K1";
        /// <summary>
        /// 第1个输入变量的中文名称
        /// </summary>
        internal const string CFirstGuiChsName = "K1";
        /// <summary>
        /// 第1个输入变量的单位
        /// </summary>
        internal const string CFirstGuiUnit = "ml/g.min0.5";
        /// <summary>
        /// 第2个输入变量的英文名称
        /// </summary>
        internal const string CSecondGuiEnName = "Δh2";
        /// <summary>
        /// 第2个输入变量的中文名称
        /// </summary>
        internal const string CSecondGuiChsName = "Δh2";
        /// <summary>
        /// 第2个输入变量的单位
        /// </summary>
        internal const string CSecondGuiUnit = "Pa";
        /// <summary>
        /// 将单个坐标点转换为坐标点对的字符串形式
        /// </summary>
        /// <param name="CurCell">待转换的坐标点</param>
        internal static string ConvertCellToString(Cell CurCell)
        {
            // A null cell yields an empty string. When the cell is part of a list, this leaves an
            // empty slot that ConvertStringToCellList skips when reading the text back.
            if (CurCell == null)
                return string.Empty;
            // The row comes first, then the column, so a cell at row 3, column 5 becomes "3,5".
            return CurCell.Row.ToString() + CSplitXYChar.ToString() + CurCell.Col.ToString();
        }
        /// <summary>
        /// 将表示单个坐标点的字符串转换为Cell对象
        /// </summary>
        /// <param NAME="DestGrid">Flex表格</param>
        /// <param NAME="CellString">坐标点字符串转式为表达式   x,y</param>
        internal static Cell ConvertStringToCell(Grid DestGrid, string CellString)
        {
            // Splitting on the comma must give exactly two pieces. "3,5" passes, while "3",
            // "3,5,7" or an empty string return null.
            string[] xyValue = CellString.Split(CSplitXYChar);
            if (xyValue == null || xyValue.Length != 2)
                return null;
            int xRow = 0;
            int yCol = 0;
            // Non-numeric pieces such as "a,5" fail TryParse and return null instead of throwing.
            if (!int.TryParse(xyValue[0], out xRow))
                return null;
            if (!int.TryParse(xyValue[1], out yCol))
                return null;
            // Each coordinate must lie between 0 and the grid's Rows or Cols count, and the count
            // itself is allowed. Anything outside that range returns null before the grid is asked
            // for the cell.
            if (xRow < 0 || xRow > DestGrid.Rows)
                return null;
            if (yCol < 0 || yCol > DestGrid.Cols)
                return null;
            // This line is reached only after both numbers have passed every check above.
            return DestGrid.Cell(xRow, yCol);
        }
        /// <summary>
        /// 将区域转化为表达式
        /// </summary>
        /// <param NAME="CurRange">输入的区域</param>
        internal static string ConvertRangeToString(Range CurRange)
        {
            // A null range gives an empty string, which ConvertRangeListToString leaves out of its
            // output.
            if (CurRange == null)
                return string.Empty;
            // The order is first row, first column, last row, last column, joined by a comma
            // literal equal to CSplitXYChar. Rows 2 to 4 and columns 1 to 3 give "2,1,4,3", the
            // form that ConvertStringToRange reads.
            return CurRange.FirstRow.ToString()
                + ',' + CurRange.FirstCol.ToString()
                + ',' + CurRange.LastRow.ToString()
                + ',' + CurRange.LastCol.ToString();
        }
        /// <summary>
        /// 将区域表达式转换为区域
        /// </summary>
        /// <param NAME="DestGrid">表格容器</param>
        /// <param NAME="RangeString">区域表达式</param>
        internal static Range ConvertStringToRange(Grid DestGrid, string RangeString)
        {
            // Exactly four comma-separated integers are required; three or five pieces return
            // null.
            string[] xyValue = RangeString.Split(CSplitXYChar);
            if (xyValue == null || xyValue.Length != 4)
                return null;
            int x1 = 0; int Y1 = 0; int X2 = 0; int Y2 = 0;
            if (!int.TryParse(xyValue[0], out x1))
                return null;
            if (!int.TryParse(xyValue[1], out Y1))
                return null;
            if (!int.TryParse(xyValue[2], out X2))
                return null;
            if (!int.TryParse(xyValue[3], out Y2))
                return null;
            // Both row bounds are checked against Rows and both column bounds against Cols, with
            // the same inclusive upper limit as ConvertStringToCell.
            if (x1 < 0 || x1 > DestGrid.Rows || X2 < 0 || X2 > DestGrid.Rows)
                return null;
            if (Y1 < 0 || Y1 > DestGrid.Cols || Y2 < 0 || Y2 > DestGrid.Cols)
                return null;
            // The first corner must not lie after the last. "4,1,2,3" returns null because row 4
            // is after row 2, so a range is never built from swapped corners.
            if (x1 > X2 || Y1 > Y2)
                return null;
            return DestGrid.Range(x1, Y1, X2, Y2);
        }
        /// <summary>
        /// 将坐标点队列ICellList转化为坐标点变换队列的表达式
        /// </summary>
        /// <param NAME="CurCellList"></param>
        internal static string ConvertCellListToString(List<Cell> CurCellList)
        {
            // Each entry gets a semicolon in front, and the leading one is cut off afterwards.
            // Cells (1,2) and (3,4) build ";1,2;3,4" and return "1,2;3,4". An empty list returns
            // an empty string, and a null list throws at the foreach.
            string ConvertString = string.Empty;
            foreach (Cell CurCell in CurCellList)
            {
                ConvertString = ConvertString + CSplitCellChar.ToString() + ConvertCellToString(CurCell);
            }
            // Substring(1) removes only the leading separator. A list holding a single null cell
            // builds ";" and ends as an empty string.
            if (ConvertString.Length > 0)
                ConvertString = ConvertString.Substring(1);
            return ConvertString;
        }
        /// <summary>
        /// 将坐标点队列的表达式转化坐标点队列ICellList
        /// </summary>
        /// <param NAME="DestGrid"></param>
        /// <param NAME="CellListString"></param>
        internal static List<Cell> ConvertStringToCellList(Grid DestGrid, string CellListString)
        {
            // Entries that do not parse or fall outside the grid are dropped, and the remaining
            // cells keep the order of the text. "1,2;x;3,4" gives two cells.
            List<Cell> ResultCellLsit = new List<Cell>();
            // An empty input reaches the loop as one empty piece, which ConvertStringToCell
            // rejects, so the result is an empty list. A null input throws here.
            string[] CellStringArray = CellListString.Split(CSplitCellChar);
            if (CellStringArray == null || CellStringArray.Length == 0)
                return ResultCellLsit;
            //进行转换操作
            for (int Index = 0; Index < CellStringArray.Length; Index++)
            {
                string CurCellString = CellStringArray[Index];
                Cell TempCell = ConvertStringToCell(DestGrid, CurCellString);
                if (TempCell != null)
                    ResultCellLsit.Add(TempCell);
            }
            return ResultCellLsit;
        }
        /// <summary>
        /// 将区域队列转化为字符串
        /// </summary>
        /// <param NAME="RangeList"></param>
        internal static string ConvertRangeListToString(List<Range> RangeList)
        {
            // Unlike the cell list, null ranges leave no empty slot, because empty strings are
            // skipped. Ranges (2,1)-(4,3) and (5,5)-(6,6) give "2,1,4,3;5,5,6,6".
            string ResultRangeListString = string.Empty;
            foreach (Range CurRange in RangeList)
            {
                string RangeString = ConvertRangeToString(CurRange);
                if (!string.IsNullOrEmpty(RangeString))
                    ResultRangeListString = ResultRangeListString + CSplitCellChar.ToString() + RangeString;
            }
            if (!string.IsNullOrEmpty(ResultRangeListString))
                ResultRangeListString = ResultRangeListString.Substring(1);

            return ResultRangeListString;
        }
        /// <summary>
        /// 将区域列表表达式转化为区域队列对象
        /// </summary>
        /// <param NAME="DestGrid"></param>
        /// <param NAME="RangeListString"></param>
        internal static List<Range> ConvertStringToRangeList(Grid DestGrid, string RangeListString)
        {
            // This works like ConvertStringToCellList: bad or out-of-grid entries are dropped
            // without notice and the rest keep their order.
            List<Range> ResultRangeList = new List<Range>();
            string[] RangeStringArray = RangeListString.Split(CSplitCellChar);
            if (RangeStringArray == null || RangeStringArray.Length == 0)
                return ResultRangeList;
            //进行转换操作
            for (int Index = 0; Index < RangeStringArray.Length; Index++)
            {
                string CurRangeString = RangeStringArray[Index];
                Range TempRange = ConvertStringToRange(DestGrid, CurRangeString);
                if (TempRange != null)
                    ResultRangeList.Add(TempRange);
            }
            return ResultRangeList;
        }
        /// <summary>
        /// 将Flex表格文件保存到二进制数组
        /// </summary>
        /// <param NAME="DestGrid"></param>
        /// <param NAME="FlexFileContent"></param>
        internal static bool SaveFlexFileToBlod(Grid DestGrid, out byte[] FlexFileContent)
        {
            // The out parameter must be set before any path returns. If an exception is thrown
            // before the file is read back, the caller gets this empty array together with false.
            FlexFileContent = new byte[0];
            try
            {
                // The temporary file lives in a Temp folder under the application base directory,
                // which is created on first use.
                string TempPath = AppDomain.CurrentDomain.BaseDirectory + "Temp";
                if (!System.IO.Directory.Exists(TempPath))
                    System.IO.Directory.CreateDirectory(TempPath);
                // The file is named by the tick count of the current time, so two calls in the
                // same tick would use the same name. The existence check below removes any
                // leftover file of that name first.
                string TempFile = System.DateTime.Now.Ticks.ToString() + ".flx";
                //首先删除该无意义文件
                if (System.IO.File.Exists(TempPath + "\\" + TempFile))
                    System.IO.File.Delete(TempPath + "\\" + TempFile);
                // The grid writes its own .flx format to disk, FileToBlod reads those bytes back,
                // and the file is deleted. The stored bytes are therefore exactly the grid's file
                // format.
                DestGrid.SaveFile(TempPath + "\\" + TempFile);
                FlexFileContent = WFPClientCommonUtil.FileToBlod(TempPath + "\\" + TempFile);
                System.IO.File.Delete(TempPath + "\\" + TempFile);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including directory creation or the grid save, returns false
                // instead of throwing.
                return false;
            }
        }
        /// <summary>
        /// 从二进制文件读取Flex表格的内容
        /// </summary>
        /// <param NAME="DestGrid"></param>
        /// <param NAME="FlexFileContent"></param>
        internal static bool LoadFlexFileFromBlod(Grid DestGrid, byte[] FlexFileContent)
        {
            try
            {
                // This reverses SaveFlexFileToBlod: the bytes are written to a .flx file named by
                // the tick count, the grid opens it, and the file is removed.
                string TempPath = AppDomain.CurrentDomain.BaseDirectory + "Temp";
                if (!System.IO.Directory.Exists(TempPath))
                    System.IO.Directory.CreateDirectory(TempPath);
                string TempFile = System.DateTime.Now.Ticks.ToString() + ".flx";
                //首先删除该无意义文件
                if (System.IO.File.Exists(TempPath + "\\" + TempFile))
                    System.IO.File.Delete(TempPath + "\\" + TempFile);
                // If the bytes cannot be written, false is returned before the grid is touched.
                if (!WFPClientCommonUtil.BlodToFile(FlexFileContent, TempPath + "\\" + TempFile))
                    return false;
                // The grid's own OpenFile result is returned, after the temporary file has been
                // deleted.
                bool Result = DestGrid.OpenFile(TempPath + "\\" + TempFile);
                System.IO.File.Delete(TempPath + "\\" + TempFile);
                return Result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// 删除在数据库中的记录单草稿表
        /// </summary>
        /// <param NAME="WorkFaceCode"></param>
        /// <param NAME="WorkLogID"></param>
        /// <param NAME="BoreUseType"></param>
        /// <param NAME="BoreGroupID"></param>
        internal static bool DeleteAllDraftSheetFromDB(string WorkFaceCode, int WorkLogID, EnumBoreUseType BoreUseType, int BoreGroupID)
        {
            try
            {
                // Draft rows are kept in one table and their update rows in another; both names
                // are resolved to full names here.
                string CurBaseDraftTableName = ZipClassName.GetLayerFullName(EnumLayerName.TN_WFPSheetDraftTable);
                string CurUpdateBaseTableName = ZipClassName.GetLayerFullName(EnumLayerName.TN_WFPSheetUpdateTable);
                using (SqlConnection CurSqlCon = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string CurSql;
                    // The four filters are bound as parameters, and every draft RID matching face,
                    // operation log, bore use type and group is collected.
                    CurSql = "SELECT RID FROM " + CurBaseDraftTableName + " WHERE FaceID=@FaceID  AND OperationLogID=@WorkLogID AND BoreUseType=@BoreUseType AND GroupID=@GroupID";
                    SqlCommand CurSqlCom = new SqlCommand(CurSql, CurSqlCon);
                    CurSqlCom.Parameters.Add("@FaceID", SqlDbType.VarChar).Value = WorkFaceCode;
                    CurSqlCom.Parameters.Add("@WorkLogID", SqlDbType.Int).Value = WorkLogID;
                    CurSqlCom.Parameters.Add("@BoreUseType", SqlDbType.Int).Value = (int)BoreUseType;
                    CurSqlCom.Parameters.Add("@GroupID", SqlDbType.Int).Value = BoreGroupID;
                    CurSqlCon.Open();
                    string SheetRIDList = string.Empty;
                    SqlDataReader CurResultReader = CurSqlCom.ExecuteReader();
                    while (CurResultReader.Read())
                    {
                        int CurRID = CurResultReader.GetInt32(0);
                        // RIDs are joined with a leading comma. RIDs 7 and 9 build ",7,9", which
                        // is trimmed to "7,9" below.
                        SheetRIDList = SheetRIDList + "," + CurRID.ToString();
                    }
                    CurResultReader.Close();
                    // When no draft matches, false is returned and nothing is deleted.
                    if (string.IsNullOrEmpty(SheetRIDList))
                    {
                        CurSqlCon.Close();
                        return false;
                    }
                    SheetRIDList = SheetRIDList.Substring(1);
                    // The RID list is built only from integers read from the database and is
                    // spliced into the IN clause as text. Update rows keyed by DraftRID are
                    // deleted before the draft rows they refer to.
                    CurSql = "DELETE FROM " + CurUpdateBaseTableName + " WHERE DraftRID IN (" + SheetRIDList + ")";
                    // The command object is reused, so its earlier parameters are cleared before
                    // the new text runs. The two deletes run as separate statements with no
                    // transaction around them.
                    CurSqlCom.Parameters.Clear();
                    CurSqlCom.CommandText = CurSql;
                    CurSqlCom.ExecuteNonQuery();

                    CurSql = "DELETE FROM " + CurBaseDraftTableName + " WHERE RID IN (" + SheetRIDList + ")";
                    CurSqlCom.Parameters.Clear();
                    CurSqlCom.CommandText = CurSql;
                    CurSqlCom.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods here, database errors are passed on to the caller
                // instead of being turned into false.
                throw ex;
            }
        }
        /// <summary>
        /// 将以前老表中的数据全部导入到新表中
        /// </summary>
        internal static bool MoveOldSheetToNewTable()
        {
            try
            {
                // Four tables take part. The area and draft tables are read, and the sheet and
                // update tables are emptied and then filled.
                string CurBaseAreaName = ZipClassName.GetLayerFullName(EnumLayerName.TN_WFPSheetAreaTable);
                string CurUpdateTableName = ZipClassName.GetLayerFullName(EnumLayerName.TN_WFPSheetUpdateTable);
                string CurSheetTableName = ZipClassName.GetLayerFullName(EnumLayerName.TN_WFPSheet);
                string CurDraftTableName = ZipClassName.GetLayerFullName(EnumLayerName.TN_WFPSheetDraftTable);
                using (SqlConnection CurSqlCon = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    //清空数据
                    string CurSql = "DELETE FROM " + CurSheetTableName+";DELETE FROM "+CurUpdateTableName;
                    SqlCommand CurSqlCom = new SqlCommand(CurSql, CurSqlCon);
                    CurSqlCon.Open();
                    // Both target tables are emptied in one batch first, so running the import
                    // again replaces the earlier results instead of adding to them.
                    CurSqlCom.ExecuteNonQuery();
                    //将Bases记录导入到SHEET表中
                    CurSql = "SELECT RID,FaceID,SourceSheet1,SourceSheet2,RcdTime,BoreCount FROM " + CurBaseAreaName;
                    // SheetType and CurBoreCount are added to the insert without values and are
                    // set for each sheet below.
                    string CurInsertSql = "INSERT INTO " + CurSheetTableName + "(GeneralRID,SheetType,SheetNum,CurBoreCount,SourceSheet,RcdTime) VALUES(@GeneralRID,@SheetType,@SheetNum,@CurBoreCount,@SourceSheet,@RcdTime)";
                    CurSqlCom = new SqlCommand(CurSql, CurSqlCon);
                    // This reader keeps CurSqlCon busy, so each insert opens its own connection. A
                    // SqlConnection with an open reader cannot run another command unless multiple
                    // active result sets are enabled.
                    SqlDataReader CurResultReader = CurSqlCom.ExecuteReader();
                    while (CurResultReader.Read())
                    {
                        string WorkFaceCode = CurResultReader.GetString(1);
                        WorkFaceBaseInfo CurFaceInfo = new WorkFaceBaseInfo(WorkFaceCode);
                        // Area rows with no first source sheet are skipped entirely.
                        if (CurResultReader.IsDBNull(2))
                            continue;
                        int UpperRID = CurResultReader.GetInt32(0);
                        byte[] CurSheet1 = (byte[])(CurResultReader.GetValue(2));
                        DateTime CurTime = CurResultReader.GetDateTime(4);
                        // A null BoreCount is stored as 0.
                        int CurBoreCount = CurResultReader.IsDBNull(5) ? 0 : CurResultReader.GetInt32(5);
                        //以序列号的方式插入
                        using (SqlConnection CurInsertSqlCon = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                        {
                            SqlCommand CurInsertSqlCom = new SqlCommand(CurInsertSql, CurInsertSqlCon);
                            CurInsertSqlCon.Open();
                            CurInsertSqlCom.Parameters.Add("@GeneralRID", SqlDbType.Int).Value = UpperRID;
                            CurInsertSqlCom.Parameters.Add("@SheetType", SqlDbType.Int);
                            CurInsertSqlCom.Parameters.Add("@SheetNum", SqlDbType.Int).Value = 1;
                            CurInsertSqlCom.Parameters.Add("@CurBoreCount", SqlDbType.Int);
                            CurInsertSqlCom.Parameters.Add("@SourceSheet", SqlDbType.Image).Value = CurSheet1;
                            CurInsertSqlCom.Parameters.Add("@RcdTime", SqlDbType.SmallDateTime).Value = CurTime;
                            // A non-coal face gets one DugFaceSheet row carrying the area's bore
                            // count. A coal face gets a CoalFaceHeadSheet row as sheet 1 with bore
                            // count 0, and also a CoalFaceFootSheet row as sheet 2 when
                            // SourceSheet2 is present.
                            if (CurFaceInfo.WorkFaceType != EnumWorkFaceType.CoalFace)
                            {
                                EnumOutburstSheetType CurSheetType = EnumOutburstSheetType.DugFaceSheet;
                                CurInsertSqlCom.Parameters["@SheetType"].Value = (int)CurSheetType;
                                CurInsertSqlCom.Parameters["@CurBoreCount"].Value = CurBoreCount;
                                CurInsertSqlCom.ExecuteNonQuery();
                            }
                            else 
                            {
                                EnumOutburstSheetType CurSheetType = EnumOutburstSheetType.CoalFaceHeadSheet;
                                CurInsertSqlCom.Parameters["@SheetType"].Value = (int)CurSheetType;
                                CurInsertSqlCom.Parameters["@CurBoreCount"].Value = 0;
                                CurInsertSqlCom.ExecuteNonQuery();
                                // The same command runs again with its parameter values replaced,
                                // which produces the second row.
                                if (!CurResultReader.IsDBNull(3))
                                {
                                    CurSheet1 = (byte[])(CurResultReader.GetValue(3));
                                    CurSheetType = EnumOutburstSheetType.CoalFaceFootSheet;
                                    CurInsertSqlCom.Parameters["@SheetType"].Value = (int)CurSheetType;
                                    CurInsertSqlCom.Parameters["@SourceSheet"].Value = CurSheet1;
                                    CurInsertSqlCom.Parameters["@SheetNum"].Value = 2;
                                    CurInsertSqlCom.Parameters["@CurBoreCount"].Value = 0;
                                    CurInsertSqlCom.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    // The first reader must be closed before the shared command runs the draft
                    // query on the same connection.
                    CurResultReader.Close();
                    //将Drafts记录导入到UPDATE表中
                    CurSql = "SELECT RID,BoreCount1,BoreCount2,SourceSheet1,SourceSheet2,InputCell1,InputCell2,NoInputRange1,NoInputRange2,RcdTime,FaceID FROM " + CurDraftTableName;
                    // Draft rows are copied into the update table with their input-cell and
                    // no-input-range text. Null text columns become empty strings.
                    CurInsertSql = "INSERT INTO " + CurUpdateTableName + "(DraftRID,SheetType,SheetNum,CurBoreCount,SourceSheet,InputCellList,NoInputRange,RcdTime) VALUES(@DraftRID,@SheetType,@SheetNum,@CurBoreCount,@SourceSheet,@InputCellList,@NoInputRange,@RcdTime)";
                    CurSqlCom.CommandText = CurSql;
                    CurResultReader = CurSqlCom.ExecuteReader();
                    while (CurResultReader.Read())
                    {
                        // Drafts with no first source sheet are skipped.
                        if (CurResultReader.IsDBNull(3))
                            continue;
                        string WorkFaceCode = CurResultReader.GetString(10);
                        WorkFaceBaseInfo CurFaceInfo = new WorkFaceBaseInfo(WorkFaceCode);
                        int DraftRID = CurResultReader.GetInt32(0);
                        int CurBoreCount = CurResultReader.GetInt32(1);
                        byte[] CurSheet1 = (byte[])(CurResultReader.GetValue(3));
                        string CurInputCellList =  CurResultReader.IsDBNull(5)?"":CurResultReader.GetString(5);
                        string CurNoInputRange = CurResultReader.IsDBNull(7) ? "" : CurResultReader.GetString(7);
                        DateTime CurTime = CurResultReader.GetDateTime(9);
                        //以序列号的方式插入
                        using (SqlConnection CurInsertSqlCon = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                        {
                            SqlCommand CurInsertSqlCom = new SqlCommand(CurInsertSql, CurInsertSqlCon);
                            CurInsertSqlCon.Open();
                            CurInsertSqlCom.Parameters.Add("@DraftRID", SqlDbType.Int).Value = DraftRID;
                            CurInsertSqlCom.Parameters.Add("@SheetType", SqlDbType.Int);
                            // Rows built from drafts start at SheetNum 0, while rows built from
                            // the area table start at 1.
                            CurInsertSqlCom.Parameters.Add("@SheetNum", SqlDbType.Int).Value = 0;
                            CurInsertSqlCom.Parameters.Add("@CurBoreCount", SqlDbType.Int).Value = CurBoreCount;
                            CurInsertSqlCom.Parameters.Add("@SourceSheet", SqlDbType.Image).Value = CurSheet1;
                            CurInsertSqlCom.Parameters.Add("@InputCellList", SqlDbType.VarChar).Value = CurInputCellList;
                            CurInsertSqlCom.Parameters.Add("@NoInputRange", SqlDbType.VarChar).Value = CurNoInputRange;
                            CurInsertSqlCom.Parameters.Add("@RcdTime", SqlDbType.SmallDateTime).Value = CurTime;
                            // SheetType is written here as the plain integers 1, 2 and 8, not
                            // through EnumOutburstSheetType. A non-coal face inserts one row of
                            // type 1. A coal face inserts type 2 for the first sheet and, when
                            // SourceSheet2 exists, a type 8 row with SheetNum 1 built from the
                            // second set of columns.
                            if (CurFaceInfo.WorkFaceType != EnumWorkFaceType.CoalFace)
                            {
                                
                                CurInsertSqlCom.Parameters["@SheetType"].Value = 1;
                                CurInsertSqlCom. ExecuteNonQuery();
                            }
                            else
                            {
                                CurInsertSqlCom.Parameters["@SheetType"].Value = 2;
                                CurInsertSqlCom.ExecuteNonQuery();
                                // This continue leaves the using block, which disposes the insert
                                // connection, and moves on to the next draft when there is no
                                // second sheet.
                                if (CurResultReader.IsDBNull(4)) continue;
                                CurBoreCount = CurResultReader.GetInt32(2);
                                CurSheet1 = (byte[])(CurResultReader.GetValue(4));
                                CurInputCellList = CurResultReader.IsDBNull(6) ? "" : CurResultReader.GetString(6);
                                CurNoInputRange = CurResultReader.IsDBNull(8) ? "" : CurResultReader.GetString(8);
                                CurInsertSqlCom.Parameters["@SheetType"].Value = 8;
                                CurInsertSqlCom.Parameters["@SheetNum"].Value = 1;
                                CurInsertSqlCom.Parameters["@CurBoreCount"].Value = CurBoreCount;
                                CurInsertSqlCom.Parameters["@SourceSheet"].Value = CurSheet1;
                                CurInsertSqlCom.Parameters["@InputCellList"].Value = CurInputCellList;
                                CurInsertSqlCom.Parameters["@NoInputRange"].Value = CurNoInputRange;
                                CurInsertSqlCom.ExecuteNonQuery();
                            }
                        }
                    }

                }
                // The success message box is shown by this method itself, after both connections
                // have been disposed.
                MessageBox.Show("将旧表数据导入到新表成功");
                return true;
            }
            catch (Exception ex)
            {
                // Any error returns false with no message. Statements that already ran are not
                // undone, since no transaction is used.
                return false;
            }
        }
    }
}

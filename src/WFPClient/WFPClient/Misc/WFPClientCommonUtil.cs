/*
 * Provides small client helpers. One pulls a DataTable out of a DataGridView's data source; the
 * other two move bytes between a file and an array. On failure they return null or false instead
 * of throwing. FileToBlod and BlodToFile are the read and write halves that OutburstSheetUtil uses
 * for its temporary grid files.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 工作面突出危险性预测客户端公用的工具类
    /// </summary>
    class WFPClientCommonUtil
    {
        /// <summary>
        /// 将DataGridView的DataSource拆分为DataTable类型，目前支持的DataGridView的数据源有：DataSet、DataView和DataTable
        /// </summary>
        public static DataTable GetDataTableFromGrid(DataGridView dg)
        {
            // Matching on the exact type name or on the direct base type lets a class derived one
            // level from DataSet, DataTable and the other listed types pass. Deeper subclasses and
            // unknown sources give null, and a null DataSource throws.
            string typeName = dg.DataSource.GetType().ToString();
            string baseTypeName = dg.DataSource.GetType().BaseType.FullName;
            DataSet set;
            DataTable tab;
            if (typeName == "System.Data.DataSet" || baseTypeName == "System.Data.DataSet")
            {
                set = (DataSet)dg.DataSource;
                // For DataSet and DataViewManager sources, only the first table is returned.
                tab = set.Tables[0];
            }
            else if (typeName == "System.Data.DataViewManager" || baseTypeName == "System.Data.DataViewManager")
            {
                set = ((DataViewManager)dg.DataSource).DataSet;
                tab = set.Tables[0];
            }
            else if (typeName == "System.Data.DataTable" || baseTypeName == "System.Data.DataTable")
            {
                tab = (DataTable)dg.DataSource;
            }
            else if (typeName == "System.Data.DataView" || baseTypeName == "System.Data.DataView")
                tab = ((DataView)dg.DataSource).Table;
            else
                tab = null;
            return tab;
        }
        /// <summary>
        /// 将一个文件的转化为二进制字符串
        /// </summary>
        public static byte[] FileToBlod(string FilePath)
        {
            try
            {
                using (System.IO.FileStream CurFileStream = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader binReader = new BinaryReader(CurFileStream);
                    if (!File.Exists(FilePath))
                    {
                        return null;
                    }
                    // The whole file is read in one call. Convert.ToInt32 throws for lengths above
                    // int.MaxValue, and the catch turns that into null.
                    byte[] fileContent = binReader.ReadBytes(Convert.ToInt32(CurFileStream.Length));
                    binReader.Close();
                    CurFileStream.Close();
                    return fileContent;
                }
            }
            catch (Exception ex)
            {
                // Missing files and read errors both end here and return null.
                return null;
            }
        }
        /// <summary>
        /// 将二进制字符串转化为一个文件
        /// </summary>
        public static bool BlodToFile(byte[] FileContent, string FilePath)
        {
            try
            {
                // An existing file is deleted first because FileMode.CreateNew throws if the file
                // already exists.
                if (File.Exists(FilePath))
                    File.Delete(FilePath);
                using (System.IO.FileStream CurFileStream = new FileStream(FilePath, FileMode.CreateNew, FileAccess.Write))
                {
                    BinaryWriter CurBinWriter = new BinaryWriter(CurFileStream);
                    CurBinWriter.Write(FileContent);
                    CurBinWriter.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                // A null array or an I/O error returns false.
                return false;
            }
        }
    }
}

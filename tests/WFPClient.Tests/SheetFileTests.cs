/*
 * Checks that writing bytes over a longer existing file leaves exactly those bytes, that reading
 * gives them back, and that reading a deleted file gives null.
 */
using System;
using System.IO;
using IXVOTEC.MSRP.WFPClient;
using Xunit;

namespace WFPClient.Tests
{
    public class SheetFileTests
    {
        [Fact]
        public void SheetFileGoesToBytesAndBackOverAnOldFile()
        {
            string file = Path.GetTempFileName();
            try
            {
                // Longer old content shows whether the write replaces the whole file.
                File.WriteAllText(file, "an older and longer sheet file");
                byte[] sheet = new byte[] { 1, 2, 3, 0, 255 };
                Assert.True(WFPClientCommonUtil.BlodToFile(sheet, file));
                Assert.Equal(sheet, WFPClientCommonUtil.FileToBlod(file));
            }
            finally { File.Delete(file); }
            Assert.Null(WFPClientCommonUtil.FileToBlod(file));
        }
    }
}

using System.Windows.Forms;
namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 起吊窗口类型
    /// </summary>
    public enum EnumOutburstSheetType
    {
        //已掘工作面 
        DugFaceSheet = 0x1,
        //采掘对头工作面
        CoalFaceHeadSheet = 0x2,
        //采掘对尾工作面
        CoalFaceFootSheet = 0x8
    }
}

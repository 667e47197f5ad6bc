using System.Windows.Forms;
namespace IXVOTEC.MSRP.WFPClient
{
   /// <summary>
   /// AllSaveDraft has its own value 4; it is not AutoSaveDraft | ManSaveDraft, which is 3.
   /// </summary>
   public enum EnumOutburstDraftSheetType 
    {
        /// <summary>
        /// 系统自动保存
        /// </summary>
        AutoSaveDraft=0x1,
        /// <summary>
        /// 人工保存
        /// </summary>
        ManSaveDraft = 0x2,
        /// <summary>
        /// 两者都有
        /// </summary>
        AllSaveDraft = 0x4

       


   }
}

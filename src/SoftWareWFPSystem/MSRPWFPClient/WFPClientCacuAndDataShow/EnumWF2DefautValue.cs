/*
 * Declares the checkbox-checked callback for the drainage forecast input window and the choices of
 * default value for missing indicators, numbered 3 to 8.
 */
using IXVOTEC.MSRP.WFPCommon ;
namespace IXVOTEC.MSRP.WFPClient
{
 /// <summary>
 /// 用于抽放预测工作面输入窗口--消息传递
 /// </summary>
   internal delegate void EVENT_CheckBoxItemChecked(object pItem);

   /// <summary>
   /// 缺失指标的默认值类型
   /// </summary>
   public enum EnumWF2DefautValue
   {
       K1Andh2=3,
       K1AndS=4,
       h2AndS= 5,
       MaxKAndh2 = 6,
       KminUsc = 7,
       HUscmax = 8
   }
}

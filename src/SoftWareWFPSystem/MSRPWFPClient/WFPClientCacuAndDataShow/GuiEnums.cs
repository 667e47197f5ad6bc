/*
 * Groups the small enums used by the indicator calculation and display code, each with explicit
 * values.
 */
namespace IXVOTEC.MSRP.WFPClient
{
   public enum EnumBoreDescriptType
   {
       BoreInfo = 0,
       GasInfo = 1
   }

   internal enum EnumBoreUpdateType
   {
       /// <summary>
       /// Add, Modify, Delete and NotUpdate are distinct powers of two (1, 2, 4, 8).
       /// </summary>
       Add = 1,
       Modify = 2,
       Delete = 4,
       NotUpdate = 8
   }

   public enum EnumGALDataDisplayType
   {
       ItemDataViewDisp = 1,
       ItemChartDisp = 5,
       ItemAllDisp = 9
   }

   public enum EnumGALType
   {
       ItemDugInfo = 10,
       ItemTime = 11
   }

   public enum EnumGuiDataType
   {
       ItemChartData = 1,
       ItemDataTable = 2
   }

   public enum EnumGuiValueType
   {
       PrewarningResult = 0,
       WorkFaceBoreData = 1
   }

   internal enum EnumGuiWKFaceTunlState
   {
       /// <summary>
       /// ItemWTunl is 2 and ItemMTunl is 1, so declaration order does not follow numeric order.
       /// </summary>
       ItemWTunl = 2,
       ItemMTunl = 1
   }
}

/*
 * Relays calculation results and UI selections between parts of the client. A sender calls one of
 * the Fun methods, and each raises the matching event with its arguments passed through unchanged.
 * Every raise sits inside a try with an empty catch. A null event (no subscribers) or a throwing
 * handler is therefore swallowed, and the caller sees no error. FunGetCurrentData is the only
 * method that returns a value: the handler's result, or null when the raise fails.
 */
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using IXVOTEC.MSRP.MetadataLib;
namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 指标计算输入样本数据消息通知接口类
    /// </summary>
   internal class GuiCaculateMessagePath : IGuiCaculateMessagePath
   {

       #region IGuiCaculateMessagePath 成员

       /// <summary>
       /// Field-like events stay null until something subscribes; raising one before that throws
       /// NullReferenceException, which the surrounding catch hides.
       /// </summary>
       public event EVENT_GuidInfoReceiver ON_GuidColReceived;

      public void FunSendTunnlCode(SortedList TunnlInfoCol)
      {
          try
          {
              // If one subscriber throws, the remaining handlers in the invocation list are
              // skipped and the exception is dropped.
              this.ON_TunnlCodeReceived(TunnlInfoCol);
          }
          catch
          { }
      }

      public void FunSendGuidInfoCol(SortedList GuidCol)
      {
          try
          {
              this.ON_GuidColReceived(GuidCol);
          }
          catch
          {}
      }

      public event EVENT_TunnlCodeReceiver ON_TunnlCodeReceived;

      public event EVENT_GuiAndTunlCodeReceiver On_TunlCodeAndGuiCodeReceived;

      public event EVENT_GuiSearchResultReceiver ON_GuiSearchResultReceived;

      public event EVENT_DugInfoSelect ON_DugInfoSelect;

      public event EVENT_GuiDisplayStyleChange ON_DispStyleChange;

      public event EVENT_PrintDataGeter ON_PrintDataSended;

      public event EVENT_SelectTunlFeature ON_TunlFeatureSelecting;

      public event EVENT_WKFaceTunlTypeSelectChanged On_TunlTypeSelectedChanged;

      public void FunSendGuiAndTunlCode(SortedList WKCodeCol,SortedList GuiCol, SortedList TunlCodeCol, EnumGuiValueType CurGuiValueType)
      {
          try
          { 
              this.On_TunlCodeAndGuiCodeReceived (WKCodeCol,GuiCol, TunlCodeCol,CurGuiValueType);
          }
          catch
          { }
      }

      public void FunSendSearchWKFaceGuiReult(GuiWKFaceBaseInfo pWKFaceBaseInfo)
      {
          try
          {
              ON_GuiSearchResultReceived(pWKFaceBaseInfo); 
          }
          catch
          {}
      }

      public void FunSendSelectDugInfo(IGuiDugInfo  pDugLogInfo,GuiWKFaceBaseInfo  pWKFaceInfo, bool WindTunlSelected)
      { 
         try
          {
              ON_DugInfoSelect(pDugLogInfo,pWKFaceInfo , WindTunlSelected);

          }
          catch
          {}
      }

      public void FunSendDispTypeChangeMessage(EnumGALDataDisplayType ItemDispType)
      {
          try
          {
              ON_DispStyleChange(ItemDispType);
          }
          catch
          { }
      }

      public object FunGetCurrentData(EnumGuiDataType pItemDataType)
      {
          try
          {
              // With several subscribers, only the last handler's return value comes back; with
              // none, the call throws and null is returned.
              return ON_PrintDataSended(pItemDataType);
          }
          catch
          { return null; }
      }

      public void FunSelectTunlFeature(int TunlOID)
      {
          try
          {
             // The OID is passed as given; no check that such a feature exists is made here.
             ON_TunlFeatureSelecting (TunlOID); 
          }
          catch
          { }
      }

      public void FunSetWKFaceTunnlSelectChanged(EnumGuiWKFaceTunlState pItemTunnlState)
      {
          try
          {
              On_TunlTypeSelectedChanged(pItemTunnlState);
          }
          catch
          { }
      }
      #endregion
   }
}

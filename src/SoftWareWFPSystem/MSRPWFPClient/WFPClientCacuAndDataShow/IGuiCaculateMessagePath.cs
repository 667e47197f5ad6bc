using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using IXVOTEC.MSRP.MetadataLib ;
namespace IXVOTEC.MSRP.WFPClient
{
   /// <summary>
   /// These delegates are internal, as is the interface whose events use them; a public type could
   /// not expose them in public members.
   /// </summary>
   internal delegate void EVENT_DugInfoSelect(IGuiDugInfo pDugLogInfo,GuiWKFaceBaseInfo pWKFaceInfo, bool WindTunlSelected);
   internal delegate void EVENT_GuiDisplayStyleChange(EnumGALDataDisplayType pCurrentDispType);
   /// <summary>
   /// The argument is a non-generic SortedList, so keys must compare with each other; inserting
   /// keys of mixed types throws.
   /// </summary>
   internal delegate void EVENT_GuidInfoReceiver(SortedList GuidCol);
   internal delegate void EVENT_GuiSearchResultReceiver(GuiWKFaceBaseInfo pWKFaceRelationInfo);
   internal delegate void EVENT_TunnlCodeReceiver(SortedList strTunnlCode);
   /// <summary>
   /// All three collections are untyped SortedList, so key and value types are not checked at
   /// compile time and each handler must cast entries itself.
   /// </summary>
   internal delegate void EVENT_GuiAndTunlCodeReceiver(SortedList WKFaceCodeCol,SortedList GuiCodeCol,SortedList RelationTunlIDCol,EnumGuiValueType CurGuiValueType);
   /// <summary>
   /// The only delegate here that returns a value. When several handlers are attached, invoking it
   /// yields only the last handler's result.
   /// </summary>
   internal delegate object EVENT_PrintDataGeter(EnumGuiDataType pItemDataType);
   internal delegate void EVENT_SelectTunlFeature(int TunlOID);
   /// <summary>
   /// Takes EnumGuiWKFaceTunlState, where ItemMTunl is 1 and ItemWTunl is 2.
   /// </summary>
   internal delegate void EVENT_WKFaceTunlTypeSelectChanged(EnumGuiWKFaceTunlState pItemTunnlType);
   internal delegate void EVENT_TunnlTypeSelectChanged(EnumGuiWKFaceTunlState pItemWKFaceTunnlState);
   /// <summary>
   /// Public, unlike the rest, so public types may use it. It carries the X and Y of the clicked
   /// chart point together with GuiID.
   /// </summary>
   public delegate void EVENT_GuiChartLineVerticClieck(double XValue, double YValue, int GuiID);
    /// <summary>
    /// 统一管理通过计算得到的预测指标的消息传递
    /// 说明： 指标计算类到抽放计算显示处理界面支部类(bll层到处理界面层)
    /// </summary>
   internal interface  IGuiCaculateMessagePath
    {          /// <summary>
        ///指标通知事件 
        /// </summary>  
        event EVENT_GuidInfoReceiver ON_GuidColReceived;

        /// <summary>
        ///巷道信息通知事件
        /// </summary>
        event EVENT_TunnlCodeReceiver ON_TunnlCodeReceived;
      
      /// <summary>
        ///巷道与指标信息通知事件
        /// </summary>
        event EVENT_GuiAndTunlCodeReceiver On_TunlCodeAndGuiCodeReceived;

        /// <summary>
        ///指标检索结果通知事件
        /// </summary>
        event EVENT_GuiSearchResultReceiver  ON_GuiSearchResultReceived;

        /// <summary>
        ///掘进巷道终止信息选择改变通知事件
        /// </summary>
        event EVENT_DugInfoSelect ON_DugInfoSelect;

        /// <summary>
        ///更改图表与文字显示事件
        /// </summary>
        event EVENT_GuiDisplayStyleChange ON_DispStyleChange;

        /// <summary>
        ///打印数据发送事件
        /// </summary>
        event EVENT_PrintDataGeter ON_PrintDataSended;

        /// <summary>
        ///设置空间要素为选中状态事件
        /// </summary>
        event EVENT_SelectTunlFeature ON_TunlFeatureSelecting;

        /// <summary>
        ///设置工作面与风巷类型改变通知事件
        /// </summary>
        event EVENT_WKFaceTunlTypeSelectChanged On_TunlTypeSelectedChanged;


        /// <summary>
        /// 发送巷道编码消息
        /// </summary>
        /// <param name="TunnlInfoCol">巷道编码集合</param>
        void FunSendTunnlCode(SortedList TunnlInfoCol);
        /// <summary>
        /// 发送指标消息
        /// </summary>
        /// <param name="GuidCol">指标集合</param>
        void FunSendGuidInfoCol(SortedList GuidCol);
        /// <summary>
        /// 发送巷道编码
        /// </summary>
        /// <param name="WKFaceeCol">工作面编码集合</param>
        /// <param name="GuiCol">指标集合</param>
        /// <param name="TunlCodeCol">巷道编码</param>
        /// <param name="CurGuiValueType">指标类型</param>
        void FunSendGuiAndTunlCode(SortedList WKFaceeCol,SortedList GuiCol, SortedList TunlCodeCol,EnumGuiValueType CurGuiValueType);
        /// <summary>
        /// 发送检索结果
        /// </summary>
        /// <param name="pWKFaceBaseInfo">工作面基本信息</param>
        void FunSendSearchWKFaceGuiReult(GuiWKFaceBaseInfo pWKFaceBaseInfo);
        /// <summary>
        /// 发送掘进日志选择发生了改变
        /// </summary>
        /// <param name="pDugLogInfo">巷道掘进日志</param>
        /// <param name="pWKFaceInfo">工作面信息</param>
        /// <param name="WindTunlSelected"> //风巷是否被选中</param>
        void FunSendSelectDugInfo(IGuiDugInfo pDugLogInfo,GuiWKFaceBaseInfo pWKFaceInfo, bool WindTunlSelected);
        /// <summary>
        /// 发送显示方式改变信息
        /// </summary>
        /// <param name="ItemDispType">显示方式</param>
        void FunSendDispTypeChangeMessage(EnumGALDataDisplayType ItemDispType);

        /// <summary>
        /// 响应数据获取请求
        /// </summary>
        /// <param name="pItemDataType">数据类型</param>
        /// <returns>获取的数据</returns>
        object FunGetCurrentData(EnumGuiDataType pItemDataType);

        /// <summary>
        /// 发送空间要素设置为选中状态
        /// </summary>
        /// <param name="TunlOID">空间要素OID</param>
        void FunSelectTunlFeature(int TunlOID);
        
        /// <summary>
        /// 发送工作面与风巷类型选择发生了改变
        /// </summary>
        /// <param name="pItemTunnlState">设计巷道类型</param>
        void FunSetWKFaceTunnlSelectChanged(EnumGuiWKFaceTunlState pItemTunnlState);
    }
      
  

    
}

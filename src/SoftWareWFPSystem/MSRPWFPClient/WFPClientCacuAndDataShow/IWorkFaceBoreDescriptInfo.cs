/*
 * Describes what is known about a work face's boreholes and the forecast built on them. Most of it
 * is read-only properties, plus BuildDescription for a text summary. The two calculated indicator
 * maxima are the only settable members, so every implementer must accept writes to them.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.WFPCommon ;
namespace IXVOTEC.MSRP.WFPClient
{
   public  interface IWorkFaceBoreDescriptInfo
   {
        //所有的钻孔参数信息
       SortedList<int,WorkFaceBoreInfo> AllBoreInfoList{get;}
     
       /// <summary>
       /// 钻孔数
       /// </summary>
       int BoreCount { get; }
        /// <summary>
       /// 封孔时间
       /// </summary>
       DateTime BoreFinishDate { get; }
       /// <summary>
       /// 取得所有钻孔使用类型
       /// </summary>
       EnumBoreUseType BoreUseType { get; }

         //取得工作面描述信息
       string BuildDescription();

       //第一 指标最大值
       double CalcFirstGuiMaxValue { get; set; }

        //第二 指标最大值
       double CalcSecondGuiMaxValue { get; set; }

       //钻孔拉动量典型统计信息
       SortedList<string,BoreDescriptItemInfo> DescriptItemList{get;}
       //预测 所用 的指标列表
       //根据该表可获得预测的指标类型--抽放验证指标或预测指标
       SortedList<string,WFPGuiBaseInfo> UsedGuiInfoList { get; }

        //工作面基本信息描述
        WorkFaceBaseInfo WorkFaceBaseInfo { get;}


        /// <summary>
        /// The property has the same name as its type, WFPSheetInputValue, and exposes that sheet's
        /// input values read-only.
        /// </summary>
        WFPSheetInputValue WFPSheetInputValue{get;}
   }
}

/*
 * Builds a description of a work face's boreholes by filling a text template with measured values.
 * The constructor stores the bore list and the two measured maxima. It builds a template
 * containing four placeholder tokens, indexes the work face's indicators by upper-cased English
 * name, and then creates one description item per token. BuildDescription later walks those items
 * in key order, formats each item's value, and swaps it in for the item's token. The two
 * Calc...MaxValue setters update both the stored maximum and its item, so a later BuildDescription
 * call uses the new value.
 */
using System;
using System.Collections.Generic;

using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.MetadataLib;

namespace IXVOTEC.MSRP.WFPClient
{
    public class CoalFaceBoreDescriptInfo : IWorkFaceBoreDescriptInfo
    {
        /// <summary>
        /// Description text with the four token constants embedded in it. BuildDescription replaces
        /// each token with the formatted value of the item whose ItemName equals that token.
        /// </summary>
        private string CBoreDescriptTemplet = string.Empty;

        /// <summary>
        /// Each constant serves as a placeholder in the template and as a key in
        /// m_BoreDescriptItemList. BlockPipe and GasGush are also looked up, upper-cased, among the
        /// work face's indicators.
        /// </summary>
        internal const string CBlockPipe = "BlockPipe";
        internal const string CGasGush = "GasGush";
        internal const string CInputFirstGuiMax = "InputMaxK1";
        internal const string CInputSecondGuiMax = "InputMaxS";

        WorkFaceBaseInfo m_CurWorkFaceInfo = null;          
        SortedList<int, WorkFaceBoreInfo> m_AllBoreInfoList = null;         
        /// <summary>
        /// Keyed by GuiEnName converted to upper case, so indicator names that differ only in case
        /// share one entry.
        /// </summary>
        SortedList<string, WFPGuiBaseInfo> m_UsedGuiInfoList = null;           
        EnumBoreUseType m_BoreUseType;       
        DateTime m_BoreFinishDate;         
        double m_FirstGuiMaxValue = 0d;         
        double m_SecondGuiMaxValue = 0d;         
        SortedList<string, BoreDescriptItemInfo> m_BoreDescriptItemList = null;
        /// <summary>
        /// The constructor replaces this default with the caller's value, whose names and units
        /// fill the template.
        /// </summary>
        WFPSheetInputValue m_WFPSheetInputValue = new WFPSheetInputValue(EnumWF2DefautValue.K1Andh2);

        public CoalFaceBoreDescriptInfo(WorkFaceBaseInfo CurWorkFaceInfo, SortedList<int,WorkFaceBoreInfo> AllBoreInfoList,
            EnumBoreUseType BoreUseType, DateTime BoreFinishDate,
             double CalcMaxK1, double CalcMaxS, WFPSheetInputValue CurWF2Value)
        {
            m_CurWorkFaceInfo = CurWorkFaceInfo;
            m_AllBoreInfoList = AllBoreInfoList;
            m_BoreUseType = BoreUseType;
            m_BoreFinishDate = BoreFinishDate;
            m_FirstGuiMaxValue = CalcMaxK1;
            m_SecondGuiMaxValue = CalcMaxS;
            m_WFPSheetInputValue = CurWF2Value;

            // The names and units are fixed into the template text here, so the template keeps the
            // units of the value passed in even if m_WFPSheetInputValue is later handled
            // elsewhere.
            CBoreDescriptTemplet = "在打钻过程中" + CBlockPipe + "卡钻现象，" + CGasGush
                + "喷孔现象；测得最大" + CurWF2Value.FirstGuiEnName + "值" + CInputFirstGuiMax + CurWF2Value.FirstGuiUnit
                + "，最大" + CurWF2Value.SecondGuiEnName + "值" + CInputSecondGuiMax + CurWF2Value.SecondGuiUnit;


            WFPCommon.WFPWorkFaceBaseInfo tmp = new WFPCommon.WFPWorkFaceBaseInfo(CurWorkFaceInfo.WorkFaceCode);
            // Indicator list for this work face, fetched through a new WFPWorkFaceBaseInfo built
            // from the work face code.
            List<WFPGuiBaseInfo> AllGuiInfo = tmp.GetAllGuiInfo(true);

            //整理指标的列表
            m_UsedGuiInfoList = new SortedList<string, WFPGuiBaseInfo>();
            // This list must be filled before BuildDescriptItemList runs, because that method
            // checks it to decide whether BlockPipe and GasGush take part in the forecast.
            foreach (WFPGuiBaseInfo one in AllGuiInfo)
            {
                // When two indicators have the same upper-cased name, the first one is kept and
                // later ones are skipped.
                if (!m_UsedGuiInfoList.ContainsKey(one.GuiEnName.ToUpper())) m_UsedGuiInfoList.Add(one.GuiEnName.ToUpper(), one);
            }

            //生成描述列表
            m_BoreDescriptItemList = BuildDescriptItemList(m_CurWorkFaceInfo, m_AllBoreInfoList);      
        }
        #region IWorkFaceBoreDescriptInfo 成员

        public string BuildDescription()
        {
            //生成工作面钻孔瓦斯地质说明的描述
            string rLine = CBoreDescriptTemplet;
            try
            {
                // Items are visited in SortedList key order, and each replacement acts on the text
                // produced by the previous ones.
                for (int k = 0; k < m_BoreDescriptItemList.Count; k++)
                {                    
                    string rStr = string.Empty;
                    // An item whose ItemName does not appear in the current text is skipped and
                    // leaves the text unchanged.
                    BoreDescriptItemInfo one = m_BoreDescriptItemList.Values[k];
               
                    //如果这个描述项不在模板库里，就不需要替换
                    if (!rLine.Contains(one.ItemName)) continue;

                    //整理这个值需要的描述
                    if (one.UseToForecast == false)
                    {
                        // Plain items are formatted by value type: a bool becomes 有 or 无, and
                        // anything else falls through to ToString.
                        if (one.ValueType == typeof(bool))
                        {
                            rStr = ((bool)one.WorkFaceValue)? "有" : "无";
                        }
                        else if (one.ValueType == typeof(double))
                        {
                            // Doubles always show three decimals; for example 0.25 becomes
                            // "0.250".
                            rStr = ((double)one.WorkFaceValue).ToString("0.000");
                        }
                        else if (one.ValueType == typeof(int) || one.ValueType == typeof(short))
                            rStr = one.WorkFaceValue.ToString();
                        else
                            rStr = one.WorkFaceValue.ToString();
                    }
                    else
                    {
                        // Forecast items are formatted according to their linked indicator:
                        // numeric or qualitative, single value or one value per bore.
                        WFPGuiBaseInfo relateGui = one.RelateGuiInfo;

                        if (relateGui.GuiPropertyType == EnumGuiPropertyType.Numerical)
                        {
                            if (relateGui.GuiDimensionType == EnumGuiDimensionType.Single)
                                rStr = one.WorkFaceValue.ToString();
                            else
                            {
                                rStr = "";
                                //整理这个指标的每个孔的取值
                                foreach (KeyValuePair<int, object> tmp3 in one.BoreValueList)
                                {
                                    // BoreValueList keys are keys of m_AllBoreInfoList, and each
                                    // one is mapped to the bore's own number. For example, {3:
                                    // 0.5, 7: 0.6}, where those bores are numbered 1 and 2, builds
                                    // ",1号孔0.5,2号孔0.6". A key missing from m_AllBoreInfoList
                                    // throws, and the catch then returns the text as it stands.
                                    int boreNum = m_AllBoreInfoList[tmp3.Key].BoreNum;
                                    rStr = rStr + "," + boreNum + "号孔" + tmp3.Value;
                                }
                                // Drops the leading comma added before the first entry; with no
                                // bores the result stays empty.
                                if (rStr.Length > 0) rStr = rStr.Substring(1);
                            }
                        }
                        else
                        {
                            // Maps each qualitative score of this indicator to its display text.
                            SortedList<EnumQulGuiScore, string> tmp2 = QulGuiInfo.GetQulGuiValueList(relateGui.GuiID);

                            if (relateGui.GuiDimensionType == EnumGuiDimensionType.Single)
                            {
                                // An empty value, or a score with no text in tmp2, leaves rStr
                                // empty, so the token is replaced by nothing.
                                if (!string.IsNullOrEmpty (one.WorkFaceValue.ToString ()))
                                {
                                    EnumQulGuiScore tmp4 = (EnumQulGuiScore)one.WorkFaceValue;

                                    if (tmp2.ContainsKey(tmp4)) rStr = tmp2[tmp4];                                    
                                }
                            }
                            else if (relateGui.GuiDimensionType == EnumGuiDimensionType.Multi)
                            {
                                rStr = "";

                                //整理这个指标的每个孔的取值
                                foreach (KeyValuePair<int, object> tmp3 in one.BoreValueList)
                                {
                                    // Bores with an empty value or an unmapped score are left out
                                    // of the list entirely rather than shown blank.
                                    if (!string.IsNullOrEmpty (tmp3.Value.ToString ()))
                                        {EnumQulGuiScore tmp4 = (EnumQulGuiScore)tmp3.Value;
                                        if (tmp2.ContainsKey(tmp4))
                                        {
                                            int boreNum = m_AllBoreInfoList[tmp3.Key].BoreNum;
                                            rStr = rStr + "," + boreNum + "号孔" + tmp2[tmp4];
                                        }
                                    }
                                }
                                if (rStr.Length > 0) rStr = rStr.Substring(1);
                            }
                        }
                    }

                    // Replaces every occurrence of the token, including with an empty string when
                    // no value could be formatted.
                    rLine = rLine.Replace(one.ItemName, rStr);
                }

                return rLine;
            }
            catch (Exception error)
            {
                // Any failure returns the template with only the tokens replaced so far.
                return rLine;
            }
        }

        /// <summary>
        /// 生成工作面钻孔基本瓦斯地质说明
        /// </summary>
        /// <param name="CurWorkFaceInfo"></param>
        /// <param name="AllBoreInfoList"></param>
        /// <returns></returns>
        private SortedList<string, BoreDescriptItemInfo> BuildDescriptItemList(WorkFaceBaseInfo CurWorkFaceInfo, SortedList<int, WorkFaceBoreInfo> AllBoreInfoList)
        {
            //构建描述项的列表
            SortedList<string, BoreDescriptItemInfo> rLine = new SortedList<string, BoreDescriptItemInfo>();

            try
            {
                //准备好数据
                WorkFaceBoreInfo tmpFirstBore = null;
                if (m_AllBoreInfoList.Count > 0) tmpFirstBore = m_AllBoreInfoList.Values[0];

                //是否打钻过程中喷孔有无卡钻。
                string rName = CBlockPipe;
                // Both bore-event items start as int-typed items. They are linked to an indicator
                // only when the work face has one of the same upper-cased name, and that link is
                // always set with the Multi dimension.
                BoreDescriptItemInfo rItem = new BoreDescriptItemInfo(rName, "有无卡钻情况", "", typeof(int), false, EnumBoreDescriptType.BoreInfo);
                if (m_UsedGuiInfoList.ContainsKey(rName.ToUpper()))
                {
                    //指标参与预测
                    rItem.SetUseToForecast(m_UsedGuiInfoList[rName.ToUpper()], EnumGuiDimensionType.Multi);
                }
                rLine.Add(rItem.ItemName, rItem);

                rName = CGasGush;
                rItem = new BoreDescriptItemInfo(rName, "有无喷孔情况", "", typeof(int), false, EnumBoreDescriptType.BoreInfo);
                if (m_UsedGuiInfoList.ContainsKey(rName.ToUpper()))
                {
                    //指标参与预测
                    rItem.SetUseToForecast(m_UsedGuiInfoList[rName.ToUpper()], EnumGuiDimensionType.Multi);
                }
                rLine.Add(rItem.ItemName, rItem);

                //测得的最大第一指标值
                string rPrompt = "最大" + m_WFPSheetInputValue.FirstGuiEnName + "值";
                rName = CInputFirstGuiMax;
                rItem = new BoreDescriptItemInfo(rName, rPrompt, m_WFPSheetInputValue.FirstGuiUnit, typeof(double), true, EnumBoreDescriptType.BoreInfo);
                // The maxima supplied to the constructor become the item values; the
                // Calc...MaxValue setters overwrite them later.
                rItem.WorkFaceValue = m_FirstGuiMaxValue;
                // Add throws on a duplicate key, so each token must have a distinct ItemName.
                rLine.Add(rItem.ItemName, rItem);

                //测得的最大第二指标值
                rPrompt = "最大" + m_WFPSheetInputValue.SecondGuiEnName + "值";
                rName = CInputSecondGuiMax;
                rItem = new BoreDescriptItemInfo(rName, rPrompt, m_WFPSheetInputValue.SecondGuiUnit, typeof(double), true, EnumBoreDescriptType.BoreInfo);
                rItem.WorkFaceValue = m_SecondGuiMaxValue;
                rLine.Add(rItem.ItemName, rItem);               

                return rLine;
            }
            catch (Exception error)
            {
                // On any failure the items built so far are returned, and BuildDescription leaves
                // the tokens of the missing items unreplaced.
                return rLine;
            }
        } 

        #endregion

        #region 属性定义

        public WorkFaceBaseInfo WorkFaceBaseInfo { get { return m_CurWorkFaceInfo; } }
        public SortedList<int, WorkFaceBoreInfo> AllBoreInfoList
        {
            get { return m_AllBoreInfoList; }
        }

        public SortedList<string, WFPGuiBaseInfo> UsedGuiInfoList
        {
            get { return m_UsedGuiInfoList; }
        }


        public EnumBoreUseType BoreUseType
        {
            get { return m_BoreUseType; }
        }

        public DateTime BoreFinishDate { get { return m_BoreFinishDate; } }

        /// <summary>
        /// Reports 0 instead of throwing when no bore list was supplied.
        /// </summary>
        public int BoreCount {get { if (m_AllBoreInfoList != null) return m_AllBoreInfoList.Count; else return 0; }}

        public double CalcFirstGuiMaxValue
        {
            get { return m_FirstGuiMaxValue; }
            set
            {
                m_FirstGuiMaxValue = value;
                // Updates the matching item as well as the field, because BuildDescription reads
                // the item and not m_FirstGuiMaxValue.
                if (m_BoreDescriptItemList.ContainsKey(CInputFirstGuiMax)) 
                {
                    BoreDescriptItemInfo rInfo = m_BoreDescriptItemList[CInputFirstGuiMax];
                    rInfo.WorkFaceValue = value;
                }
            }
        }

        public double CalcSecondGuiMaxValue
        {
            get { return m_SecondGuiMaxValue; }
            set 
            {
                m_SecondGuiMaxValue = value;
                // Same synchronisation as CalcFirstGuiMaxValue, applied to the second indicator's
                // item.
                if (m_BoreDescriptItemList.ContainsKey(CInputSecondGuiMax))
                {
                    BoreDescriptItemInfo rInfo = m_BoreDescriptItemList[CInputSecondGuiMax];
                    rInfo.WorkFaceValue = value;
                }
            }
        }

        public SortedList<string,BoreDescriptItemInfo> DescriptItemList {get { return m_BoreDescriptItemList; }}

        //获取测试使用的单位和名称信息
        public WFPSheetInputValue WFPSheetInputValue {get { return m_WFPSheetInputValue; }}
              
        #endregion


    }
}

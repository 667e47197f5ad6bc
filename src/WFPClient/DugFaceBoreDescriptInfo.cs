/*
 * Fills a fixed Chinese-text template that describes one excavation face's drilling parameters,
 * critical indicator values and outburst assessment. The constructor builds the template with each
 * internal constant spliced in as a literal placeholder. It then loads the face's enabled
 * prediction indicators into a lookup keyed by upper-case English name, and builds one item per
 * placeholder, linking an item to an indicator when an enabled one has a matching name.
 * BuildDescription later walks those items and swaps each placeholder in the template for its
 * formatted value. Item values, including the two maximums pushed in by the Calc setters, must
 * therefore be set before it is called.
 */
using System;
using System.Collections.Generic;

using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.WFPCommon;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 钻孔施工参数信息表描述信息
    /// </summary>
    public class DugFaceBoreDescriptInfo : IWorkFaceBoreDescriptInfo
    {
        #region 公用描述Key定义
        /// <summary>
        /// Each constant is both a literal placeholder inside the template and the key of its item
        /// in m_BoreDescriptItemList. Its text must therefore stay unique and must not occur inside
        /// another key or inside the fixed template wording, or Replace would substitute at the
        /// wrong spot.
        /// </summary>
        internal const string CCoalCurThick = "CoalCurThick";
        internal const string CLooseThick = "LooseThick";
        internal const string CTetocInstance = "TetocInstance";
        /// <summary>
        /// These two values end in W while the constant names do not; lookups upper-case the value.
        /// An enabled indicator is matched only if its English name equals BLOCKPIPEW or GASGUSHW,
        /// ignoring case.
        /// </summary>
        internal const string CBlockPipe = "BlockPipeW";
        internal const string CGasGush = "GasGushW";
        internal const string CBoreBeforeCH4 = "BoreBeforeCH4";
        internal const string CBoreAfterCH4 = "BoreAfterCH4";
        internal const string CCenterViewDist = "CenterViewDist";
        internal const string CTunnelBoundDist = "TunnelBoundDist";

        /// <summary>
        /// Despite the K1 and S wording, these two placeholders sit after whichever first and
        /// second indicator names m_WFPSheetInputValue supplies.
        /// </summary>
        internal const string CK1CriticalValue = "K1CriticalValue";  //临界值 
        internal const string CSCriticalValue = "SCriticalValue";//临界值标志

        internal const string CInputWaveCrestValue = "InputWaveCrestValue";  //瓦斯峰值
        internal const string CInputWaveWidthValue = "InputWaveWidthValue";//瓦斯峰宽值
        internal const string CInputWaveCrestRatio = "InputWaveCrestRatio";  //瓦斯峰比
        internal const string CInputWaveWidthRatio = "InputWaveWidthRatio";//瓦斯峰宽比
        /// <summary>
        /// Filled from m_FirstGuiMaxValue and m_SecondGuiMaxValue, whatever the first and second
        /// indicators are.
        /// </summary>
        internal const string CInputMaxK1 = "InputMaxK1";  //最大K1值
        internal const string CInputMaxS = "InputMaxS";//最大S值
        internal const string CInputDanger = "InputDanger";  //突出危险
        internal const string CCoalDestroyType = "CoalDestroyType";  //煤层破坏类型

        #endregion

        #region "成员变量"
        /// <summary>
        /// 钻孔施工参数描述模版
        /// </summary>
        private string CBoreDescriptTemplet = string.Empty;
        /// <summary>
        /// Default built with EnumWF2DefautValue.K1Andh2; the constructor overwrites it with its
        /// argument before anything reads it.
        /// </summary>
        WFPSheetInputValue m_WFPSheetInputValue = new WFPSheetInputValue(EnumWF2DefautValue.K1Andh2);

        /// <summary>
        /// 当前掘进工作面信息
        /// </summary>
        private WorkFaceBaseInfo m_CurWorkFaceInfo = null;
        /// <summary>
        /// 当前工作面的所有钻孔信息
        /// </summary>
        private SortedList<int, WorkFaceBoreInfo> m_AllBoreInfoList = null;
        /// <summary>
        /// 当前工作面所使用指标列表
        /// </summary>
        private SortedList<string, WFPGuiBaseInfo> m_UsedGuiInfoList = null;
        /// <summary>
        /// Kept only to be handed back through BoreUseType and BoreFinishDate; nothing else in this
        /// class reads them.
        /// </summary>
        EnumBoreUseType m_BoreUseType;
        DateTime m_BoreFinishDate;
        /// <summary>
        /// Copied into the InputMaxK1 and InputMaxS items when the list is built, and again by the
        /// Calc setters.
        /// </summary>
        double m_FirstGuiMaxValue = 0;
        double m_SecondGuiMaxValue = 0;
        #endregion
        /// <summary>
        /// Order matters here. m_WFPSheetInputValue must be assigned before the template is built,
        /// because the template reads its indicator names and units. m_UsedGuiInfoList must be
        /// filled before BuildDescriptItemList, which queries it. A null pWFPSheetInputValue makes
        /// the template concatenation throw.
        /// </summary>
        public DugFaceBoreDescriptInfo(WorkFaceBaseInfo CurWorkFaceInfo, SortedList<int, WorkFaceBoreInfo> AllBoreInfoList,EnumBoreUseType BoreUseType,DateTime BoreFinishDate,double FirstGuiMaxValue,double SecondGuiMaxValue,WFPSheetInputValue pWFPSheetInputValue)
        {
            m_CurWorkFaceInfo = CurWorkFaceInfo;
            m_AllBoreInfoList = AllBoreInfoList;
            m_BoreUseType = BoreUseType;
            m_BoreFinishDate = BoreFinishDate;
            m_FirstGuiMaxValue = FirstGuiMaxValue;
            m_SecondGuiMaxValue = SecondGuiMaxValue;
            m_WFPSheetInputValue = pWFPSheetInputValue;
            // Indicator names and units go in as fixed text, while each constant goes in as its
            // own name for later replacement. For example, with FirstGuiEnName "K1" and unit "u",
            // the fragment reads "K1＝K1CriticalValueu" until BuildDescription runs.
            CBoreDescriptTemplet = "碛头煤厚" + CCoalCurThick + "米，软分层厚" + CLooseThick + "厘米，地质构造情况" + CTetocInstance + "，在打钻过程中"
                 + CBlockPipe + "卡钻现象，" + CGasGush + "喷孔现象，碛头打钻前瓦斯浓度" + CBoreBeforeCH4 + "％，打钻后瓦斯浓度" + CBoreAfterCH4
                 + "％，采用中线后视点" + CCenterViewDist + "米，控制巷道两帮" + CTunnelBoundDist + "米。临界指标："
                 + m_WFPSheetInputValue.FirstGuiEnName + "＝" + CK1CriticalValue + m_WFPSheetInputValue.FirstGuiUnit
                 + "，" + m_WFPSheetInputValue.SecondGuiEnName + "＝" + CSCriticalValue + m_WFPSheetInputValue.SecondGuiUnit + "；瓦斯峰波：H＝"
                 + CInputWaveCrestValue + "，B＝" + CInputWaveWidthValue + "；测得最大" + m_WFPSheetInputValue.FirstGuiEnName + "值"
                 + CInputMaxK1 + m_WFPSheetInputValue.FirstGuiUnit + "，最大" + m_WFPSheetInputValue.SecondGuiEnName + "值"
                 + CInputMaxS + m_WFPSheetInputValue.SecondGuiUnit + "；波峰比H=" + CInputWaveCrestRatio + "，波宽比B=" + CInputWaveWidthRatio + "，"
                 + CInputDanger + "突出危险。煤层破坏类型" + CCoalDestroyType + "类.";

            //从数据库中查询可用的安全预测指标
            WFPWorkFaceBaseInfo pTmpWorkFaceBaseInfo = new WFPWorkFaceBaseInfo(CurWorkFaceInfo.WorkFaceCode);
            List<WFPGuiBaseInfo> tmpList = pTmpWorkFaceBaseInfo.GetAllGuiInfo(true);
            m_UsedGuiInfoList = new SortedList<string, WFPGuiBaseInfo>();
            foreach (WFPGuiBaseInfo tmpInfo in tmpList)
            {
                // Keys are upper-cased so later lookups ignore case. When two indicators share a
                // name up to case, the first one returned is kept and the others are dropped.
                if (!m_UsedGuiInfoList.ContainsKey(tmpInfo.GuiEnName.ToUpper()))
                    m_UsedGuiInfoList.Add(tmpInfo.GuiEnName.ToUpper(), tmpInfo);
            }

            //建立描述列表
            m_BoreDescriptItemList = BuildDescriptItemList(m_CurWorkFaceInfo, m_AllBoreInfoList);

        }

        /// <summary>
        /// 生成掘进工作面过程参数表的描述信息
        /// </summary>
        /// <returns></returns>
        public string BuildDescription()
        {
            // Working copy. If an exception occurs, the catch returns it as far as substitution
            // got, so the remaining placeholders stay in the text as their key names.
            string tmpStrRet = CBoreDescriptTemplet;
            try
            {
                // Items are visited in the SortedList's key order, not in the order they appear in
                // the template.
                for (int i = 0; i < m_BoreDescriptItemList.Count; i++)
                {
                    string strValue = string.Empty;
                    BoreDescriptItemInfo curItem = m_BoreDescriptItemList.Values[i];
                    // A key no longer in the text, or never in it, is skipped without its value
                    // being formatted.
                    if (!tmpStrRet.Contains(curItem.ItemName))
                        continue;
                    // Plain items: Booleans become 有 or 无, doubles get exactly three decimals (0.5
                    // gives "0.500"), and everything else uses ToString. A null WorkFaceValue
                    // throws here and ends substitution through the catch.
                    if (!curItem.UseToForecast)//一般信息处理
                    {
                        if (curItem.ValueType == typeof(Boolean))
                        {
                            strValue = (Boolean)curItem.WorkFaceValue ? "有" : "无";
                        }
                        else if (curItem.ValueType == typeof(Double))
                        {
                            strValue = ((double)curItem.WorkFaceValue).ToString("0.000");
                        }
                        else if (curItem.ValueType == typeof(int) || curItem.ValueType == typeof(Int16))//整数
                            strValue = curItem.WorkFaceValue.ToString();
                        else
                            strValue = curItem.WorkFaceValue.ToString();
                    }
                    else//指标类型
                    {
                        //定性或定量指标
                        WFPGuiBaseInfo pTmpWFPGui = curItem.RelateGuiInfo;
                        // Quantitative indicator: a face-level one prints its single value, while
                        // any other dimension lists each bore's name followed by its value.
                        if (pTmpWFPGui.GuiPropertyType == EnumGuiPropertyType.定量指标)
                        {
                            if (pTmpWFPGui.GuiDimensionType == EnumGuiDimensionType.工作面指标)
                                strValue = curItem.WorkFaceValue.ToString();
                            else
                            {
                                //从BoreValueList提取产生表达式
                                strValue = "";
                                // Example: bores named "1#" with 0.3 and "2#" with 0.5 build
                                // ",1#0.3,2#0.5", and the Substring below strips the leading comma
                                // to give "1#0.3,2#0.5".
                                foreach (KeyValuePair<int,object> kvp in curItem.BoreValueList)
                                {
                                    // Every key in BoreValueList must exist in m_AllBoreInfoList.
                                    // A missing one throws KeyNotFoundException, and the catch
                                    // returns the text substituted so far.
                                    WorkFaceBoreInfo tmpWorkFaceBoreInfo = m_AllBoreInfoList[kvp.Key];
                                    strValue += "," + tmpWorkFaceBoreInfo.BoreName + kvp.Value.ToString();
                                }
                                // An empty BoreValueList leaves strValue empty, so the placeholder
                                // is simply erased.
                                if (strValue.Length > 0)
                                    strValue = strValue.Substring(1);
                            }
                        }
                        else//定性指标掘进类型指标
                        {
                            // Qualitative indicator: scores are turned into display text through
                            // this indicator's value list, and a score absent from the list adds
                            // nothing.
                            SortedList<EnumQulGuiScore, string> tmpGuiValueList= QulGuiInfo.GetQulGuiValueList(pTmpWFPGui.GuiID);
                            // Only face-level and BoreGui dimensions are handled here; any other
                            // dimension leaves strValue empty.
                            if (pTmpWFPGui.GuiDimensionType == EnumGuiDimensionType.工作面指标)
                            {
                                // An empty-text value leaves strValue empty. Otherwise the value
                                // is unboxed as EnumQulGuiScore, which throws unless it is boxed
                                // as that enum or its underlying integer type.
                                if (!string.IsNullOrEmpty(curItem.WorkFaceValue.ToString()))
                                {
                                    EnumQulGuiScore  tmpScore =(EnumQulGuiScore) curItem.WorkFaceValue;
                                    if (tmpGuiValueList.ContainsKey(tmpScore))
                                        strValue = tmpGuiValueList[tmpScore];


                                }
                            }
                            else if (pTmpWFPGui.GuiDimensionType == EnumGuiDimensionType.BoreGui)
                            {
                                //从BoreValueList提取产生表达式
                                strValue = "";
                                foreach (KeyValuePair<int, object> kvp in curItem.BoreValueList)
                                {
                                    // Per-bore form of the same lookup. Bores whose value is
                                    // empty, or has no text in the list, are left out, so the
                                    // result can name fewer bores than BoreValueList holds.
                                    if (!string.IsNullOrEmpty(kvp.Value.ToString()))
                                    {
                                        EnumQulGuiScore tmpScore = (EnumQulGuiScore)kvp.Value;
                                        if (tmpGuiValueList.ContainsKey(tmpScore))
                                        {
                                            WorkFaceBoreInfo tmpWorkFaceBoreInfo = m_AllBoreInfoList[kvp.Key];

                                            strValue += "," + tmpWorkFaceBoreInfo.BoreName + tmpGuiValueList[tmpScore];
                                        }
                                    }
                                }
                                if (strValue.Length > 0)
                                    strValue = strValue.Substring(1);

                            }
                        }

                    }


                    //进行替换
                    tmpStrRet = tmpStrRet.Replace(curItem.ItemName, strValue);
                }

                return tmpStrRet;
            }
            catch (System.Exception ex)
            {
                // Returns the partly substituted text rather than passing the exception on.
                return tmpStrRet;
            }

        }

        /// <summary>
        /// 建立掘进参数信息表的字段信息与公钻编辑工具中各部分参数的对应关键，构建描述字符串列表
        /// </summary>
        /// <param name="CurWorkFaceInfo"></param>
        /// <param name="AllBoreInfoList"></param>
        /// <returns></returns>
        private SortedList<string, BoreDescriptItemInfo> m_BoreDescriptItemList = null;
        /// <summary>
        /// Items are stored under their ItemName, which BuildDescription also uses as the
        /// placeholder to replace. Only CoalCurThick, LooseThick and CoalDestroyType can be linked
        /// as face-level indicators, and only BlockPipe and GasGush as bore-level ones, each only
        /// when an enabled indicator of the same upper-cased name exists.
        /// </summary>
        private SortedList<string, BoreDescriptItemInfo> BuildDescriptItemList(WorkFaceBaseInfo CurWorkFaceInfo, SortedList<int, WorkFaceBoreInfo> AllBoreInfoList)
        {
            SortedList<string, BoreDescriptItemInfo> tmpDescItemList = new SortedList<string, BoreDescriptItemInfo>();

            // Any exception returns the items added so far. Placeholders of the missing items then
            // survive into BuildDescription's output, and the Calc setters skip them through their
            // ContainsKey checks.
            try
            {
                //处理描述信息中出现的指标和非指标信息
                //1.指标类型，根据此描述查找出对应的指标(1)定性指标，为指标类型(2)定量指标，为指标类型
                //2.非指标类型，1)掘进类型，2)钻孔类型；，3)瓦斯浓度
                string strDesInfoEn = "";
                BoreDescriptItemInfo pTmpItem;
                //1煤层厚度1米
                strDesInfoEn = CCoalCurThick;
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, "碛头煤厚", "m", typeof(double), false, EnumBoreDescriptType.BoreInfo);
                // For example, an enabled indicator named "coalcurthick" is stored as
                // "COALCURTHICK" and matches here.
                if (m_UsedGuiInfoList.ContainsKey(strDesInfoEn.ToUpper()))
                {
                    pTmpItem.SetUseToForecast(m_UsedGuiInfoList[strDesInfoEn.ToUpper()], EnumGuiDimensionType.工作面指标);
                }
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);
                //2软分层厚LooseThick厘米
                strDesInfoEn = CLooseThick;
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, "软分层厚度", "cm", typeof(double), false, EnumBoreDescriptType.BoreInfo);
                if (m_UsedGuiInfoList.ContainsKey(strDesInfoEn.ToUpper()))
                {
                    pTmpItem.SetUseToForecast(m_UsedGuiInfoList[strDesInfoEn.ToUpper()], EnumGuiDimensionType.工作面指标);
                }
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);


                //3地质构造情况TetocInstance
                strDesInfoEn = CTetocInstance;
                // No indicator lookup is made for this item, nor for the gas, distance, wave,
                // maximum and danger items below.
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, "地质构造情况", "", typeof(string), false, EnumBoreDescriptType.BoreInfo);
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);
                //4iBlockPipe1 在打钻过程中卡钻现象,BlockPipeW,指标
                strDesInfoEn = CBlockPipe;
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, "有无卡钻情况", "", typeof(int), false, EnumBoreDescriptType.BoreInfo);
                if (m_UsedGuiInfoList.ContainsKey(strDesInfoEn.ToUpper()))
                {
                    pTmpItem.SetUseToForecast(m_UsedGuiInfoList[strDesInfoEn.ToUpper()], EnumGuiDimensionType.BoreGui);
                }
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);
                //5 GasGushW

                strDesInfoEn = CGasGush;
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, "有无喷孔情况", "", typeof(int), false, EnumBoreDescriptType.BoreInfo);
                if (m_UsedGuiInfoList.ContainsKey(strDesInfoEn.ToUpper()))
                {
                    pTmpItem.SetUseToForecast(m_UsedGuiInfoList[strDesInfoEn.ToUpper()], EnumGuiDimensionType.BoreGui);
                }
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);
                //7BoreBeforeCH4
                strDesInfoEn = CBoreBeforeCH4;
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, "打钻前瓦斯浓度", "%", typeof(Double), false, EnumBoreDescriptType.GasInfo);
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);

                //8BoreAfterCH4
                strDesInfoEn = CBoreAfterCH4;
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, "打钻后瓦斯浓度", "%", typeof(Double), false, EnumBoreDescriptType.GasInfo);

                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);

                //9CenterViewDist
                strDesInfoEn = CCenterViewDist;
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, "采用中线后视点距", "米", typeof(double), false, EnumBoreDescriptType.BoreInfo);
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);

                //10TunnelBoundDist
                strDesInfoEn = CTunnelBoundDist;
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, "控制巷道两帮", "米", typeof(double), false, EnumBoreDescriptType.BoreInfo);
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);

                //11临界值
                strDesInfoEn = CK1CriticalValue;//临界值 
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn,  m_WFPSheetInputValue.FirstGuiEnName + "临界值", m_WFPSheetInputValue.FirstGuiUnit, typeof(double), true, EnumBoreDescriptType.BoreInfo);
                // The critical value is found by the first indicator's name, not by this
                // placeholder key. The indicator is cast to QunGuiInfo, which throws and ends the
                // build through the catch if it is another subtype. The first QunValue returned
                // for this face is used; a null or empty result leaves WorkFaceValue untouched.
                if (m_UsedGuiInfoList.ContainsKey(m_WFPSheetInputValue.FirstGuiEnName.ToUpper()))
                {
                    //K1临界值指标
                    QunGuiInfo tmpQGi = (QunGuiInfo)m_UsedGuiInfoList[m_WFPSheetInputValue.FirstGuiEnName.ToUpper()];
                    //查询矿区分值
                    List<QunGuiValueInfo> tmpQunGuiValueInfo = QunGuiValueInfo.GetWorkFaceQunGuiValueInfo(m_CurWorkFaceInfo.WorkFaceCode, tmpQGi);
                    if (tmpQunGuiValueInfo != null && tmpQunGuiValueInfo.Count > 0)
                        pTmpItem.WorkFaceValue = tmpQunGuiValueInfo[0].QunValue;
                }
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);
                //SCriticalValue
                strDesInfoEn = CSCriticalValue;//临界值标志
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, m_WFPSheetInputValue.SecondGuiEnName + "临界值", m_WFPSheetInputValue.SecondGuiUnit, typeof(double), true, EnumBoreDescriptType.BoreInfo);
                // Same lookup as the first critical value, using the second indicator's name and
                // unit.
                if (m_UsedGuiInfoList.ContainsKey(m_WFPSheetInputValue.SecondGuiEnName.ToUpper()))
                {
                    //临界值指标
                    QunGuiInfo tmpQGi = (QunGuiInfo)m_UsedGuiInfoList[m_WFPSheetInputValue.SecondGuiEnName.ToUpper()];
                    //查询矿区分值
                    List<QunGuiValueInfo> tmpQunGuiValueInfo = QunGuiValueInfo.GetWorkFaceQunGuiValueInfo(m_CurWorkFaceInfo.WorkFaceCode, tmpQGi);
                    if (tmpQunGuiValueInfo != null && tmpQunGuiValueInfo.Count > 0)
                        pTmpItem.WorkFaceValue = tmpQunGuiValueInfo[0].QunValue;
                }
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);
                //CInputWaveCrestValue
                strDesInfoEn = CInputWaveCrestValue;//瓦斯峰值
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, "瓦斯峰波H", "", typeof(double), false, EnumBoreDescriptType.GasInfo);
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);
                //CInputWaveWidthValue
                strDesInfoEn = CInputWaveWidthValue;//瓦斯峰宽值
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, "瓦斯波宽B", "", typeof(double), false, EnumBoreDescriptType.GasInfo);
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);
                //CInputWaveCrestRatio
                strDesInfoEn = CInputWaveCrestRatio;//瓦斯峰比
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, "瓦斯波峰比H", "", typeof(double), false, EnumBoreDescriptType.GasInfo);
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);
                //CInputWaveWidthRatio
                strDesInfoEn = CInputWaveWidthRatio;//瓦斯峰宽比
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, "瓦斯波宽比B", "", typeof(double), false, EnumBoreDescriptType.GasInfo);
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);
                //CInputMaxK1
                strDesInfoEn = CInputMaxK1;//最大K1值
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, "最大" + m_WFPSheetInputValue.FirstGuiEnName , m_WFPSheetInputValue.FirstGuiUnit, typeof(double), true, EnumBoreDescriptType.BoreInfo);
                // Seeded from the constructor's maximum; CalcFirstGuiMaxValue overwrites it later.
                pTmpItem.WorkFaceValue = m_FirstGuiMaxValue;
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);
                //CInputMaxS
                strDesInfoEn = CInputMaxS;//最大S值
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, "最大" + m_WFPSheetInputValue.SecondGuiEnName , m_WFPSheetInputValue.SecondGuiUnit, typeof(double), true, EnumBoreDescriptType.BoreInfo);
                // Seeded from the constructor's maximum; CalcSecondGuiMaxValue overwrites it
                // later.
                pTmpItem.WorkFaceValue = m_SecondGuiMaxValue;
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);
                //CInputDanger
                strDesInfoEn = CInputDanger;//突出危险
                // Typed Boolean, which the plain-value branch of BuildDescription prints as 有 or
                // 无.
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, "有无突出危险", "", typeof(Boolean), false, EnumBoreDescriptType.BoreInfo);
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);
                //CCoalDestroyType        
                strDesInfoEn = CCoalDestroyType ;//煤层破坏类型
                pTmpItem = new BoreDescriptItemInfo(strDesInfoEn, "煤层破坏类型", "", typeof(int), false, EnumBoreDescriptType.BoreInfo);
                if (m_UsedGuiInfoList.ContainsKey(strDesInfoEn.ToUpper()))
                {
                    pTmpItem.SetUseToForecast(m_UsedGuiInfoList[strDesInfoEn.ToUpper()], EnumGuiDimensionType.工作面指标);
                }
                tmpDescItemList.Add(pTmpItem.ItemName, pTmpItem);


                return tmpDescItemList;
            }
            catch (System.Exception ex)
            {
                return tmpDescItemList;
            }

        }

        public WorkFaceBaseInfo WorkFaceBaseInfo
        {
            get
            {
                return m_CurWorkFaceInfo;
            }
        }

        /// <summary>
        /// Hands back the list given to the constructor. BuildDescription indexes this same list by
        /// bore key, so callers' changes to it affect later descriptions.
        /// </summary>
        public SortedList<int, WorkFaceBoreInfo> AllBoreInfoList
        {
            get
            {
                return m_AllBoreInfoList;
            }
        }

        /// <summary>
        /// The upper-cased-name lookup built in the constructor.
        /// </summary>
        public SortedList<string, WFPGuiBaseInfo> UsedGuiInfoList
        {
            get
            {
                return m_UsedGuiInfoList;
            }

        }

        public EnumBoreUseType BoreUseType
        {
            get 
            {
                return  m_BoreUseType;
            }

        }

        public DateTime BoreFinishDate
        {
            get 
            {
                return m_BoreFinishDate;
            }
        }

        /// <summary>
        /// 钻孔数
        /// </summary>
        public int BoreCount
        {
            get
            {
                // Returns 0 when no bore list was supplied.
                if (m_AllBoreInfoList != null)
                    return m_AllBoreInfoList.Count;
                return 0;
            }
        }
        /// <summary>
        ///第一个指标最大值
        /// </summary>
        public double CalcFirstGuiMaxValue
        {
            get
            {
                return m_FirstGuiMaxValue;
            }
            // Also updates the InputMaxK1 item, so the next BuildDescription prints the new
            // maximum. The ContainsKey check covers a list cut short by an exception while it was
            // being built.
            set
            {
                m_FirstGuiMaxValue = value;
//更新最大值
                if (m_BoreDescriptItemList.ContainsKey(CInputMaxK1))
                {
                    BoreDescriptItemInfo tmpInfo = m_BoreDescriptItemList[CInputMaxK1];
                    tmpInfo.WorkFaceValue = value;
                }
            }
        }
        /// <summary>
        /// 第二个最大指标值
        /// </summary>
        public double CalcSecondGuiMaxValue
        {
            get
            {
                return m_SecondGuiMaxValue;
            }
            // Mirrors CalcFirstGuiMaxValue for the InputMaxS item.
            set 
            {
                m_SecondGuiMaxValue = value;
//更新最大值
                if (m_BoreDescriptItemList.ContainsKey(CInputMaxS))
                {
                    BoreDescriptItemInfo tmpInfo = m_BoreDescriptItemList[CInputMaxS];
                    tmpInfo.WorkFaceValue = value;
                }
            }
        }

        /// <summary>
        /// Returns the live list, so a caller that changes an item's WorkFaceValue changes what
        /// BuildDescription prints.
        /// </summary>
        public SortedList<string, BoreDescriptItemInfo> DescriptItemList
        {
            get 
            {
                return m_BoreDescriptItemList;
                
            
            }

        }
        /// <summary>
        /// The sheet input object passed to the constructor, whose indicator names and units shaped
        /// the template.
        /// </summary>
        public WFPSheetInputValue WFPSheetInputValue
        {
            get
            {
                return m_WFPSheetInputValue;
            }
        }

    }
}

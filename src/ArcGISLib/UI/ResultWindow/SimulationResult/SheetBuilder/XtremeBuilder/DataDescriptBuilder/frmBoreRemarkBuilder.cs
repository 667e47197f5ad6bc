/*
 * Shows one work face's bore summary in read-only text boxes and lets the user edit its
 * bore-process and gas description items in a property grid. The constructor keeps the caller's
 * IWorkFaceBoreDescriptInfo. On form load, the base-info boxes are filled first, and the grid is
 * built from DescriptItemList only if that step succeeded. Until Save is pressed, edits live only
 * in the grid. Save walks the same item list, finds each grid row by its caption, and writes the
 * converted values back into the same object, which the caller can then read through
 * CurBoreDescriptInfo. Cancel closes the form without touching the object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.WFPCommon;

namespace IXVOTEC.MSRP.WFPClient
{
    public partial class frmBoreRemarkBuilder : Form
    {
        /// <summary>
        /// 工作面钻孔数据描述综合对象
        /// </summary>
        IWorkFaceBoreDescriptInfo m_CurBoreDescriptInfo = null;

        /// <summary>
        /// 工作面钻孔数据描述综合对象
        /// </summary>
        public IWorkFaceBoreDescriptInfo CurBoreDescriptInfo
        {
            // Returns the same reference the constructor received. After a Save, that object
            // already holds the edited values, because SaveDiscriptItems writes into it in place.
            get { return m_CurBoreDescriptInfo; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="CurBoreDescriptInfo"></param>
        public frmBoreRemarkBuilder(IWorkFaceBoreDescriptInfo CurBoreDescriptInfo)
        {
            // The designer controls must exist before anything else touches them. The grid itself
            // is not filled here; that waits for the Load event.
            InitializeComponent();

            // Every loading and saving method reads this field. No null check is made here, so a
            // null argument only shows up later, as a false return from the loaders, whose catch
            // blocks swallow the exception.
            m_CurBoreDescriptInfo = CurBoreDescriptInfo;
        }

        /// <summary>
        /// 将钻孔基本信息装载到界面UI
        /// </summary>
        /// <returns></returns>
        private bool LoadBoreBaseInfoToUI()
        {
            // Any exception, such as a null WorkFaceBaseInfo, turns into a false return. That
            // makes the Load handler skip building the grid.
            try
            {
                // Replaces the designer's placeholder label with one built from the sheet's first
                // name. For a name "K1" the label reads "最大K1值".
                this.lblFirstMaxGuiName.Text = "最大" + this.m_CurBoreDescriptInfo.WFPSheetInputValue.FirstGuiEnName + "值";
                this.lblSecondMaxGuiName.Text = "最大" + this.m_CurBoreDescriptInfo.WFPSheetInputValue.SecondGuiEnName + "值";

                // Reads the work face's base info. A null value here throws at the next line, and
                // the catch turns that into a false return.
                IXVOTEC.MSRP.MetadataLib.WorkFaceBaseInfo pWFBaseInfo = m_CurBoreDescriptInfo.WorkFaceBaseInfo;
                this.txtWorkFaceName.Text = pWFBaseInfo.WorkFaceName;

                // Only three work face types are recognised. Any other value returns false before
                // the date, count and maximum boxes are filled, so those stay empty and the grid
                // is never loaded.
                if (pWFBaseInfo.WorkFaceType == EnumWorkFaceType.CoalRoadway)
                    this.txtWorkFaceType.Text = "煤巷掘进";
                else if (pWFBaseInfo.WorkFaceType == EnumWorkFaceType.RockRoadway)
                    this.txtWorkFaceType.Text = "石门掘进";
                else if (pWFBaseInfo.WorkFaceType == EnumWorkFaceType.CoalFace)
                    this.txtWorkFaceType.Text = "采煤工作面";
                else
                    return false;

                // The date is formatted with literal Chinese year, month and day markers between
                // the numeric parts.
                this.txtBoreDate.Text = m_CurBoreDescriptInfo.BoreFinishDate.ToString("yyyy年MM月dd日");
                // The count gets a unit suffix; a BoreCount of 5 shows as "5个".
                this.txtBoreCount.Text = m_CurBoreDescriptInfo.BoreCount.ToString() + "个";

                // Both maxima are shown with exactly three decimals; 3.14159 is shown as "3.142".
                this.txtFirstGuiValue.Text = m_CurBoreDescriptInfo.CalcFirstGuiMaxValue.ToString("0.000");
                this.txtSecondGuiValue.Text = m_CurBoreDescriptInfo.CalcSecondGuiMaxValue.ToString("0.000");

                // Reaching this point tells the Load handler it may go on to build the grid.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is swallowed, and the false return tells the Load handler to skip
                // the grid step.
                return false;
            }
        }

        /// <summary>
        /// 将打钻过程描述项目装载到界面UI
        /// </summary>
        /// <returns></returns>
        private bool LoadAllDiscriptItemsToUI(AxXtremePropertyGrid.AxPropertyGrid DescriptGrid)
        {
            // Builds one grid row per item in DescriptItemList, under one of two fixed categories.
            // The row kind, its caption and its children depend on whether the item is used for
            // forecasting, and on the linked definition's property, dimension and input types. Any
            // exception returns false, leaving whatever rows were already added.
            try
            {
                // Clears existing categories so that building again does not duplicate them.
                DescriptGrid.Categories.Clear();
                // The first category collects items whose ItemType is Descript.
                XtremePropertyGrid.IPropertyGridItem pDescripts = DescriptGrid.AddCategory("打钻过程描述");
                pDescripts.Expanded = true;
                // The second category collects every other item type.
                XtremePropertyGrid.IPropertyGridItem pGass = DescriptGrid.AddCategory("打钻瓦斯情况");
                pGass.Expanded = true;

                XtremePropertyGrid.IPropertyGridItem pItem, pItemRoot;
                string strItemName;
                XtremePropertyGrid.PropertyItemType pItemType;
                WFPGuiBaseInfo pTempGuiInfo;
                int iCurrent;
                WorkFaceBoreInfo pBoreInfo;
                XtremePropertyGrid.IPropertyGridItem pChildItem;
                SortedList<EnumQulGuiScore, string> pSortList;

                // Rows are added in the order the item collection enumerates them.
                foreach (BoreDescriptItemInfo pDescipt in m_CurBoreDescriptInfo.DescriptItemList.Values)
                {
                    // Chooses the category: Descript items go to the first one, and every other
                    // ItemType goes to the gas one.
                    pItemRoot = (pDescipt.ItemType == WorkFaceBoreItemType.Descript) ? pDescripts : pGass;

                    // The caption gets the unit in parentheses when one exists; caption "Depth"
                    // with unit "m" becomes "Depth(m)". SaveDiscriptItems rebuilds this exact text
                    // to find the row again, so both places must stay in step.
                    strItemName = pDescipt.ItemCaption;
                    if (!string.IsNullOrEmpty(pDescipt.ItemUnit))
                        strItemName += "(" + pDescipt.ItemUnit + ")";

                    // Items not used for forecasting become plain single rows, and this is the
                    // only branch that applies IsRealOnly.
                    if (!pDescipt.UseToForecast)
                    {
                        //未与Gui绑定
                        if (pDescipt.ValueType == typeof(bool))
                        {
                            // Booleans become a text row showing "有" when the value's text equals
                            // true.ToString() and "无" otherwise. A null WorkFaceValue throws here,
                            // and the method returns false.
                            pItem = pItemRoot.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, strItemName, pDescipt.WorkFaceValue.ToString() == true.ToString() ? "有" : "无");
                            // The combo button offers exactly the two constraints added next. Each
                            // constraint pairs its display text with the matching bool.
                            pItem.Flags = XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton;
                            pItem.Constraints.Add("有", true);
                            pItem.Constraints.Add("无", false);
                        }
                        else
                        {
                            // Maps the .NET type to a grid row kind: double gives a decimal row,
                            // Int32 and short give a number row, and any other type falls back to
                            // a text row.
                            if (pDescipt.ValueType == typeof(double))
                                pItemType = XtremePropertyGrid.PropertyItemType.PropertyItemDouble;
                            else if (pDescipt.ValueType == typeof(Int32) || pDescipt.ValueType == typeof(short))
                                pItemType = XtremePropertyGrid.PropertyItemType.PropertyItemNumber;
                            else
                                pItemType = XtremePropertyGrid.PropertyItemType.PropertyItemString;

                            // The stored value is passed unchanged as the row's initial value.
                            pItem = pItemRoot.AddChildItem(pItemType, strItemName, pDescipt.WorkFaceValue);
                            // Double rows get a printf-style three-decimal display format.
                            if (pDescipt.ValueType == typeof(double))
                                pItem.Format = "%0.3f";
                        }

                        // The tag carries the item's internal name. Saving does not use it; it
                        // finds rows by caption.
                        pItem.Tag = pDescipt.ItemName;
                        pItem.ReadOnly = pDescipt.IsRealOnly;
                    }
                    else
                    {
                        // Forecast items are laid out by the linked definition's property,
                        // dimension and input types.
                        pTempGuiInfo = pDescipt.RelateGuiInfo;

                        // Standalone definitions get either one row or one row per bore.
                        if (pTempGuiInfo.GuiPropertyType == EnumGuiPropertyType.Standalone)
                        {
                            //gui非属性，gui单值型
                            if (pTempGuiInfo.GuiDimensionType == EnumGuiDimensionType.SingleValue)
                            {
                                // Built the same way as the non-forecast single rows, except that
                                // no ReadOnly flag is applied.
                                if (pDescipt.ValueType == typeof(bool))
                                {
                                    pItem = pItemRoot.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, strItemName, pDescipt.WorkFaceValue.ToString() == true.ToString() ? "有" : "无");
                                    pItem.Flags = XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton;
                                    pItem.Constraints.Add("有", true);
                                    pItem.Constraints.Add("无", false);
                                }
                                else
                                {
                                    if (pDescipt.ValueType == typeof(double))
                                        pItemType = XtremePropertyGrid.PropertyItemType.PropertyItemDouble;
                                    else if (pDescipt.ValueType == typeof(Int32) || pDescipt.ValueType == typeof(short))
                                        pItemType = XtremePropertyGrid.PropertyItemType.PropertyItemNumber;
                                    else
                                        pItemType = XtremePropertyGrid.PropertyItemType.PropertyItemString;

                                    pItem = pItemRoot.AddChildItem(pItemType, strItemName, pDescipt.WorkFaceValue);
                                    if (pDescipt.ValueType == typeof(double))
                                        pItem.Format = "%0.3f";
                                }

                                pItem.Tag = pDescipt.ItemName;
                            }
                            //gui非属性，gui钻孔维度型
                            else if (pTempGuiInfo.GuiDimensionType == EnumGuiDimensionType.BoreLevel)
                            {
                                // The parent row holds no value of its own. It only groups one
                                // decimal child per bore.
                                pItem = pItemRoot.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemDouble, strItemName, "");

                                // BoreCount must not exceed the number of entries in
                                // AllBoreInfoList. A larger count makes the Values indexer throw,
                                // and the catch turns that into a false return.
                                for (iCurrent = 0; iCurrent < m_CurBoreDescriptInfo.BoreCount; iCurrent++)
                                {
                                    // Bores are taken by position in AllBoreInfoList, so children
                                    // appear in that list's order.
                                    pBoreInfo = m_CurBoreDescriptInfo.AllBoreInfoList.Values[iCurrent];

                                    pChildItem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemDouble, pBoreInfo.BoreName, "");
                                    // Storing the bore ID in the child's Id lets SaveDiscriptItems
                                    // map each edited child back to its bore.
                                    pChildItem.Id = pBoreInfo.BoreID;
                                    // The description joins bore name and parent caption; bore
                                    // "1#" under "Depth(m)" gives "1#Depth(m)".
                                    pChildItem.Description = pChildItem.Caption + pItem.Caption;
                                    // A bore with no stored value keeps the empty initial value
                                    // instead of a default number.
                                    if (pDescipt.BoreValueList.ContainsKey(pBoreInfo.BoreID))
                                        pChildItem.Value = pDescipt.BoreValueList[pBoreInfo.BoreID];
                                }

                                // Expanded so the per-bore children are visible without a click.
                                pItem.Expanded = true;
                                pItem.Tag = pDescipt.ItemName;
                            }
                        }
                        else
                        {
                            //gui属性，gui单值型
                            if (pTempGuiInfo.GuiDimensionType == EnumGuiDimensionType.SingleValue)
                            {
                                // Enumerated inputs become a combo of labelled scores; other
                                // inputs become a plain decimal row.
                                if (pTempGuiInfo.GuiInputType == EnumGuiInputType.EnumMethod)
                                {
                                    pItem = pItemRoot.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, strItemName, "");
                                    pItem.Flags = XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton;
                                    // The returned sorted list maps each score to its display
                                    // text. Each constraint shows the text and carries the score.
                                    pSortList = QulGuiInfo.GetQulGuiValueList(pTempGuiInfo.GuiID);
                                    foreach (KeyValuePair<EnumQulGuiScore, string> pTempValue in pSortList)
                                        pItem.Constraints.Add(pTempValue.Value, pTempValue.Key);
                                    // CalcValue is the default when the stored value prints as
                                    // empty.
                                    EnumQulGuiScore vDefault = EnumQulGuiScore.CalcValue;
                                    if (!string.IsNullOrEmpty(pDescipt.WorkFaceValue.ToString()))
                                        vDefault = (EnumQulGuiScore)pDescipt.WorkFaceValue;
                                    // The row shows the score's text, not the enum. A score
                                    // missing from the list makes the indexer throw
                                    // KeyNotFoundException.
                                    pItem.Value = pSortList[vDefault];
                                }
                                else
                                {
                                    pItem = pItemRoot.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemDouble, strItemName, pDescipt.WorkFaceValue);
                                }

                                pItem.Tag = pDescipt.ItemName;
                            }
                            //gui属性和钻孔维度
                            else
                            {
                                // Any dimension type other than SingleValue reaches this branch
                                // and gets one child per bore under a text parent.
                                pItem = pItemRoot.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, strItemName, "");
                                // The score list is fetched once and reused for every bore's
                                // combo.
                                pSortList = QulGuiInfo.GetQulGuiValueList(pTempGuiInfo.GuiID);

                                for (iCurrent = 0; iCurrent < m_CurBoreDescriptInfo.BoreCount; iCurrent++)
                                {
                                    pBoreInfo = m_CurBoreDescriptInfo.AllBoreInfoList.Values[iCurrent];

                                    pChildItem = null;
                                    if (pTempGuiInfo.GuiInputType == EnumGuiInputType.EnumMethod)
                                    {
                                        // Each bore's combo starts on the CalcValue text, which
                                        // must therefore be present in the list.
                                        pChildItem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, pBoreInfo.BoreName, pSortList[EnumQulGuiScore.CalcValue]);
                                        pChildItem.Flags = XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton;
                                        pChildItem.Id = pBoreInfo.BoreID;
                                        pChildItem.Description = pChildItem.Caption + pItem.Caption;
                                        foreach (KeyValuePair<EnumQulGuiScore, string> pTempValue in pSortList)
                                            pChildItem.Constraints.Add(pTempValue.Value, pTempValue.Key);
                                        EnumQulGuiScore vDefault = EnumQulGuiScore.CalcValue;
                                        // A stored score for this bore replaces the default. A
                                        // bore without one stays on CalcValue.
                                        if (pDescipt.BoreValueList.ContainsKey(pBoreInfo.BoreID))
                                            vDefault = (EnumQulGuiScore)pDescipt.BoreValueList[pBoreInfo.BoreID];
                                        pChildItem.Value = pSortList[vDefault];
                                    }
                                    else
                                    {
                                        // This child is captioned by the bore number rather than
                                        // the bore name; BoreNum 3 gives "3#孔". It starts empty
                                        // when the bore has no stored value.
                                        pChildItem = pItem.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemDouble, pBoreInfo.BoreNum.ToString() + "#孔", pDescipt.BoreValueList.ContainsKey(pBoreInfo.BoreID) ? pDescipt.BoreValueList[pBoreInfo.BoreID] : "");
                                        pChildItem.Flags = XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton;
                                        // As with the other per-bore rows, the Id carries the bore
                                        // ID for saving.
                                        pChildItem.Id = pBoreInfo.BoreID;
                                        pChildItem.Description = pChildItem.Caption + pItem.Caption;
                                    }
                                }
                                // Tagged and expanded after all bore children have been added.
                                pItem.Tag = pDescipt.ItemName;
                                pItem.Expanded = true;
                            }
                        }
                    }
                }

                //如果描述和气体为空，则移除
                if (pDescripts.Childs.Count == 0)
                    DiscriptGrid.Categories.Remove(1);

                // The gas category is dropped when no item was placed in it.
                if (pGass.Childs.Count == 0)
                    DiscriptGrid.Categories.Remove(2);

                // Reaching here tells the Load handler the grid was fully built.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure leaves the grid partly built and is reported only through this false
                // return.
                return false;
            }
        }

        /// <summary>
        /// 将钻孔过程描述项目保存
        /// </summary>
        /// <returns></returns>
        private bool SaveDiscriptItems(AxXtremePropertyGrid.AxPropertyGrid DescriptGrid)
        {
            // Writes grid edits back into each item's WorkFaceValue or BoreValueList. It mirrors
            // the branches of LoadAllDiscriptItemsToUI. An exception stops the loop with false,
            // and items already written keep their new values.
            try
            {
                string strItemName;
                XtremePropertyGrid.IPropertyGridItem pItem;
                bool bValue;
                double Value;
                int iTemp;
                short sTemp;
                WFPGuiBaseInfo pTempGuiInfo;
                SortedList<EnumQulGuiScore, string> pSortList;
                int iRealIndex;
                XtremePropertyGrid.IPropertyGridItems pChildItems;
                object oValue;

                // Walks the same item collection that built the grid, so every row is matched to
                // its item through the caption rule.
                foreach (BoreDescriptItemInfo pItemDescript in m_CurBoreDescriptInfo.DescriptItemList.Values)
                {
                    strItemName = pItemDescript.ItemCaption;
                    if (!string.IsNullOrEmpty(pItemDescript.ItemUnit))
                        strItemName += "(" + pItemDescript.ItemUnit + ")";

                    // The row is located by the caption text rebuilt exactly as at load time. An
                    // item with no matching row is skipped and keeps its previous value.
                    pItem = DescriptGrid.FindItem(strItemName);
                    if (pItem == null)
                        continue;

                    if (!pItemDescript.UseToForecast)
                    {
                        //未与Gui绑定
                        if (pItemDescript.ValueType == typeof(bool))
                        {
                            // Only the exact text "有" becomes true; any other text, "无" included,
                            // saves as false.
                            bValue = false;
                            if (pItem.Value.ToString() == "有")
                                bValue = true;
                            pItemDescript.WorkFaceValue = bValue;
                        }
                        else if (pItemDescript.ValueType == typeof(double))
                        {
                            Value = 0.0;
                            // TryParse sets the out value to 0 when parsing fails, so non-numeric
                            // text such as "abc" saves as 0.0.
                            double.TryParse(pItem.Value.ToString(), out Value);
                            pItemDescript.WorkFaceValue = Value;
                        }
                        else if (pItemDescript.ValueType == typeof(Int32))
                        {
                            iTemp = 0;
                            // Text that is not an Int32 saves as 0.
                            Int32.TryParse(pItem.Value.ToString(), out iTemp);
                            pItemDescript.WorkFaceValue = iTemp;
                        }
                        else if (pItemDescript.ValueType == typeof(short))
                        {
                            sTemp = 0;
                            // Text that does not fit a short, such as "40000", fails to parse and
                            // saves as 0.
                            short.TryParse(pItem.Value.ToString(), out sTemp);
                            pItemDescript.WorkFaceValue = sTemp;
                        }
                        else
                            pItemDescript.WorkFaceValue = pItem.Value.ToString();
                    }
                    else
                    {
                        // Forecast items are read back with the same property and dimension split
                        // used when the rows were built.
                        pTempGuiInfo = pItemDescript.RelateGuiInfo;

                        //gui非属性
                        if (pTempGuiInfo.GuiPropertyType == EnumGuiPropertyType.Standalone)
                        {
                            //gui非属性，gui单值型
                            if (pTempGuiInfo.GuiDimensionType == EnumGuiDimensionType.SingleValue)
                            {
                                if (pItemDescript.ValueType == typeof(bool))
                                {
                                    bValue = false;
                                    if (pItem.Value.ToString() == "有")
                                        bValue = true;
                                    pItemDescript.WorkFaceValue = bValue;
                                }
                                else if (pItemDescript.ValueType == typeof(double))
                                {
                                    Value = 0.0;
                                    double.TryParse(pItem.Value.ToString(), out Value);
                                    pItemDescript.WorkFaceValue = Value;
                                }
                                else if (pItemDescript.ValueType == typeof(Int32))
                                {
                                    iTemp = 0;
                                    Int32.TryParse(pItem.Value.ToString(), out iTemp);
                                    pItemDescript.WorkFaceValue = iTemp;
                                }
                                else if (pItemDescript.ValueType == typeof(short))
                                {
                                    sTemp = 0;
                                    short.TryParse(pItem.Value.ToString(), out sTemp);
                                    pItemDescript.WorkFaceValue = sTemp;
                                }
                                else
                                    pItemDescript.WorkFaceValue = pItem.Value.ToString();
                            }
                            //gui非属性，gui钻孔维度型
                            else if (pTempGuiInfo.GuiDimensionType == EnumGuiDimensionType.BoreLevel)
                            {
                                // Each child row carries its bore ID in Id, set when the grid was
                                // built.
                                pChildItems = pItem.Childs;
                                foreach (XtremePropertyGrid.IPropertyGridItem pTempChildItem in pChildItems)
                                {
                                    iRealIndex = pTempChildItem.Id;
                                    // Children whose ID is not a key of AllBoreInfoList are
                                    // ignored.
                                    if (m_CurBoreDescriptInfo.AllBoreInfoList.ContainsKey(iRealIndex))
                                    {
                                        // The default stays a boxed int 0 when the item's type is
                                        // none of double, Int32 or short.
                                        oValue = 0;
                                        if (pItemDescript.ValueType == typeof(double))
                                        {
                                            Value = 0.0;
                                            // An empty child, a bore that had no stored value,
                                            // parses as 0.0 and is saved as 0.0.
                                            double.TryParse(pTempChildItem.Value.ToString(), out Value);
                                            oValue = Value;
                                        }
                                        else if (pItemDescript.ValueType == typeof(Int32))
                                        {
                                            iTemp = 0;
                                            Int32.TryParse(pTempChildItem.Value.ToString(), out iTemp);
                                            oValue = iTemp;
                                        }
                                        else if (pItemDescript.ValueType == typeof(short))
                                        {
                                            sTemp = 0;
                                            short.TryParse(pTempChildItem.Value.ToString(), out sTemp);
                                            oValue = sTemp;
                                        }

                                        // Updates the bore's entry if it exists, otherwise adds
                                        // it, so each bore ends up with exactly one value.
                                        if (pItemDescript.BoreValueList.ContainsKey(iRealIndex))
                                            pItemDescript.BoreValueList[iRealIndex] = oValue;
                                        else
                                            pItemDescript.BoreValueList.Add(iRealIndex, oValue);
                                    }
                                }
                            }
                        }
                        //gui属性
                        else
                        {
                            // Fetched once per item so that displayed texts can be mapped back to
                            // scores.
                            pSortList = QulGuiInfo.GetQulGuiValueList(pTempGuiInfo.GuiID);

                            //gui单值型
                            if (pTempGuiInfo.GuiDimensionType == EnumGuiDimensionType.SingleValue)
                            {
                                if (pTempGuiInfo.GuiInputType == EnumGuiInputType.EnumMethod)
                                {
                                    // Finds the score whose text matches the combo's text. When no
                                    // text matches, IndexOfValue returns -1 and the stored value
                                    // is left unchanged.
                                    iTemp = pSortList.IndexOfValue(pItem.Value.ToString());
                                    if (iTemp != -1)
                                        pItemDescript.WorkFaceValue = pSortList.Keys[iTemp];
                                }
                                else
                                {
                                    // Non-enumerated values are stored as the grid's raw value
                                    // object, without type conversion.
                                    pItemDescript.WorkFaceValue = pItem.Value;
                                }
                            }
                            //gui属性和钻孔维度
                            else if (pTempGuiInfo.GuiDimensionType == EnumGuiDimensionType.BoreLevel)
                            {
                                pChildItems = pItem.Childs;
                                foreach (XtremePropertyGrid.IPropertyGridItem pTempChildItem in pChildItems)
                                {
                                    iRealIndex = pTempChildItem.Id;
                                    if (m_CurBoreDescriptInfo.AllBoreInfoList.ContainsKey(iRealIndex))
                                    {
                                        if (pTempGuiInfo.GuiInputType == EnumGuiInputType.EnumMethod)
                                        {
                                            // Same text-to-score lookup as the single-value case,
                                            // but per bore. An unmatched text leaves that bore's
                                            // entry untouched.
                                            iTemp = pSortList.IndexOfValue(pTempChildItem.Value.ToString());
                                            if (iTemp != -1)
                                            {
                                                if (pItemDescript.BoreValueList.ContainsKey(iRealIndex))
                                                    pItemDescript.BoreValueList[iRealIndex] = pSortList.Keys[iTemp];
                                                else
                                                    pItemDescript.BoreValueList.Add(iRealIndex, pSortList.Keys[iTemp]);
                                            }
                                        }
                                        else
                                        {
                                            // Raw grid values are upserted per bore, so an
                                            // untouched empty child is saved as whatever the grid
                                            // returns for it.
                                            if (pItemDescript.BoreValueList.ContainsKey(iRealIndex))
                                                pItemDescript.BoreValueList[iRealIndex] = pTempChildItem.Value;
                                            else
                                                pItemDescript.BoreValueList.Add(iRealIndex, pTempChildItem.Value);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Reaching here means every matched row was written back.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception stops saving midway and is reported only through this false
                // return.
                return false;
            }
        }

        /// <summary>
        /// 窗口装载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmWorkFaceBoreRemarkBuilder_Load(object sender, EventArgs e)
        {
            // Base info must load first; if it fails, the grid stays empty and the user sees no
            // editable items.
            try
            {
                if (!LoadBoreBaseInfoToUI())
                    return;

                if (!LoadAllDiscriptItemsToUI(this.DiscriptGrid))
                    return;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Copies the grid edits into the shared info object before the form closes. The
            // boolean result is not inspected.
            SaveDiscriptItems(this.DiscriptGrid);

            // OK lets a caller that opened the form as a dialog know that it should read
            // CurBoreDescriptInfo.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 取消修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The grid edits are discarded, and the info object still holds its values from before
            // the form opened, since loading only reads from it.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
    }
}

/*
 * Holds one keyword of a drilling-description template with its caption, unit, value type and
 * value. An item starts with one work-face value set to its type's default, and SetUseToForecast
 * links it to an indicator.
 */
using System;
using System.Collections.Generic;

using IXVOTEC.MSRP.MetadataLib;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 打钻过程描述项目的分类（生成描述窗口中的"打钻过程描述"与"打钻瓦斯情况"），与 EnumBoreDescriptType 同值
    /// </summary>
    public enum WorkFaceBoreItemType
    {
        /// <summary>
        /// The values equal those of EnumBoreDescriptType, so the constructor's cast keeps the
        /// number; a value with no name here is still accepted by the cast.
        /// </summary>
        Descript = EnumBoreDescriptType.BoreInfo,
        Gas = EnumBoreDescriptType.GasInfo
    }

    /// <summary>
    /// 一个打钻过程描述项目：描述模板中的一个关键字及其取值。
    /// 未与预警指标关联时取工作面一个值（WorkFaceValue）；与指标关联时按指标的维度取工作面一个值或每个钻孔一个值（BoreValueList，键为钻孔ID），
    /// 定性指标的值为量化分值（EnumQulGuiScore）。
    /// </summary>
    public class BoreDescriptItemInfo
    {
        private string m_ItemName;
        private string m_ItemCaption;
        private string m_ItemUnit;
        private Type m_ValueType;
        private bool m_IsRealOnly;
        private WorkFaceBoreItemType m_ItemType;
        private bool m_UseToForecast = false;
        private WFPGuiBaseInfo m_RelateGuiInfo = null;
        private object m_WorkFaceValue;
        /// <summary>
        /// Keyed by bore ID and starts empty; nothing in this class fills or clears it.
        /// </summary>
        private Dictionary<int, object> m_BoreValueList = new Dictionary<int, object>();

        public BoreDescriptItemInfo(string ItemName, string ItemCaption, string ItemUnit, Type ValueType, bool IsRealOnly, EnumBoreDescriptType DescriptType)
        {
            m_ItemName = ItemName;
            m_ItemCaption = ItemCaption;
            m_ItemUnit = ItemUnit ?? "";
            // ValueType must be string or a type with a parameterless constructor, because the
            // default value is built with Activator.CreateInstance: this gives 0 for int and false
            // for bool, while string has no such constructor and is set to empty directly.
            m_ValueType = ValueType;
            m_IsRealOnly = IsRealOnly;
            m_ItemType = (WorkFaceBoreItemType)DescriptType;
            //未填写时的值：数值为0，布尔为否，文字为空
            m_WorkFaceValue = ValueType == typeof(string) ? "" : Activator.CreateInstance(ValueType);
        }

        /// <summary>描述模板中的关键字</summary>
        public string ItemName { get { return m_ItemName; } }
        public string ItemCaption { get { return m_ItemCaption; } }
        public string ItemUnit { get { return m_ItemUnit; } }
        public Type ValueType { get { return m_ValueType; } }
        public bool IsRealOnly { get { return m_IsRealOnly; } }
        public WorkFaceBoreItemType ItemType { get { return m_ItemType; } }
        /// <summary>是否与工作面选用的预警指标关联</summary>
        public bool UseToForecast { get { return m_UseToForecast; } }
        public WFPGuiBaseInfo RelateGuiInfo { get { return m_RelateGuiInfo; } }
        public object WorkFaceValue { get { return m_WorkFaceValue; } set { m_WorkFaceValue = value; } }
        public Dictionary<int, object> BoreValueList { get { return m_BoreValueList; } }

        /// <summary>
        /// 关联到预警指标（项目的取值维度由指标给出）。定性指标的值改为尚未选择量化分值（空）。
        /// </summary>
        public void SetUseToForecast(WFPGuiBaseInfo GuiInfo, EnumGuiDimensionType DimensionType)
        {
            m_UseToForecast = true;
            m_RelateGuiInfo = GuiInfo;
            // Only qualitative indicators reset the value, to an empty string whatever ValueType
            // is, so an int item holding 0 then holds ""; quantitative ones keep the current
            // value, and nothing in this class turns UseToForecast back off.
            if (GuiInfo.GuiPropertyType == EnumGuiPropertyType.Qualitative)
                m_WorkFaceValue = "";
        }
    }
}

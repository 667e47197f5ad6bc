/*
 * Quantitative indicator whose value source is set by one of four SetGuiProcessProperty overloads:
 * user input or precalculation, a custom expression, an outside field or indicator, or a
 * predefined function. Each overload first resets the process type and all source-specific fields,
 * then fills only the fields its type uses, so at most one kind of source data is set at a time.
 * The static GetFieldOrGuiByOuterRefType lists what an outside reference may point to, reading
 * either the base indicator table or the field table.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.SqlClient;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.WFPCommon
{
    /// <summary>
    /// 定量指标：数值型指标，按处理类型由用户输入、预先计算、自定义函数、外部引入或预定义函数得到
    /// </summary>
    public class QunGuiInfo : WFPGuiBaseInfo
    {
        /// <summary>
        /// 从基础指标表读取定量指标
        /// </summary>
        public QunGuiInfo(int GuiID)
            : base(GuiID)
        {
        }

        /// <summary>
        /// 尚未保存的新定量指标（保存时取得编号）
        /// </summary>
        public QunGuiInfo()
            : base(0, EnumGuiPropertyType.Quantitative)
        {
        }

        /// <summary>
        /// 自定义函数表达式
        /// </summary>
        public string CalcExpression { get { return m_CalcExpression; } }
        public EnumGuiValueOuterRefType OuterRefType { get { return m_OuterRefType; } }
        /// <summary>
        /// 外部引入的字段名称或指标英文名称
        /// </summary>
        public string OuterRefFieldOrGui { get { return m_OuterRefFieldOrGui; } }
        public string DestineFuncName { get { return m_DestineFuncName; } }

        /// <summary>
        /// Clears every source-specific value, so switching from a custom function to an outside
        /// reference, for example, leaves no old expression behind; m_IsInputVisible is not touched
        /// here.
        /// </summary>
        private void ClearProcessProperty(EnumGuiProcessType ProcessType)
        {
            m_GuiProcessType = ProcessType;
            m_CalcExpression = "";
            m_OuterRefType = EnumGuiValueOuterRefType.Else;
            m_OuterRefFieldOrGui = "";
            m_DestineFuncName = "";
        }

        /// <summary>
        /// 用户输入（false）或预先计算（true）的指标
        /// </summary>
        public void SetGuiProcessProperty(bool IsPreCalcValue)
        {
            // True gives PreCalcValue and false gives UserInput; neither keeps any source data.
            ClearProcessProperty(IsPreCalcValue ? EnumGuiProcessType.PreCalcValue : EnumGuiProcessType.UserInput);
        }

        /// <summary>
        /// 按自定义函数表达式计算的指标
        /// </summary>
        public void SetGuiProcessProperty(string CalcExpression, bool IsInputVisible)
        {
            ClearProcessProperty(EnumGuiProcessType.CustomFunc);
            m_CalcExpression = CalcExpression ?? "";
            // Only this overload changes m_IsInputVisible; the others keep its previous value.
            m_IsInputVisible = IsInputVisible;
        }

        /// <summary>
        /// 从外部字段或其它指标引入值的指标
        /// </summary>
        public void SetGuiProcessProperty(EnumGuiValueOuterRefType OuterRefType, string OuterRefFieldOrGui)
        {
            ClearProcessProperty(EnumGuiProcessType.OuterRef);
            m_OuterRefType = OuterRefType;
            m_OuterRefFieldOrGui = OuterRefFieldOrGui ?? "";
        }

        /// <summary>
        /// 按预定义函数计算的指标
        /// </summary>
        public void SetGuiProcessProperty(string DestineFuncName)
        {
            ClearProcessProperty(EnumGuiProcessType.DestineFunc);
            m_DestineFuncName = DestineFuncName ?? "";
        }

        /// <summary>
        /// 可引入给指标的字段或指标（键为字段名或指标英文名，值为中文名）：
        /// 平面/空间引入为同属性、用途兼容、平面/空间距离类的在用指标（不含指标自身）；
        /// 环绕引入为工作面图层的周边字段；其它为工作面图层的不可修改值、基本信息及其它字段
        /// </summary>
        public static NameValueCollection GetFieldOrGuiByOuterRefType(EnumGuiPropertyType PropertyType, EnumGuiPurposeType PurposeType,
            EnumGuiValueOuterRefType OuterRefType, string GuiEnName)
        {
            NameValueCollection result = new NameValueCollection();
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("", conn);
                // Plane and Solid references list other in-use indicators of the same property
                // type whose dimension is plane or solid distance. Every other reference type
                // lists fields of the workface layer.
                if (OuterRefType == EnumGuiValueOuterRefType.Plane || OuterRefType == EnumGuiValueOuterRefType.Solid)
                {
                    EnumGuiDimensionType dim = OuterRefType == EnumGuiValueOuterRefType.Plane ? EnumGuiDimensionType.PlaneDist : EnumGuiDimensionType.SolidDist;
                    string strPurpose = "";
                    // Builds text such as ",1,3"; Substring(1) below drops the leading comma to
                    // give "1,3".
                    foreach (EnumGuiPurposeType p in DatabaseUtil.GetCompatiblePurposeType(PurposeType)) strPurpose += "," + ((int)p).ToString();
                    cmd.CommandText = "SELECT EnName,ChName FROM " + ZipClassName.GetLayerFullName(EnumLayerName.BaseWFPGui)
                        + " WHERE PropertyType=" + ((int)PropertyType).ToString() + " AND DimensionType=" + ((int)dim).ToString()
                        + " AND PurposeType IN (" + strPurpose.Substring(1) + ") AND IsUsed=1 AND EnName<>@EnName ORDER BY GuiID";
                    // The indicator's own English name is excluded, and null is treated as an
                    // empty name.
                    cmd.Parameters.AddWithValue("@EnName", GuiEnName ?? "");
                }
                else
                {
                    // Circle takes only the surrounding-field type; Else, like any other type that
                    // is not plane or solid, takes the non-modifiable, base info and other field
                    // types.
                    string strFieldTypes = OuterRefType == EnumGuiValueOuterRefType.Circle
                        ? ((int)EnumFieldType.CirCleWorkFaceAround).ToString()
                        : ((int)EnumFieldType.NoModifyValue).ToString() + "," + ((int)EnumFieldType.WorkFaceBaseInfo).ToString() + "," + ((int)EnumFieldType.Else).ToString();
                    // DISTINCT merges rows whose field name and alias are both equal.
                    cmd.CommandText = "SELECT DISTINCT FieldName,AliasName FROM " + ZipClassName.GetLayerFullName(EnumLayerName.FieldName)
                        + " WHERE LayerCustomName=@LayerName AND FieldType IN (" + strFieldTypes + ") ORDER BY FieldName";
                    cmd.Parameters.AddWithValue("@LayerName", ZipClassName.GetCustomLayerNameFromEnum(EnumLayerName.WorkFace));
                }
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    // NameValueCollection.Add appends to an existing key, so two rows with the
                    // same name give one key whose display names are joined by a comma; a NULL
                    // second column becomes an empty string.
                    while (rd.Read())
                        result.Add(rd.GetString(0), rd.IsDBNull(1) ? "" : rd.GetString(1));
                }
            }
            return result;
        }
    }
}

/*
 * Holds, for one EnumWF2DefautValue, the pair of input variables, their units, and whether each
 * grid value is shown squared, all fixed once in the constructor. Six enum members share three
 * settings. K1Andh2 and MaxKAndh2 use K1 and Δh2, K1AndS and KminUsc use K1 and S, and h2AndS and
 * HUscmax use Δh2 and S. Each setting then builds a description paragraph with those names and
 * units filled in. The getters only read these fields, so an instance does not change after
 * construction.
 */
using System;
using System.Windows.Forms;
using IXVOTEC.MSRP.WFPCommon;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 工作面突出预测KJ2图表的参数信息类,此类主要根据当前需要测定的KJ2参数类型进行KJ2图表输入操作
    /// </summary>
    public class WFPSheetInputValue
    {
        private EnumWF2DefautValue m_ValueType;
        private string m_FirstGuiEnName;
        private string m_SecondGuiEnName;
        private string m_FirstGuiUnit;
        private string m_SecondGuiUnit;
        private bool m_FirstIs2MeterValue;
        private bool m_SecondIs2MeterValue;
        private string m_CoalUseDescriptStr;
        private string m_DugUseDescriptStr;
        /// <summary>
        /// 根据当前类型初始化基本信息
        /// </summary>
        internal WFPSheetInputValue(EnumWF2DefautValue ValueType)
        {
            // The type must be stored before InitValueBaseData runs, because that method switches
            // on it.
            m_ValueType = ValueType;
            InitValueBaseData();
        }
        private void InitValueBaseData()
        {
            // Enum values outside these six cases leave every name, unit and description null and
            // both flags false, since ConstructDescripString is then never called.
            switch (m_ValueType)
            {
                case EnumWF2DefautValue.K1Andh2:
                case EnumWF2DefautValue.MaxKAndh2:
                    m_FirstGuiEnName = "K1";
                    m_FirstGuiUnit = "ml/g.min0.5";
                    // K1 and Δh2 are flagged as shown squared, while S is not flagged in any case.
                    m_FirstIs2MeterValue = true;

                    m_SecondGuiEnName = "Δh2";
                    m_SecondGuiUnit = "Pa";
                    m_SecondIs2MeterValue = true;
                    ConstructDescripString();
                    break;
                case EnumWF2DefautValue.K1AndS:
                case EnumWF2DefautValue.KminUsc:
                    m_FirstGuiEnName = "K1";
                    m_FirstGuiUnit = "ml/g.min0.5";
                    m_FirstIs2MeterValue = true;

                    m_SecondGuiEnName = "S";
                    m_SecondGuiUnit = "kg/m";
                    m_SecondIs2MeterValue = false;
                    ConstructDescripString();
                    break;
                case EnumWF2DefautValue.h2AndS:
                case EnumWF2DefautValue.HUscmax:
                    m_FirstGuiEnName = "Δh2";
                    m_FirstGuiUnit = "Pa";
                    m_FirstIs2MeterValue = true;

                    m_SecondGuiEnName = "S";
                    m_SecondGuiUnit = "kg/m";
                    m_SecondIs2MeterValue = false;
                    ConstructDescripString();
                    break;
            }
        }
        private void ConstructDescripString()
        {
            try
            {
                // The coal-face description is left empty for every value type.
                m_CoalUseDescriptStr = "";
                // The dug-face text is a fill-in template whose blanks stay as spaces. For
                // K1Andh2, the criterion part reads "K1＝     ml/g.min0.5，Δh2＝      Pa", and the
                // maximum-value part names K1 and Δh2 with the same units.
                m_DugUseDescriptStr =
                    "碛头煤厚  米，软分层厚  厘米，地质构造情况             ，在打钻过程中       卡钻，        米时有喷孔现象。碛头打钻前瓦斯浓度  ％，打钻后瓦斯浓度  ％，采用中线后视点            米，控制巷道两帮        米。临界指标： " +
                    m_FirstGuiEnName + "＝     " + m_FirstGuiUnit + "，" + m_SecondGuiEnName + "＝      " + m_SecondGuiUnit + "；" +
                    "瓦斯峰波：H＝  ，B＝  ；测得最大" + m_FirstGuiEnName + "值          " + m_FirstGuiUnit + "，最大" + m_SecondGuiEnName + "值    " + m_SecondGuiUnit + "；" +
                    "波峰比H   ，波宽比B      ，         突出危险。煤层破坏类型      类.";
            }
            catch (System.Exception ex)
            {
            }
        }
        /// <summary>
        /// 第1输入参数的英文简称
        /// </summary>
        internal string FirstGuiEnName
        {
            get { return m_FirstGuiEnName; }
        }
        /// <summary>
        /// 第1输入参数的单位
        /// </summary>
        internal string FirstGuiUnit
        {
            get { return m_FirstGuiUnit; }
        }
        /// <summary>
        /// 第2输入参数英文简称
        /// </summary>
        internal string SecondGuiEnName
        {
            get { return m_SecondGuiEnName; }
        }
        /// <summary>
        /// 第2输入参数的单位
        /// </summary>
        internal string SecondGuiUnit
        {
            get { return m_SecondGuiUnit; }
        }
        /// <summary>
        /// Gui第1变量表格中显示的值是否是实际值2次方
        /// </summary>
        internal bool FirstIs2MeterValue
        {
            get { return m_FirstIs2MeterValue; }
        }
        /// <summary>
        /// Gui第2变量表格中显示的值是否是实际值2次方
        /// </summary>
        internal bool SecondIs2MeterValue
        {
            get { return m_SecondIs2MeterValue; }
        }
        /// <summary>
        /// 采面预测说明段
        /// </summary>
        internal string CoalUseDescript
        {
            get { return m_CoalUseDescriptStr; }
        }
        /// <summary>
        /// 掘进面预测说明段
        /// </summary>
        internal string DugUseDescript
        {
            get { return m_DugUseDescriptStr; }
        }
        /// <summary>
        /// 当前KJ2默认值类型
        /// </summary>
        internal EnumWF2DefautValue CurWF2DefaultValue
        {
            get { return m_ValueType; }
        }
    }
}

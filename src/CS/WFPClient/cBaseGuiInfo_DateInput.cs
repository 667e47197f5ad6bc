/*
 * Holds one property entry with its ID and name, decides which kind of input control it needs, and
 * maps option names to integer values for combo boxes. The constructor reads every QulName and
 * QulValue row for the ID from the BaseGuiPro table into a hashtable. The database is queried once
 * per instance, and the combo methods then work from memory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;

using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.MetadataLib;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 基础地质信息值类型,读取参考自基础层表CQB00110000_GuiPro
    /// </summary>
    public class BaseGuiInfoForDateInput
    {
        private EnumGuiPropertyType m_GuiPropertyType;
        private EnumGuiInputType m_GuiInputType;

        private int m_GuiID=-1;
        public int GuiID
        {
            get { return m_GuiID; }
        }

        private string m_GuiChName="";
        public string GuiChName
        {
            get { return m_GuiChName; }
        }

        /// <summary>
        /// ceShiZhi always edits a value. diZhiYaoSu edits only when its input type is Edit and
        /// otherwise uses a combo. Every other property type uses a combo.
        /// </summary>
        public EnumGuiDateInpuType GuiDateInpuType
        {
            get
            {
                if (m_GuiPropertyType == EnumGuiPropertyType.ceShiZhi)
                {
                    return EnumGuiDateInpuType.ValueEdit;
                }
                else if (m_GuiPropertyType == EnumGuiPropertyType.diZhiYaoSu)
                {
                    if (m_GuiInputType == EnumGuiInputType.Edit)
                    {
                        return EnumGuiDateInpuType.ValueEdit;
                    }
                    else
                    {
                        return EnumGuiDateInpuType.ValueCombo;
                    }
                }
                else
                {
                    return EnumGuiDateInpuType.ValueCombo;
                }
            }
        }


        //编辑包含的下拉框列表
        private Hashtable m_arrayCboItems = new Hashtable();

        public BaseGuiInfoForDateInput(int GuiID, string strGuiChName,EnumGuiPropertyType GuiPropertyType, EnumGuiInputType GuiInputType)
        {
            m_GuiID = GuiID;
            m_GuiPropertyType = GuiPropertyType;
            m_GuiInputType = GuiInputType;
            m_GuiChName = strGuiChName;
            // GuiID is an int, so the concatenated condition holds only digits.
            string strQuery = "Select QulName,QulValue from "
                + ZipClassName.GetLayerFullName(EnumLayerName.BaseGuiPro)
                + " Where GuiID="+GuiID;
            SqlConnection myConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            using (myConnection)
            {
                myConnection.Open();
                SqlCommand pCmd = new SqlCommand(strQuery, myConnection);
                SqlDataReader pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    // Hashtable.Add throws on a repeated QulName, and Convert.ToInt32 throws on a
                    // database null in QulValue.
                    m_arrayCboItems.Add(pReader[0].ToString(), Convert.ToInt32(pReader[1]));
                }
                myConnection.Close();
            }
        }

        /// <summary>
        /// 给下拉Combo添加下拉列表值
        /// </summary>
        /// <param name="Cbo"></param>
        public void AddCboItems(ComboBox Cbo)
        {
            Cbo.Items.Clear();
            // Hashtable keys have no defined order, so the combo lists names in hash order, not
            // database order.
            IEnumerator iEnumerator = m_arrayCboItems.Keys.GetEnumerator();
            while (iEnumerator.MoveNext())
            {
                Cbo.Items.Add(iEnumerator.Current.ToString());
            }
        }

        public int GetValueFromCboItem(string strItem)
        {
           // An unknown name gives a null lookup, which Convert.ToInt32 turns into 0.
           return Convert.ToInt32( m_arrayCboItems[strItem]);
        }

        public string GetCboItemStringFromValue(int value)
        {
            // Scans the pairs one by one. If several names share the value, the first one the
            // hashtable yields is returned; no match gives an empty string.
            IDictionaryEnumerator iEnumerator = m_arrayCboItems.GetEnumerator();
            while (iEnumerator.MoveNext())
            {
                if (Convert.ToInt32(iEnumerator.Value) == value)
                {
                    return iEnumerator.Key.ToString();
                }
            }
            return "";
        }
    
    }
}

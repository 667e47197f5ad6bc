/*
 * Shows one category of geological entries as a checked list and keeps a map from the checked
 * entries' text to their IDs. FunInitControl must run first. It clears the list and queries the
 * GuiProInfo table for rows whose PropertyType matches the enum's integer. Each row is listed as
 * ChName(EnName), and m_InfoCol maps that text to its GuiID. Checking is tracked in two steps:
 * ItemCheck only raises a flag, and the next MouseUp raises ON_ItemChecked, whose handler adds or
 * removes the selected item in m_CheckedItemCol.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.MetadataLib;

namespace IXVOTEC.MSRP.WFPClient
{
    class CheckListBoxGuiNameSelector : CheckedListBox
    {
        /// <summary>
        /// Set by ItemCheck and cleared by MouseUp, so a mouse release with no check change raises
        /// no event.
        /// </summary>
        private bool m_IsChecked = false;
        private SortedList m_InfoCol = new SortedList(0);

        /// <summary>
        /// Maps display text to the GuiID string for each checked item; it is changed only by
        /// FunOnItemSelected and emptied by FunInitControl.
        /// </summary>
        private SortedList m_CheckedItemCol = new SortedList(0);

        private EnumGuiPropertyType m_GuiProType;
        public SortedList ProGetSelectedItemCol
        {
            get
            {
                return m_CheckedItemCol;
            }
        }

        public event EVENT_CheckBoxItemChecked ON_ItemChecked;

        public CheckListBoxGuiNameSelector()
        {
            this.ItemCheck += new ItemCheckEventHandler(FunOnThisItemChecked);
            this.MouseUp += new MouseEventHandler(FunOnMouseUp);
            this.ON_ItemChecked+=new EVENT_CheckBoxItemChecked(FunOnItemSelected);
        }



        protected void FunOnItemSelected(object pItem)
        {
            // ItemCheck fires before CheckedItems changes, so this runs later on MouseUp, once the
            // new state is committed. An unchecked item is removed, and Remove ignores a missing
            // key. A newly checked item is added only once.
            if (!CheckedItems.Contains(pItem))
            {
                m_CheckedItemCol.Remove(pItem.ToString());
            }
            else if (!m_CheckedItemCol.ContainsKey(pItem.ToString()))
            {
                m_CheckedItemCol.Add(pItem.ToString(), m_InfoCol[pItem]);
            }

        }

        private void FunOnMouseUp(object sender, MouseEventArgs e)
        {
            if (m_IsChecked)
            {
                // Passes the currently selected item, not the index carried by the ItemCheck
                // event.
                this.ON_ItemChecked(this.SelectedItem);
                m_IsChecked = false;
            }
        }

        private void FunOnThisItemChecked(object sender, ItemCheckEventArgs e)
        {
            m_IsChecked = true;
        }

        /// <summary>
        ///根据煤层系统类型初始化
        /// </summary>
        public void FunInitControl(EnumGuiPropertyType GuiProType)
        {
            string strWhere = "";
            m_GuiProType = GuiProType;
            Items.Clear();
            m_CheckedItemCol.Clear();
            strWhere = FunGetSearchWhereCluse(GuiProType);
            FunGetGuiInfoAndAddItem(strWhere);
        }

        private string FunGetSearchWhereCluse(EnumGuiPropertyType GuiProType)
        {
            string strWhere = "";
            int iID = (int)GuiProType;
            // The enum's integer is quoted as text, so a value of 2 gives PropertyType='2'.
            strWhere = "PropertyType='" + iID.ToString() + "'";
            return strWhere;
        }


        private void FunGetGuiInfoAndAddItem(string strWhere)
        {
            SqlConnection myConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            SqlDataAdapter myCommand;
            DataSet myDataSet = new DataSet();
            DataTable pGuITable;
            DataRow pGui;
            string strGuiName;
            String myquery = "SELECT * FROM " + ZipClassName.GetLayerFullName(EnumLayerName.GuiProInfo) + " WHERE " + strWhere;
            using (myConnection)
            {
                myConnection.Open();
                myCommand = new SqlDataAdapter(myquery, myConnection);
                myCommand.Fill(myDataSet, "GuiTable");
                pGuITable = myDataSet.Tables["GuiTable"];
                myConnection.Close();
            }

            m_InfoCol.Clear();

            for (int i = 0; i < pGuITable.Rows.Count; i++)
            {

                pGui = pGuITable.Rows[i];
                strGuiName = pGui["ChName"].ToString() + "(" + pGui["EnName"].ToString() + ")";
                Items.Add(strGuiName);
                // SortedList.Add throws if two rows produce the same ChName(EnName) text.
                m_InfoCol.Add(strGuiName, pGui["GuiID"].ToString());
            }

            if (Items.Count > 0)
            {
                // Selects the first item so that SelectedItem is not null after loading.
                SelectedIndex = 0;
            }

        }

    }
}

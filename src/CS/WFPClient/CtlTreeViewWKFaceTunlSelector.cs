/*
 * Builds a tunnel tree for one work face and keeps a lookup of tunnel codes, exposed by
 * ProRelationTunlCodeCol. FunInitParameter, or the two-argument constructor, creates a
 * WorkFaceBaseInfo from the face code and calls FunInitControl, which clears the tree and branches
 * on the face type. A Drivage face gets a flat list of design-tunnel rows. Rows that already have
 * a construction tunnel are shown under its name and recorded in the lookup; the rest are shown in
 * red under the design name. A MainCoalDig face gets two root nodes whose children are its coal
 * tunnels, split by the last two digits of each code. The parameterless constructor loads nothing.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.MetadataLib;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 巷道和巷道类型选择器(公用单元级)
    /// </summary>
    class CtlTreeViewWKFaceTunlSelector : TreeView
    {
        private EnumWorkFaceType m_FaceType;

        //设计巷道贯通巷道编码信息对应表 键为Value类型为String；值楼key类型为string
        private SortedList m_ReletionTunnlCodeCol = new SortedList(0);
        /// <summary>
        /// Returns the list built by the last FunInitControl. Each run replaces the instance, so a
        /// reference taken earlier keeps the old contents.
        /// </summary>
        public SortedList ProRelationTunlCodeCol 
        {
            get { return m_ReletionTunnlCodeCol; }
        }

        private IGuiCaculateMessagePath m_MessagePath;
        private WorkFaceBaseInfo m_WorkFaceBaseInfo;

        private TreeNode m_WindTunlColNode;
        private TreeNode m_MachinTunlColNode;

        public CtlTreeViewWKFaceTunlSelector()
        {
        }

        public CtlTreeViewWKFaceTunlSelector(string strWKFaceCode, IGuiCaculateMessagePath pMessagePath)
        {
            m_WorkFaceBaseInfo = new WorkFaceBaseInfo(strWKFaceCode);
            m_MessagePath = pMessagePath;
            //初始化设置
            FunInitControl(m_WorkFaceBaseInfo);
        }

        public void FunInitParameter(string strWKFaceCode,IGuiCaculateMessagePath pMessagePath)
        {
            m_WorkFaceBaseInfo = new WorkFaceBaseInfo(strWKFaceCode);
            m_MessagePath = pMessagePath;
            FunInitControl(m_WorkFaceBaseInfo);
        }


        /// <summary>
        /// 初始化空间树
        /// </summary>
        private void FunInitControl(WorkFaceBaseInfo pWKFaceBaseInfo)
        {
            Nodes.Clear();
            // Any other face type leaves the tree empty and keeps the previous code list.
            if (pWKFaceBaseInfo.WorkFaceType == EnumWorkFaceType.Drivage)
            {
                m_ReletionTunnlCodeCol = FunGetTunlDigRelationTunlCodeColAndAddToTreeView(pWKFaceBaseInfo);
            }
            else if (pWKFaceBaseInfo.WorkFaceType == EnumWorkFaceType.MainCoalDig)
            {
                //初始化树的根节点
                m_WindTunlColNode = new TreeNode();
                m_WindTunlColNode.Name = "WindTunls";
                m_WindTunlColNode.Text = "风巷";
                m_MachinTunlColNode = new TreeNode();
                m_MachinTunlColNode.Name = "MachineTunnls";
                m_MachinTunlColNode.Text = "机巷";
                // The roots are created before this call because the method clears and fills their
                // child collections. They are added to the tree only after being filled and
                // expanded.
                m_ReletionTunnlCodeCol = FunGetCoalDigTunlIDAndAddToTreeView(ref pWKFaceBaseInfo, ref m_WindTunlColNode, ref m_MachinTunlColNode);
                m_MachinTunlColNode.Expand();
                m_WindTunlColNode.Expand();
                Nodes.Add(m_WindTunlColNode);
                Nodes.Add(m_MachinTunlColNode);
            }
        }



        /// <summary>
        /// 读取设计巷道和施工巷道编码信息并添加到空间树 设计巷道=》施工巷道 
        /// 如果施工巷道不存在则以设计巷道为树节点（alertanate task）
        /// </summary>
        /// <param name="pWKFaceInfo"></param>
        private SortedList FunGetTunlDigRelationTunlCodeColAndAddToTreeView(WorkFaceBaseInfo pWKFaceInfo)
        {
            SqlConnection myConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            SqlDataAdapter myCommand;
            DataSet myDataSet = new DataSet();
            DataTable pTunlDigInfoTable;
            DataRow pTunlDigInfo;
            String myquery = "SELECT * FROM " + ZipClassName.GetLayerFullName(EnumLayerName.DesignTunnelInfo) + " WHERE DugFaceID=@DugFaceID";

            string DesignTunlCode = "";
            string ConstructTunCode = "";

            //初始化巷道和巷道施工编码信息对应列表
            SortedList pDigTunlIDAndDigConTunlIDCol = new SortedList(0);

            //读取工作面巷道设计数据
            using (myConnection)
            {
                myConnection.Open();
                myCommand = new SqlDataAdapter(myquery, myConnection);
                // The face code is passed as a parameter value; a null code is sent as an empty
                // string.
                myCommand.SelectCommand.Parameters.AddWithValue("@DugFaceID", pWKFaceInfo.WorkFaceCode ?? "");
                myCommand.Fill(myDataSet, "TunlInfo");
                pTunlDigInfoTable = myDataSet.Tables["TunlInfo"];
                myConnection.Close();
            }

            TreeNode pTreeNode;

            //巷道编码信息填入空间树并添加到巷道编码列表
            for (int i = 0; i < pTunlDigInfoTable.Rows.Count; i++)
            {
                pTreeNode = new TreeNode();
                pTunlDigInfo = pTunlDigInfoTable.Rows[i];

                // A non-empty ConstructTunID marks a design tunnel that already has a construction
                // tunnel. Only these rows go into the returned list, keyed by construction name
                // with the construction ID as value. Add throws if two rows share a construction
                // name.
                if (pTunlDigInfo["ConstructTunID"].ToString() != "")
                {
                    DesignTunlCode = pTunlDigInfo["ConstructTunID"].ToString();
                    ConstructTunCode = pTunlDigInfo["ConstructTunName"].ToString();
                   
                    //巷道运距计算数据信息添加
                    pDigTunlIDAndDigConTunlIDCol.Add(ConstructTunCode, DesignTunlCode);

                    // In both branches the node Name holds the ID and Text holds the shown name,
                    // so a node can be found by ID through the collection's key lookup.
                    pTreeNode.Name = DesignTunlCode;
                    pTreeNode.Text = ConstructTunCode;
                }
                else
                {
                    DesignTunlCode = pTunlDigInfo["DesignTunID"].ToString();
                    ConstructTunCode = pTunlDigInfo["DesignTunName"].ToString();
                    pTreeNode.Name = DesignTunlCode;
                    pTreeNode.Text = ConstructTunCode;
                    // Red marks rows with no construction tunnel; these rows are not in the
                    // returned list.
                    pTreeNode.ForeColor = System.Drawing.Color.Red;
                }
                Nodes.Add(pTreeNode);
            }
            return pDigTunlIDAndDigConTunlIDCol;
        }



        /// <summary>
        /// 读取煤层巷道并添加到空间树
        /// </summary>
        /// <param name="pWKFaceBaseInfo"></param>
        private SortedList FunGetCoalDigTunlIDAndAddToTreeView(ref WorkFaceBaseInfo pWKFaceBaseInfo, ref TreeNode pWindTunlNode, ref TreeNode pMachineTunlNode)
        {
            SqlConnection myConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            SqlDataAdapter myCommand;
            DataSet myDataSet = new DataSet();
            DataTable pTunlTable;
            DataRow pTunl;

            // In LIKE each underscore matches exactly one character, so only codes made of the
            // face code plus two characters are returned, sorted by TunNum.
            String myquery = "SELECT * FROM " + ZipClassName.GetLayerFullName(EnumLayerName.TunnelCoalDig) + " WHERE CoalTunID LIKE @CoalTunID ORDER BY TunNum";

            //编码列表 key为value为煤层巷道编码String->String
            SortedList pDigTunlCodeCol = new SortedList(0);

            using (myConnection)
            {
                myConnection.Open();
                myCommand = new SqlDataAdapter(myquery, myConnection);
                // For a face code F the pattern is F__, which matches F01 or F02 but not F or
                // F123.
                myCommand.SelectCommand.Parameters.AddWithValue("@CoalTunID", pWKFaceBaseInfo.WorkFaceCode + "__");
                myCommand.Fill(myDataSet, "TunInfo");
                pTunlTable = myDataSet.Tables["TunInfo"];
                myConnection.Close();
            }

            pWindTunlNode.Nodes.Clear();
            pMachineTunlNode.Nodes.Clear();

            TreeNode pTreeNode;
            EnumGuiWKFaceTunlState enumGuiWKFaceTunlType; 

            for (int i = 0; i < pTunlTable.Rows.Count; i++)
            {
                pTreeNode = new TreeNode();
                pTunl = pTunlTable.Rows[i];
                // Key and value are both TunID, so the list works as a set of the face's tunnel
                // IDs; a repeated TunID throws.
                pDigTunlCodeCol.Add(pTunl["TunID"].ToString(), pTunl["TunID"].ToString());
                enumGuiWKFaceTunlType = FunGetTunlState(pTunl["CoalTunID"].ToString());
                pTreeNode.Name = pTunl["TunID"].ToString();
                pTreeNode.Text = pTunl["TunName"].ToString();

                // A code ending in 01 goes under the MachineTunnls root; every other suffix goes
                // under WindTunls.
                if (enumGuiWKFaceTunlType == EnumGuiWKFaceTunlState.ItemWTunl)
                {
                    pWindTunlNode.Nodes.Add(pTreeNode);
                }
                else
                {
                    pMachineTunlNode.Nodes.Add(pTreeNode);
                }
            }

            return pDigTunlCodeCol;
        }

        /// <summary>
        /// 根据施工工作面编号判断巷道属性
        /// </summary>
        /// <param name="strWKFaceLongCode"></param>
        /// <returns></returns>
        private EnumGuiWKFaceTunlState FunGetTunlState(string strWKFaceLongCode)
        {
            try
            {
                // Takes the last two characters; a string shorter than two characters throws and
                // falls through to the catch.
                string strTunlCode = strWKFaceLongCode.Substring(strWKFaceLongCode.Length - 2);
                // For a code ending in 01 the value is 1 and the result is ItemMTunl; for one
                // ending in 02 it is 2 and the result is ItemWTunl.
                if (Convert.ToInt32(strTunlCode) == 1)
                {
                    return EnumGuiWKFaceTunlState.ItemMTunl;
                }
                else
                {
                    return EnumGuiWKFaceTunlState.ItemWTunl;
                }
            }
            catch
            {
                // Any failure, such as a non-numeric suffix, defaults to ItemMTunl.
                return EnumGuiWKFaceTunlState.ItemMTunl;
            }
        }
    }
}

/*
 * Checkbox tree for choosing the prediction indicators of one working face. FunInitControl
 * rebuilds two root nodes, qualitative and quantitative, and hangs one child per common indicator
 * under the matching root, with the GuiID as the node name. The click handler keeps parent and
 * child check marks in step, and FunGetSelectGuiCol reads back the GuiIDs of the checked children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;



using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 树控件指标选择控件
    /// </summary>
    internal class TreeViewGuiSelector : TreeView
    {
        /// <summary>
        /// 定性指标节点
        /// </summary>
        private TreeNode m_QualGuiNode;
        /// <summary>
        /// 定量指标节点
        /// </summary>
        private TreeNode m_QuanGuiNode;

        /// <summary>
        /// Replaced on every FunInitControl call.
        /// </summary>
        private WorkFaceBaseInfo m_WKFaceBaseInfo;
        /// <summary>
        /// 是否选中操作的节点
        /// </summary>
        private bool m_IsCheckParentNode = false;

        public TreeViewGuiSelector()
            : base()
        {
            // Check propagation runs only on mouse clicks, so setting Checked in code does not
            // cascade.
            this.NodeMouseClick += new TreeNodeMouseClickEventHandler(FunOnMouseNodeClick);
        }


        /// <summary>
        /// 鼠标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FunOnMouseNodeClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The flag is set just before the handler changes a parent's Checked state and is
            // cleared at the end; while it is true the handler returns immediately.
            if (m_IsCheckParentNode)
                return;

            //多层次全选
            if (e.Node.Nodes.Count != 0)
            {
                // A node with children copies its own state to its direct children only.
                // Grandchildren keep their state, and that node's own parent is not updated.
                for (int i = 0; i < e.Node.Nodes.Count; i++)
                {
                    e.Node.Nodes[i].Checked = e.Node.Checked;
                }
                return;
            }

            //设置父节点是否选中
            if (!e.Node.Checked && e.Node.Parent!=null)
            {
                // Unchecking any child always unchecks its parent.
                m_IsCheckParentNode = true;

                e.Node.Parent.Checked = false;
            }
            else//处理本节点同级的节点状态
            {
                // A checked child checks its parent only when every sibling, including itself, is
                // checked. With three children and two already checked, checking the third checks
                // the parent.
                bool bIsAllCheked = true;
                if (e.Node.Parent != null)
                {
                    for (int i = 0; i < e.Node.Parent.Nodes.Count; i++)
                    {
                        if (!e.Node.Parent.Nodes[i].Checked)
                        {
                            bIsAllCheked = false;
                            break;
                        }
                    }
                    if (bIsAllCheked)
                    {
                        m_IsCheckParentNode = true;

                        e.Node.Parent.Checked = true;
                    }
                }
            }

            // Reached on every path except the early return for parent nodes, which never sets the
            // flag.
            m_IsCheckParentNode = false;

        }

        /// <summary>
        /// 初始化设计
        /// </summary>
        public void FunInitControl(string strWKFaceCode)
        {
            // Clearing first keeps repeated calls from duplicating the two roots.
            this.Nodes.Clear();
            this.CheckBoxes = true;

            m_WKFaceBaseInfo = new WorkFaceBaseInfo(strWKFaceCode);

            //创建主节点
            //定性指标
            m_QualGuiNode = new TreeNode("定性指标");
            m_QualGuiNode.Name = "QualGui";
            // Each root's Tag holds its property type; child nodes get no Tag in
            // FunCreateGuiColNode.
            m_QualGuiNode.Tag = EnumGuiPropertyType.定性指标;
            this.Nodes.Add(m_QualGuiNode);
            //定量指标
            m_QuanGuiNode = new TreeNode("定量指标");
            m_QuanGuiNode.Name = "QuanGui";
            m_QuanGuiNode.Tag = EnumGuiPropertyType.定量指标;
            this.Nodes.Add(m_QuanGuiNode);


            FunCreateGuiColNode(m_WKFaceBaseInfo, ref m_QualGuiNode, ref m_QuanGuiNode);

            this.ExpandAll();
        }

        /// <summary>
        /// 获取查询语句
        /// </summary>
        /// <param name="GuiProType"></param>
        /// <returns></returns>
        private string FunGetSearchWhereCluse(EnumGuiPropertyType GuiProType)
        {
            string strReVal = "";
            int iGuiProType = (int)GuiProType;
            // For an enum value of 1 this gives PropertyType='1'.
            strReVal = "PropertyType='" + iGuiProType.ToString() + "'";
            return strReVal;
        }


        /// <summary>
        /// 创建子选项列
        /// </summary>
        /// <param name="pWKFaceBaseInfo">工作面基本信息，用于查询指标的基类</param>
        /// <param name="pPNode">定性指标节点 </param>
        /// <param name="pMNode">定量指标节点</param>
        private void FunCreateGuiColNode(WorkFaceBaseInfo pWKFaceBaseInfo, ref TreeNode pPNode, ref TreeNode pMNode)
        {
            try
            {
                //GuiID,GuiCode,GuiChName,GuiEnName,PropertyType,DataType,GuiDimensionType
                List<WFPGuiBaseInfo> tmpWFPGuiList = pWKFaceBaseInfo.GetAllCommonGuiInfo(true);

                //增加所有数据行
                pPNode.Nodes.Clear();
                pMNode.Nodes.Clear();
                // Only 定性指标 goes under the qualitative root; every other property type lands under
                // the quantitative root. Node text is "ChName(EnName)".
                for (int i = 0; i < tmpWFPGuiList.Count; i++)
                {
                    TreeNode tmpNode = new TreeNode();
                    WFPGuiBaseInfo tmpGuiInfo = tmpWFPGuiList[i];
                    tmpNode.Name = tmpGuiInfo.GuiID.ToString();
                    tmpNode.Text = tmpGuiInfo.GuiChName + "(" + tmpGuiInfo.GuiEnName + ")";
                    if (tmpGuiInfo.GuiPropertyType == EnumGuiPropertyType.定性指标)
                    {
                        pPNode.Nodes.Add(tmpNode);
                    }
                    else
                    {
                        pMNode.Nodes.Add(tmpNode);
                    }
                }
            }
            catch (Exception err)
            {
                // Shows the message and leaves the roots with whatever children were added before
                // the failure.
                MessageBox.Show(err.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }

        }


        /// <summary>
        /// 获取指标信息
        /// </summary>
        /// <param name="strWhere">数据库查询语句条件</param>
        /// <returns></returns>
        private DataTable FunGetGuiInfo(string strWhere)
        {
            //建立数据库连接
            try
            {
                SqlConnection con = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                // strWhere is appended as-is after WHERE on the WFP_GuiInfo layer's full table
                // name.
                string strSelect = "SELECT * " + " FROM " + ZipClassName.GetLayerFullName(EnumLayerName.WFP_GuiInfo) + " WHERE " + strWhere;

                SqlDataAdapter sqlda = new SqlDataAdapter(strSelect, con);
                DataSet myds = new DataSet();
                // The using block disposes the connection even if Fill throws; the catch then
                // rethrows the exception.
                using (con)
                {
                    con.Open();
                    sqlda.Fill(myds, "GuiTable");
                    DataTable dt = myds.Tables["GuiTable"];
                    con.Close();
                    return dt;
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// 把指标信息添加到树节点上
        /// </summary>
        /// <param name="pParentNode"></param>
        /// <param name="pTable"></param>
        private void FunAddTableToTreeNode(TreeNode pParentNode, DataTable pTable)
        {
            DataRow dr;
            TreeNode tmpNode;
            for (int i = 0; i < pTable.Rows.Count; i++)
            {
                dr = pTable.Rows[i];
                tmpNode = new TreeNode();
                // Expects GuiID, ChName and EnName columns; each child's Tag is set to "GuiInfo".
                tmpNode.Name = dr["GuiID"].ToString();
                tmpNode.Text = dr["ChName"].ToString() + "(" + dr["EnName"].ToString() + ")";
                tmpNode.Tag = "GuiInfo";
                pParentNode.Nodes.Add(tmpNode);
            }
        }


        /// <summary>
        /// 获取指标集合
        /// </summary>
        /// <returns></returns>
        public SortedList FunGetSelectGuiCol()
        {
            // Collects checked children under both roots and ignores the roots' own check state.
            // Key and value are both the node Name, the GuiID text. SortedList orders the keys as
            // strings, so "10" comes before "9", and a Name seen twice would make Add throw.
            SortedList tmpList = new SortedList(0);
            for (int i = 0; i < this.Nodes.Count; i++)
            {
                for (int j = 0; j < Nodes[i].Nodes.Count; j++)
                {
                    if (this.Nodes[i].Nodes[j].Checked)
                    {
                        tmpList.Add(Nodes[i].Nodes[j].Name, Nodes[i].Nodes[j].Name);
                    }
                }
            }
            return tmpList;
        }
    }
}

/*
 * Command that opens the indicator data sheet for entry, passing the parent form and login ID
 * inherited from BaseCommand. The overridden properties supply its order, caption, names, icon and
 * its exclusion setting.
 */
using IXVOTEC.MSRP.BaseCommandAndTool;

namespace IXVOTEC.MSRP.WFPClient
{
    public class PrewarningDataSheetInput : BaseCommand
    {
        #region 继承函数

        public override void CreateMore()
        {
            frmPrewarningDataSheet.EditPrewarningDataSheet(this.m_ParentForm, this.m_LoginID);
        }

        #endregion

        #region 重载函数

        /// <summary>
        /// 命令的顺序号
        /// </summary>
        public override int CmdIndex
        {
            // The fixed order value 10 places this command among the others.
            get { return 10; }
        }
        /// <summary>
        /// 命令的标题
        /// </summary>
        public override string Caption
        {
            get { return "指标数据录入"; }
        }
        /// <summary>
        /// 类名
        /// </summary>
        public override string ClassName
        {
            // ClassName and Name both return the class name as a literal string.
            get { return "PrewarningDataSheetInput"; }
        }
        /// <summary>
        /// 命令的名字
        /// </summary>
        public override string Name
        {
            get { return "PrewarningDataSheetInput"; }
        }
        /// <summary>
        /// 判断是否和其他命令是互斥的，如果是true，则和其他同一菜单中的互斥
        /// </summary>
        public override bool IsMutexWithOther
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// 命令上的图标
        /// </summary>
        public override System.Drawing.Bitmap GetBitmap
        {
            // The icon comes from WFPClientRes, not from ResourceClient.
            get { return IXVOTEC.MSRP.WFPClient.WFPClientRes.指标数据录入; }
        }
        #endregion
    }
}

/*
 * Map command that checks the base command's map has at least one layer and, if so, passes the
 * parent form to frmWorkFaceHistorySheet.QueryWorkFaceHistorySheet; otherwise it shows a warning
 * naming its caption and stops. The property overrides give the command its fixed index, caption,
 * names and icon.
 */
using System.Windows.Forms;
using IXVOTEC.MSRP.BaseCommandAndTool;

namespace IXVOTEC.MSRP.WFPClient
{
    public class WorkFaceHisthorySheet : BaseCommand
    {
        public override void CreateMore()
        {
            // A null map and a map with zero layers both take the warning path, so the query is
            // never opened without a loaded layer.
            if (m_pMap == null || m_pMap.LayerCount == 0)
            {
                MessageBox.Show("使用\"" + Caption + "\"必须先打开地图图层", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            frmWorkFaceHistorySheet.QueryWorkFaceHistorySheet(m_ParentForm);
        }
        #region " 属性 "

        public override int CmdIndex
        {
            get
            {
                return 8;
            }
        }

        public override string Caption
        {
            get { return "查询工作面突出预测表单"; }
        }

        public override string ClassName
        {
            get { return "WorkFaceHisthorySheet"; }
        }

        public override string Name
        {
            get { return "WorkFaceHisthorySheet"; }
        }

        public override bool IsMutexWithOther
        {
            get { return false; }
        }

        public override System.Drawing.Bitmap GetBitmap
        {
            get { return WFPClientRes.查询工作面突出预测表单; }
        }

        #endregion
    }
}

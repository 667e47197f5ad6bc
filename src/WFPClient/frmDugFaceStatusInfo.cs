/*
 * Shows a drivage face's status by giving WorkFaceStatusView.Fill a DugFaceStatusInfo built from
 * the face's base info.
 */
using System.Windows.Forms;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.WFPCommon;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 掘进工作面的状态信息
    /// </summary>
    public class frmDugFaceStatusInfo : Form
    {
        public frmDugFaceStatusInfo(WorkFaceBaseInfo CurWorkFaceInfo)
        {
            Text = "掘进工作面状态信息";
            WorkFaceStatusView.Fill(this, new DugFaceStatusInfo(CurWorkFaceInfo));
        }
    }
}

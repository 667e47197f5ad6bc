/*
 * Builds the status window for a coal face. The form hands a CoalFaceStatusInfo made from the
 * face's base info to WorkFaceStatusView.Fill, which adds a grid of four rows (code, name, type,
 * status text) and fixes the form's size and placement. The drivage-face form uses the same Fill
 * with a DugFaceStatusInfo.
 */
using System.Windows.Forms;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.WFPCommon;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 采煤工作面的状态信息
    /// </summary>
    public class frmCoalFaceStatusInfo : Form
    {
        public frmCoalFaceStatusInfo(WorkFaceBaseInfo CurWorkFaceInfo)
        {
            Text = "采煤工作面状态信息";
            WorkFaceStatusView.Fill(this, new CoalFaceStatusInfo(CurWorkFaceInfo));
        }
    }

    /// <summary>
    /// 工作面状态窗体的内容：编码、名称、类型和本循环的状态
    /// </summary>
    internal static class WorkFaceStatusView
    {
        /// <summary>
        /// Indexed by the integer value of WorkFaceInteriorStatus; entry 0 is blank and never
        /// shown, because the check below accepts only 1 to 9.
        /// </summary>
        private static readonly string[] CStatusNames = { "", "设计完成未施工", "已经开始施工但是未定预警指标",
            "已经录入施工日志但本循环未录入钻孔", "本循环已经录入钻孔，但未录入指标", "本循环已经录入指标但未执行预测",
            "本循环已经执行预测", "本循环已经执行预测，新建了效检孔，但未录入效检指标",
            "本循环已经执行预测，新建了效检孔，并录入效检指标，但未执行效检预测", "本循环已经执行了效检预测" };

        internal static void Fill(Form StatusForm, WorkFaceStatusInfo Status)
        {
            ListView lvwStatus = new ListView();
            lvwStatus.Dock = DockStyle.Fill;
            lvwStatus.View = View.Details;
            lvwStatus.FullRowSelect = true;
            lvwStatus.GridLines = true;
            lvwStatus.Columns.Add("项目", 100);
            lvwStatus.Columns.Add("内容", 320);
            WorkFaceBaseInfo face = Status.WorkFaceBaseInfo;
            int status = (int)Status.WorkFaceInteriorStatus;
            lvwStatus.Items.Add(new ListViewItem(new string[] { "工作面编码", face.WorkFaceCode }));
            lvwStatus.Items.Add(new ListViewItem(new string[] { "工作面名称", face.WorkFaceName }));
            // CoalFace and Drivage2 get their own names; every other type is shown as 煤巷掘进面.
            lvwStatus.Items.Add(new ListViewItem(new string[] { "工作面类型", face.WorkFaceType == EnumWorkFaceType.CoalFace ? "采煤面"
                : face.WorkFaceType == EnumWorkFaceType.Drivage2 ? "石门掘进面" : "煤巷掘进面" }));
            // Status 6 gives the seventh entry; 0, negatives and 10 or more show 未知.
            lvwStatus.Items.Add(new ListViewItem(new string[] { "工作面状态", status > 0 && status < CStatusNames.Length ? CStatusNames[status] : "未知" }));
            StatusForm.Controls.Add(lvwStatus);
            StatusForm.ClientSize = new System.Drawing.Size(440, 140);
            StatusForm.StartPosition = FormStartPosition.CenterParent;
            StatusForm.ShowInTaskbar = false;
        }
    }
}

/*
 * Defines two map-client commands on BaseCommand, each supplying its index, caption, names and
 * toolbar bitmap. WorkFaceGuiDefine hands the parent form and login ID to
 * frmWorkFaceGuiDefine.DefineWorkFaceGui. BoreInfoMaintainer first requires a map with at least
 * one layer. It then looks up the bore-info point layer by its full name and opens a sheet form
 * owned by the parent form.
 */
using IXVOTEC.MSRP.BaseCommandAndTool;
using System.Drawing;
using ESRI.ArcGIS.Carto;
using System.Windows.Forms;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.WFPClient
{
    public class WorkFaceGuiDefine : BaseCommand
    {
        public override void CreateMore()
        {
            // Delegates all work to the static dialog entry point; this command keeps no state of
            // its own.
            frmWorkFaceGuiDefine.DefineWorkFaceGui(this.m_ParentForm, this.m_LoginID);
        }
        public override int CmdIndex
        {
            get { return 4; }
        }
        public override string Caption
        {
            get { return "选取工作面预警指标"; }
        }
        public override string ClassName
        {
            get { return "WorkFaceGuiDefine"; }
        }
        public override string Name
        {
            get { return "WorkFaceGuiDefine"; }
        }
        public override bool IsMutexWithOther
        {
            get { return false; }
        }
        public override Bitmap GetBitmap
        {
            get { return WFPClientRes.工作面预警指标选取新; }
        }
    }

    /// <summary>
    /// 录入工作面地测初期稳定后的钻孔资料
    /// </summary>
    public class BoreInfoMaintainer : BaseCommand
    {
        public override void CreateMore()
        {
            // The null test runs first so LayerCount is never read on a missing map.
            if (this.m_pMap == null || this.m_pMap.LayerCount == 0)
            {
                MessageBox.Show("使用\"" + this.Caption + "\"必须先打开地图图层", Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returns after the warning, so no sheet is opened without layers.
                return;
            }

            // The layer is searched by the point-geometry variant of the bore-info layer name.
            IFeatureLayer mmPrjBoreExcavateLayer = MapLayerAOUtil.FindFeatureLayerByNameFromMap(this.m_pMap,
                ZipClassName.GetLayerFullName(EnumLayerName.MM_PrjBoreInfo,
                    EnumGeometryType.PointGeometry));

            frmBoreInfoSheet boreInfoSheet = new frmBoreInfoSheet(this.m_ParentForm, this.m_pMap, m_LoginID, mmPrjBoreExcavateLayer);
            // Show with an owner is modeless, so CreateMore returns at once and the sheet stays
            // above the parent form.
            boreInfoSheet.Show(this.m_ParentForm);
        }
        public override int CmdIndex
        {
            get { return 5; }
        }
        public override string Caption
        {
            get { return "录入工作面钻孔信息"; }
        }
        public override string ClassName
        {
            get { return "BoreInfoMaintainer"; }
        }
        public override string Name
        {
            get { return "BoreInfoMaintainer"; }
        }
        public override bool IsMutexWithOther
        {
            get { return false; }
        }
        public override bool IsFlowSeparator
        {
            get { return false; }
        }
        public override Bitmap GetBitmap
        {
            get { return WFPClientRes.钻孔维护; }
        }
    }
}

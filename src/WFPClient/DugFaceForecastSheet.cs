/*
 * Opens the forecast sheet form for the current map. CreateMore first checks that a map with at
 * least one layer is loaded and that the design tunnel line layer is present. If either is missing
 * it shows a warning and stops; otherwise it passes the map, parent form and login ID to the form.
 * The other overrides supply the command's fixed index, caption, names, mutex flag and icon.
 */
using System.Windows.Forms;
using System.Drawing;

using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.BaseCommandAndTool;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 掘进面突出预测表单命令类
    /// </summary>
    public class DugFaceForecastSheet : BaseCommand
    {
        /// <summary>
        ///  初始化掘进面突出预测表单命令类
        /// </summary>
        public override void CreateMore()
        {
            // Checked first so the layer search below never runs on a null map.
            if ((m_pMap == null) || (m_pMap.LayerCount == 0))
            {
                MessageBox.Show("使用\"" + this.Caption + "\"必须先打开地图图层", Application.ProductName
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The layer is looked up by the full name built for the design tunnel line class. Only
            // its presence is checked; the layer itself is not passed on.
            IFeatureLayer pFeatureLayer = MapLayerAOUtil.FindFeatureLayerByNameFromMap(m_pMap,
                ZipClassName.GetLayerFullName(EnumLayerName.DesignTunnel, EnumGeometryType.Line));
            if (pFeatureLayer != null)
            {
                // The parent form is cast to Form, which throws if it holds another type.
                frmDugFaceForecastSheet.ShowForecastSheet(this.m_pMap, (Form)this.m_ParentForm, this.m_LoginID);
            }
            else
            {
                MessageBox.Show("使用\"" + this.Caption + "\"必须先打开加载设计巷道图层,请与系统管理员联系。", Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 命令索引号
        /// </summary>
        public override int CmdIndex
        {
            get
            {
                return 6;
            }
        }
        /// <summary>
        /// 命令标题
        /// </summary>
        public override string Caption
        {
            get
            {
                return "录入掘进面突出预测表单";
            }
        }
        /// <summary>
        /// 命令所在的类名
        /// </summary>
        public override string ClassName
        {
            get
            {
                return "DugFaceForecastSheet";
            }
        }
        /// <summary>
        /// 命令对象名
        /// </summary>
        public override string Name
        {
            get
            {
                return "DugFaceForecastSheet";
            }
        }
        /// <summary>
        /// 是否与其它命令互斥
        /// </summary>
        public override bool IsMutexWithOther
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// 命令图标
        /// </summary>
        public override Bitmap GetBitmap
        {
            get
            {
                // A new ResourceManager is created on every read. If the resource name is absent,
                // GetObject returns null and so does the cast.
                System.Resources.ResourceManager objResourceManager =
                    new System.Resources.ResourceManager("IXVOTEC.MSRP.WFPClient.WFPClientRes", System.Reflection.Assembly.GetExecutingAssembly());
                return (Bitmap)(objResourceManager.GetObject("掘进面突出预测表单"));
            }
        }
    }
}

/*
 * Opens the coal-face outburst forecast sheet entry form, but only after two checks on the current
 * map. CreateMore first requires a map with at least one layer. It then looks up the
 * designed-tunnel polyline feature layer by the full name built from EnumLayerName.DesignedTunnel
 * and EnumGeometryType.PolyLine. Only if both checks pass does it hand the map, the parent window
 * and the login ID to frmCoalFaceForecastSheet.ShowForecastSheet. Either failed check shows a
 * warning and opens nothing. The property overrides return fixed identity and display values:
 * index, caption, names, flags and toolbar bitmap.
 */
using IXVOTEC.MSRP.BaseCommandAndTool;
using ESRI.ArcGIS.Carto;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.ZipName;
using System.Windows.Forms;
namespace IXVOTEC.MSRP.WFPClient
{
    public class CoalFaceForecastSheet : BaseCommand
    {
      #region IClient 成员
      public override void CreateMore()
      {
          // The null test comes before LayerCount so a missing map is rejected without throwing,
          // and an empty map gets the same warning as no map at all.
          if (m_pMap == null || m_pMap.LayerCount == 0)
          {
              System.Windows.Forms.MessageBox.Show("使用\"" + this.Caption + "\"必须先打开地图图层", System.Windows.Forms.Application.ProductName, 
                  MessageBoxButtons.OK,MessageBoxIcon.Warning);
              return;
          }
          else
          {
              IFeatureLayer pFeatLayer = MapLayerAOUtil.FindFeatureLayerByNameFromMap(m_pMap, ZipClassName.GetLayerFullName(EnumLayerName.DesignedTunnel, EnumGeometryType.PolyLine));
              if (pFeatLayer != null)
              {
                  frmCoalFaceForecastSheet.ShowForecastSheet(m_pMap,(Form)m_ParentForm, m_LoginID);
              }
              else
              {
                  // Reached when the layer lookup returns null: the form stays closed and the user
                  // is told to contact the administrator.
                  System.Windows.Forms.MessageBox.Show("使用\"" + this.Caption + "\"必须先打开加载设计巷道图层,请与系统管理员联系。", System.Windows.Forms.Application.ProductName, 
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
              }
          }
          
      }

      public override int CmdIndex
      {
        get
        {
          return 7;
        }
      }
    
      public override string Caption
      {
        get
        {
            return "录入采煤面突出预测表单";
        }
      }

      public override string ClassName
      {
          get
          {
            return "CoalFaceForecastSheet";
          }
      }
      
      public override string Name
      {
          get
          {
            return "CoalFaceForecastSheet";
          }
      }

      public override bool IsMutexWithOther
      {
          get
          {
              return false;
          }
      }

      public override bool IsFlowSeparator
      {
        get
        {
            return true;
        }
      }

      public override System.Drawing.Bitmap GetBitmap
      {
        get
        {
            return WFPClientRes.采煤面突出预测表单;
        }
      }

      #endregion
    }

}

// Stand-in for ESRI ArcGIS Engine (not available here): only the members the WFP client calls.
// SystemUI: the toolbar definition a plug-in gives its host.
namespace ESRI.ArcGIS.SystemUI
{
    // One item of a toolbar; only passed to IToolBarDef.GetItemInfo.
    public interface IItemDef
    {
    }

    public interface IToolBarDef
    {
        string Caption { get; }
        string Name { get; }
        int ItemCount { get; }
        void GetItemInfo(int pos, IItemDef itemDef);
    }
}

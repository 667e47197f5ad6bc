// Stand-in for ESRI ArcGIS Engine (not available here): only the members the WFP client calls.
// SystemUI: the toolbar definition a plug-in gives its host.
namespace ESRI.ArcGIS.SystemUI
{
    // One item of a toolbar: the toolbar definition names the item's command class (its full type name) by ID.
    public interface IItemDef
    {
        string ID { get; set; }
    }

    public interface IToolBarDef
    {
        string Caption { get; }
        string Name { get; }
        int ItemCount { get; }
        void GetItemInfo(int pos, IItemDef itemDef);
    }
}

/*
 * Checks two entry points of the plug-in without a server: each toolbar item's ID must name a
 * command class in the plug-in assembly whose CmdIndex matches its position, and the
 * forecast-sheet command on an empty map must only show its message box.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.SystemUI;
using IXVOTEC.MSRP.BaseCommandAndTool;
using IXVOTEC.MSRP.WFPClient;
using Xunit;

namespace WFPClient.Tests
{
    public class StartTests
    {
        private class ItemDef : IItemDef
        {
            public string ID { get; set; }
        }

        [Fact]
        public void ToolbarListsTheCommandClassesInCmdIndexOrder()
        {
            IToolBarDef toolbar = new ToolbarDef();
            Assert.Equal("工作面预警", toolbar.Caption);
            for (int pos = 0; pos < toolbar.ItemCount; pos++)
            {
                ItemDef item = new ItemDef();
                toolbar.GetItemInfo(pos, item);
                Type type = typeof(ToolbarDef).Assembly.GetType(item.ID);
                Assert.True(type != null, item.ID);
                BaseCommand command = (BaseCommand)Activator.CreateInstance(type);
                // Positions count from 0 and CmdIndex from 1, so the item at position 0 must
                // create the command with CmdIndex 1.
                Assert.Equal(pos + 1, command.CmdIndex);
            }
        }

        [Fact]
        public void CommandRefusesWithoutMapLayers()
        {
            DugFaceForecastSheet command = new DugFaceForecastSheet();
            command.SetHook(new MapClass(), "user", null);
            Assert.Equal(new[] { "使用\"录入掘进面突出预测表单\"必须先打开地图图层" }, UiTestHelper.CloseMessageBoxes(command.CreateMore));
        }
    }
}

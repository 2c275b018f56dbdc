using System.Collections.Generic;
using System.Reflection;
using PackSmallMap;
using UnityEngine;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Small map: the server's map items (M2C_SMALL_MAP_ITEMS_ALL / _UPDATE / _DEL) reach SmallMapModel, whose item
    // change redraws the main UI's small map (SmallMapLogic, node SMALL_MAP; its handler was never subscribed).
    [Collection("UnityPlayerLoop")]
    public class SmallMapTests
    {
        static M2C_SMALL_MAP_ITEMS_ALL All(int aoi_id)
        {
            var msg = new M2C_SMALL_MAP_ITEMS_ALL();
            msg.arr_items = new List<SmallMapItem>();
            var item = new SmallMapItem();
            item.sort_id = 4; // an npc
            item.aoi_id = aoi_id;
            item.x = 30;
            item.y = 22;
            msg.arr_items.Add(item);
            return msg;
        }

        [Fact]
        public void ServerMapItemsShowOnTheShownSmallMap()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var logic = new mainui.SmallMapLogic();
            var view = PanelView.Show("small_map_root.json", logic);
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            var has_init = typeof(mainui.SmallMapLogic).GetField("_has_init", flags);
            // as its show in a scene with a small map: the scene bundle's small-map camera
            typeof(mainui.SmallMapLogic).GetField("_camera", flags).SetValue(logic, new GameObject("small_map_camera").AddComponent<Camera>());
            has_init.SetValue(logic, true);
            var config = BaseApp.config;
            if (config == null)
                BaseApp.config = new GameObject("config").AddComponent<BaseConfig>(); // as BaseApp's start makes it
            try
            {
                PanelView.Dispatch(M2C_SMALL_MAP_ITEMS_ALL.GetPBMsgInfo(), All(5001), OpCodes_S2C.M2C_SMALL_MAP_ITEMS_ALL);
                Assert.NotNull(PanelView.Find(view, "item5001"));
            }
            finally
            {
                has_init.SetValue(logic, false); // hidden, as when the scene leaves
                BaseApp.config = config;
                var del = new M2C_SMALL_MAP_ITEMS_DEL();
                del.aoi_ids = new List<int> { 5001 };
                PanelView.Dispatch(M2C_SMALL_MAP_ITEMS_DEL.GetPBMsgInfo(), del, OpCodes_S2C.M2C_SMALL_MAP_ITEMS_DEL);
                PanelView.Hide(view);
            }
        }
    }
}

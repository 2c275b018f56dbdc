using System;
using System.Collections.Generic;
using PackTianmo;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Tianmo: its messages serve the boss home; the boss killers and the first entry of a floor reach BossHomeModel
    // through the opcode map, as the game joins them.
    [Collection("UnityPlayerLoop")]
    public class TianmoTests
    {
        static PKB2C_TIANMO_BOSS_KILLER_GET Killer(int game, long gcid, string nick)
        {
            var k = new PKB2C_TIANMO_BOSS_KILLER_GET();
            k.child_game_type_id = game;
            k.killer_gcid = gcid;
            k.killer_nick = nick;
            k.rand_boss_time = new List<int> { 1200, 1800 };
            return k;
        }

        // A boss's killer is kept by its game; a killer id of 0 (boss not killed yet) drops the game's killer.
        [Fact]
        public void BossKillersReachModelByGame()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.bosshome.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventKillerUpdate += on_update;
            try
            {
                PanelView.Dispatch(PKB2C_TIANMO_BOSS_KILLER_GET.GetPBMsgInfo(), Killer(31, 77, "Bob"), OpCodes_S2C.PKB2C_TIANMO_BOSS_KILLER_GET);
                PanelView.Dispatch(PKB2C_TIANMO_BOSS_KILLER_GET.GetPBMsgInfo(), Killer(32, 78, "Eve"), OpCodes_S2C.PKB2C_TIANMO_BOSS_KILLER_GET);
                Assert.Equal("Bob", model.KillerInfo[31]);
                Assert.Equal("Eve", model.KillerInfo[32]);
                Assert.Equal(new List<int> { 1200, 1800 }, model.RandomTime);

                PanelView.Dispatch(PKB2C_TIANMO_BOSS_KILLER_GET.GetPBMsgInfo(), Killer(31, 0, ""), OpCodes_S2C.PKB2C_TIANMO_BOSS_KILLER_GET);
                Assert.False(model.KillerInfo.ContainsKey(31));
                Assert.Equal("Eve", model.KillerInfo[32]);
                Assert.Equal(3, updates);

                var first = new PKM2C_TIANMO_FIRST_ENTRY_BC();
                first.lay = 4;
                PanelView.Dispatch(PKM2C_TIANMO_FIRST_ENTRY_BC.GetPBMsgInfo(), first, OpCodes_S2C.PKM2C_TIANMO_FIRST_ENTRY_BC);
                Assert.Equal(4, model.now_max_level);
            }
            finally
            {
                model.EventKillerUpdate -= on_update;
                model.KillerInfo.Remove(32);
            }
        }

        // The boss home's end reaching a player still in its waiting scene (sort 10, no boss home info yet) tells the
        // event's end (CommonMessagePanel, whose ok leaves the scene); it threw before, on the missing info.
        [Fact]
        public void EndInTheWaitingSceneTellsTheEnd()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.bosshome.model;
            model.Clear(); // as the boss home left: no info
            var scene_base = PluginMM.scene.model.scene_base;
            var scene = new entity.SceneBase();
            scene.scene_sort_id = entity.SceneDefs.SCENE_SORT_ID_TIANMO_PRE;
            PluginMM.scene.model.scene_base = scene;
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                var end = new PKM2C_TIANMO_END();
                end.kill_boss_gcid = 77;
                end.killer_nick = "Bob";
                PanelView.Dispatch(PKM2C_TIANMO_END.GetPBMsgInfo(), end, OpCodes_S2C.PKM2C_TIANMO_END);
                Assert.Contains(shown, p => p is CommonMessagePanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                mygui2.UIManager.HidePanel("CommonMessagePanel");
                PluginMM.scene.model.scene_base = scene_base;
                model.Clear();
            }
        }
    }
}

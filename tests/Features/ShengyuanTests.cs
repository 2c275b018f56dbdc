using System;
using System.Collections.Generic;
using PackShenyuan;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Shengyuan: its messages serve ShengyuanModel; the server's boss info reaches it through the handlers it registers
    // in OnAppInit, as the game joins it, and a boss is looked up by its scene and place.
    [Collection("UnityPlayerLoop")]
    public class ShengyuanTests
    {
        static one_boss_info Boss(bool dead, int at)
        {
            var b = new one_boss_info();
            b.is_dead = dead;
            b.timestamp = at;
            return b;
        }

        [Fact]
        public void ServerBossInfoFillsModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.shengyuan.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventUIBossUpdate += on_update;
            try
            {
                var scene = new one_scene_info();
                scene.child_game_type_id = 1;
                scene.bosses = new List<one_boss_info> { Boss(false, 0), Boss(true, 1700000000) };
                var msg = new PKB2C_SHENYUAN_GET_BOSS_INFO();
                msg.all_scenes = new List<one_scene_info> { scene };
                int op = (int)OpCodes_S2C.PKB2C_SHENYUAN_GET_BOSS_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PKB2C_SHENYUAN_GET_BOSS_INFO.GetPBMsgInfo(), msg, op)));
                Assert.Equal(1, updates);
                Assert.False(model.GetUIBossInfo(0, 0).is_dead);
                Assert.True(model.GetUIBossInfo(0, 1).is_dead);
                Assert.Equal(1700000000, model.GetUIBossInfo(0, 1).timestamp);
            }
            finally
            {
                model.EventUIBossUpdate -= on_update;
                model._ui_boss_info = null;
            }
        }
    
        // The shengyuan field (sort 46, ShengyuanControl): its only button is the leave, which (no transfer point in the
        // field) asks the server to move back to the last scene
        [Fact]
        public void FieldLeaveMovesBackToTheLastScene()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var behavior = (SceneBehavior)PluginMM.scene.GetBehaviour(46);
            Assert.Same(PluginMM.shengyuan, behavior);
            Assert.Equal(MainButtonMode.Leave, behavior.GetMainButtonMode());
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2M_SCENE_MOVE_SCENE_TO_LAST")) sent.Add(text); };
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                behavior.OnClickLeave();
                Assert.Single(sent);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PluginApp.network = network;
            }
        }

        // a dead role's leave in the field only tells the role is dead (tip 694852): no move asked
        [Fact]
        public void FieldLeaveOfADeadRoleTellsAndAsksNothing()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var behavior = (SceneBehavior)PluginMM.scene.GetBehaviour(46);
            var main_field = PluginMM.mainRole.GetType().GetField("_main_behaviour", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var main_role = main_field.GetValue(PluginMM.mainRole);
            var objs = ShengBeiTests.PlayersInCity(501); // the role's object, taken as the main role below
            var sent = new List<string>();
            var unwatch = PanelView.WatchSends("C2M_SCENE_MOVE_SCENE_TO_LAST", sent);
            var notice_go = PanelView.Notice();
            try
            {
                main_field.SetValue(PluginMM.mainRole, objs[0]);
                objs[0].SetObjectHp(0);
                behavior.OnClickLeave();
                Assert.Equal(Lang.GetString(694852), PanelView.Tip());
                Assert.Empty(sent);
            }
            finally
            {
                unwatch();
                PanelView.NoticeBack(notice_go);
                main_field.SetValue(PluginMM.mainRole, main_role);
                PluginMM.obj.RemoveObject(objs[0].Data.aoi_id);
            }
        }
    }
}

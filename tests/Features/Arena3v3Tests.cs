using System.Collections.Generic;
using PackG3v3;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // 3v3 / 2v2 arenas: the PK server's 3v3 camps and scores reach G3v3Model, and the 2v2 finish reaches G2v2Model,
    // through the opcode map, as the game joins them.
    [Collection("UnityPlayerLoop")]
    public class Arena3v3Tests
    {
        static g3v3_camp_info Camp(uint camp, uint total, params ulong[] gcids)
        {
            var c = new g3v3_camp_info();
            c.camp = camp;
            c.total_score = total;
            c.total_fight_fc = 900;
            c.members = new List<g3v3_member_info>();
            foreach (var gcid in gcids)
            {
                var m = new g3v3_member_info();
                m.gcid = gcid;
                m.nick = "n" + gcid;
                m.level = 1;
                m.fight_fc = 300;
                m.gender = 1;
                m.prof = 1;
                m.head_id = 0;
                c.members.Add(m);
            }
            return c;
        }

        // The camp holding the role is its own, whichever of a/b the server puts it in; score updates follow it and
        // redraw the top panel (g3v3toppanel.json) that the war scene shows.
        [Fact]
        public void CampsAndScoresReachModelByOwnCamp()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.gcid = 10001;
            var model = PluginMM.g3v3.model;
            UnityEngine.GameObject go = null;
            try
            {
                var info = new PKM2C_G3V3_VS_INFO();
                info.end_time = (uint)(TimeUtils.GetServerTimeMs() / 1000 + 600);
                info.is_star = false;
                info.camp_a = Camp(1, 100, 7, 8);
                info.camp_b = Camp(2, 120, 10001);
                PanelView.Dispatch(PKM2C_G3V3_VS_INFO.GetPBMsgInfo(), info, OpCodes_S2C.PKM2C_G3V3_VS_INFO);
                Assert.Equal(2, model.MyTeaminfo.camp);
                Assert.Equal(1, model.MyMembers.Count);
                Assert.Equal("n10001", model.MyMembers[0].nick);
                Assert.Equal(1, model.EnemyTeaminfo.camp);
                Assert.Equal(2, model.EnemyMembers.Count);
                Assert.Equal((long)info.end_time, model.GameEndtime);

                go = PanelView.Show("g3v3toppanel.json", new G3v3TopPanel());
                var up = new PKM2C_G3V3_VS_UPDATE();
                up.score_a = 30;
                up.score_b = 10;
                PanelView.Dispatch(PKM2C_G3V3_VS_UPDATE.GetPBMsgInfo(), up, OpCodes_S2C.PKM2C_G3V3_VS_UPDATE);
                Assert.Equal(10, model.MyTeaminfo.score);     // own camp is b
                Assert.Equal(30, model.EnemyTeaminfo.score);
                Assert.Equal("10", PanelView.Find(go, "left_expnum").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("30", PanelView.Find(go, "right_expnum").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.role.model.role = role;
            }
        }

        [Fact]
        public void G2v2FinishReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.g2v2.model;
            int ends = 0;
            global::Action on_end = () => ends++;
            model.OnGameEnd += on_end;
            try
            {
                var fin = new PackG2v2.M2C_G2v2_FINISH();
                fin.result = 2;
                fin.win_rewards = new List<PackG2v2.g2v2_equip>();
                fin.fail_rewards = new List<PackG2v2.g2v2_equip>();
                fin.is_multi = false;
                fin.is_miaosha = false;
                PanelView.Dispatch(PackG2v2.M2C_G2v2_FINISH.GetPBMsgInfo(), fin, OpCodes_S2C.M2C_G2v2_FINISH);
                Assert.Equal(1, ends);
                Assert.NotNull(model.rewardList);
                Assert.Equal(2, model.rewardList.result);
                var panel = (G2v2ResultPanel)typeof(G2v2Control).GetField("m_resutlpanel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(PluginMM.g2v2);
                Assert.False(panel.winFlag); // result 2: the lost side's rewards and effect
                fin.result = 1;
                PanelView.Dispatch(PackG2v2.M2C_G2v2_FINISH.GetPBMsgInfo(), fin, OpCodes_S2C.M2C_G2v2_FINISH);
                Assert.True(panel.winFlag);
            }
            finally
            {
                model.OnGameEnd -= on_end;
            }
        }

        // A second 2v2 game (the result's `btn_playagain` hides it and enters 99999 again) shows its result too: the
        // control showed the result panel only while it had none yet.
        [Fact]
        public void G2v2SecondFinishShowsTheResultAgain()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var field = typeof(G2v2Control).GetField("m_resutlpanel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var closed = new G2v2ResultPanel(); // the first game's result, closed
            field.SetValue(PluginMM.g2v2, closed);
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                var fin = new PackG2v2.M2C_G2v2_FINISH();
                fin.result = 1;
                fin.win_rewards = new List<PackG2v2.g2v2_equip>();
                fin.fail_rewards = new List<PackG2v2.g2v2_equip>();
                fin.is_multi = false;
                fin.is_miaosha = false;
                PanelView.Dispatch(PackG2v2.M2C_G2v2_FINISH.GetPBMsgInfo(), fin, OpCodes_S2C.M2C_G2v2_FINISH);
                Assert.Contains(closed, shown);
                Assert.True(closed.winFlag);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
            }
        }

        // G2v2StartPanel, shown on entering the 2v2 scene before the robots it asks for arrive, never took their answer
        // (its handler was not subscribed): three robots now draw the two sides' powers (the robots' own fields and the
        // counter's only hidden strings name: the robots are handed on decoded, the counter placed as the model keeps it)
        [Fact]
        public void G2v2StartPanelDrawsTheAnsweredRobots()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var counter = new PackCounters.counter();
            counter.base_id = 27;
            counter.count = 1;
            counter.now_storeup_count = 3;
            PluginMM.counter.model.counters[27] = counter; // as the counter model keeps the server's counters
            var go = PanelView.Show("g2v2startpanel.json", new G2v2StartPanel());
            var role = PluginMM.role.model.role;
            int fc = role.fight_capacity;
            role.fight_capacity = 500;
            try
            {
                Assert.Equal("", PanelView.Find(go, "m_left").GetComponent<UnityEngine.UI.Text>().text); // no robots yet
                var robots = new PackRobot.M2C_ROBOT_GET_ROBOT();
                robots.sort_id = 1;
                robots.robots = new List<PackArena.ChArenaDetail>();
                foreach (int power in new[] { 300, 400, 200 }) // two foes, then the role's partner
                {
                    var robot = new PackArena.ChArenaDetail();
                    robot.fight_capacity = power;
                    robot.prof = 1;
                    robot.gender = 1;
                    robots.robots.Add(robot);
                }
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_ROBOT_GET_ROBOT, robots));
                Assert.Equal("700", PanelView.Find(go, "m_left").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("700", PanelView.Find(go, "m_right").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                role.fight_capacity = fc;
                PluginMM.counter.model.counters.Remove(27);
                PanelView.Hide(go);
            }
        }
            // G2v2StartPanel's start (`Speed`) before the three robots it asks for have come does nothing: no fight starts
        // and the panel stays (the counter's fights left, as the model keeps them, would otherwise let it start)
        [Fact]
        public void G2v2StartWaitsForTheThreeRobots()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var counter = new PackCounters.counter();
            counter.base_id = 27;
            counter.count = 1;
            counter.now_storeup_count = 3;
            PluginMM.counter.model.counters[27] = counter;
            PluginMM.g2v2.model.robotList.Clear();
            var go = PanelView.Show("g2v2startpanel.json", new G2v2StartPanel());
            try
            {
                var robots = new PackRobot.M2C_ROBOT_GET_ROBOT();
                robots.sort_id = 1;
                robots.robots = new List<PackArena.ChArenaDetail> { new PackArena.ChArenaDetail(), new PackArena.ChArenaDetail() };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_ROBOT_GET_ROBOT, robots)); // two of the three: the panel waits
                PanelView.Click(go, "Speed");
                Assert.True(go.activeSelf);
            }
            finally
            {
                PluginMM.counter.model.counters.Remove(27);
                PluginMM.g2v2.model.robotList.Clear();
                PanelView.Hide(go);
            }
        }

        // In the 2v2 fight (PluginMM.fightcount, started with the scene) the kill that ends a streak of three is
        // announced (kill notice 4): the dead one's streak was cleared before the kill was counted, so it never was
        [Fact]
        public void G2v2KillEndingAStreakOfThreeIsAnnounced()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var scene = new entity.SceneBase();
            scene.scene_sort_id = entity.SceneDefs.SCENE_SORT_ID_NORMAL_MCITY;
            PluginMM.scene.model.scene_base = scene;
            PluginMM.scene.model.my_aoi_id = 1;
            PluginMM.obj.InitScene();
            var players = new List<ObjBehaviour>();
            for (int aoi_id = 1101; aoi_id <= 1105; aoi_id++)
            {
                var data = new ObjData { aoi_id = aoi_id, aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER };
                data.SetObjectHp(100, 0, 0);
                players.Add(PluginMM.obj.AddObject(data, false));
                data.appear = new RoleAppearData { nick = "p" + aoi_id }; // its appearance, which comes after the object
            }
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as BaseApp's start: the notices' panel shows through it
            var notices = PluginMM.notice2.model.noticeQue;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            try
            {
                PluginMM.fightcount.Start();
                for (int i = 1; i <= 3; i++) // p1101 kills three
                    PluginMM.obj.ObjAnimDeadEvent(new DieEventParam { dead_obj = players[i], killer = players[0] });
                notices.Clear();
                PluginMM.obj.ObjAnimDeadEvent(new DieEventParam { dead_obj = players[0], killer = players[4] });
                Assert.Contains(notices, n => n.sort_id == 4 && n.killed == "p1101");
            }
            finally
            {
                PluginMM.fightcount.End();
                notices.Clear();
                PluginMM.role.model.role = role;
                foreach (var p in players)
                    PluginMM.obj.RemoveObject(p);
            }
        }
    }
}

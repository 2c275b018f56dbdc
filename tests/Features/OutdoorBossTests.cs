using System;
using System.Collections.Generic;
using PackOutdoor;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Outdoor field boss: the server's list of the field's bosses reaches OutDoorBossModel through the handler it
    // registers in OnAppInit, and OutDoorBossControl picks the boss its panels show. The message's field names only
    // hidden strings hold, so it cannot cross the wire: the decoded message is handed to the opcode map as the socket
    // would hand it on.
    [Collection("UnityPlayerLoop")]
    public class OutdoorBossTests
    {
        static center_boss_enemy Boss(int boss_id, int boss_aoi_id, int enemy_aoi_id)
        {
            var b = new center_boss_enemy();
            b.boss_id = boss_id;
            b.boss_aoi_id = boss_aoi_id;
            b.boss_x = 40;
            b.boss_y = 30;
            b.enemy_aoi_id = enemy_aoi_id;
            b.nick = "Bob";
            b.enemies = new List<ch_boss_enemy>();
            var e = new ch_boss_enemy();
            e.nick = "Bob";
            e.harm = 250000;
            b.enemies.Add(e);
            return b;
        }

        static void Dispatch(params center_boss_enemy[] bosses)
        {
            var msg = new M2C_OUTDOOR_CENTER_BOSS_ENEMY();
            msg.center_boss_info = new List<center_boss_enemy>(bosses);
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_OUTDOOR_CENTER_BOSS_ENEMY, msg));
        }

        [Fact]
        public void BossListReachesModelAndSingleBossIsTheTarget()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.outdoor_boss.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventBossInfoUpdate += on_update;
            try
            {
                Dispatch(Boss(9001, 501, 0));

                Assert.True(updates >= 1);
                Assert.Single(model.LinweiBossInfo);
                Assert.Equal(9001, model.LinweiBossInfo[0].boss_id);
                Assert.Equal(250000, model.LinweiBossInfo[0].enemies[0].harm);
                Assert.Same(model.LinweiBossInfo[0], PluginMM.outdoor_boss.GetNearestBoss());
            }
            finally
            {
                model.EventBossInfoUpdate -= on_update;
                PluginMM.outdoor_boss.LeaveScene();
            }
        }

        [Fact]
        public void LeavingTheFieldClearsTheBossList()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.outdoor_boss.model;
            Dispatch(Boss(9001, 501, 0), Boss(9002, 502, 0));
            Assert.Equal(2, model.LinweiBossInfo.Count);

            PluginMM.outdoor_boss.LeaveScene();

            Assert.Empty(model.LinweiBossInfo);
            Assert.Null(PluginMM.outdoor_boss.GetNearestBoss());
        }

        // Outdoor PK field (scene sort 63, entered by the server's scene entry): its behaviour, OutDoorPkControl, sides the
        // roles by their camp (zhenyin): another camp is an enemy, the own a friend; its only button is the leave.
        [Fact]
        public void PkFieldSidesTheRolesByTheirCamp()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var behavior = (SceneBehavior)PluginMM.scene.GetBehaviour(entity.SceneDefs.SCENE_SORT_ID_OUTDOOR_ALL);
            Assert.Same(PluginMM.outdoorpk, behavior);
            var self = new ObjData();
            self.zhenyin = 1;
            var other = new ObjData();
            other.zhenyin = 2;
            Assert.Equal(ObjCampType.Enemy, behavior.GetCamp(self, other));
            other.zhenyin = 1;
            Assert.Equal(ObjCampType.Friend, behavior.GetCamp(self, other));
            Assert.Equal(MainButtonMode.Leave, behavior.GetMainButtonMode());
        }

        // The outdoor field's area (OutdoorArea, which OutdoorControl makes on entering the field and asks in InPkArea):
        // a role standing inside the world boss's PK circle (OutdoorConfig's boss area) is in the PK area, one outside
        // it is not; the area never took the circle's centre and radius, so no role was ever in it
        [Fact]
        public void RoleInTheBossCircleIsInThePkArea()
        {
            OutdoorArea area = OutdoorArea.CreateArea();
            try
            {
                var role = new ObjData();
                role.pos = new UnityEngine.Vector3(110f, 0f, 120f);
                Assert.True(area.InPKArea(role));
                role.pos = new UnityEngine.Vector3(150f, 0f, 120f);
                Assert.False(area.InPKArea(role));
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(area.gameObject);
            }
        }

        // The outdoor task panel (`outdoortaskpanel.json`) with the linwei task: its line reads the linwei tasks'
        // times counter (19); it read it under an id no counter has and threw, leaving the line empty; with the day's
        // tasks used up it now says so
        [Fact]
        public void OutdoorTaskPanelShowsTheLinweiTasksUsedUp()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var counters = PluginMM.counter.model.counters;
            PluginMM.counter.model.counters = new Dictionary<uint, PackCounters.counter>();
            var times = new PackCounters.counter();
            times.base_id = entity.CounterDefs.COUNTER_BASE_ID_LINWEI_TASK_TIMES;
            times.count = 5;
            times.now_storeup_count = 5;
            PluginMM.counter.model.counters[times.base_id] = times;
            UnityEngine.GameObject go = null;
            try
            {
                var info = new M2C_OUTDOOR_GET_TASK_INFO();
                info.task_type = TASK_TYPE.LinWeiTask;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_OUTDOOR_GET_TASK_INFO, info));
                go = PanelView.Show("outdoortaskpanel.json", new OutdoorTaskPanel());
                Assert.Equal(Lang.GetString("magic_used_fail", 5), PanelView.Find(go, "Title").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.counter.model.counters = counters;
                PluginApp.network = network;
            }
        }
    }
}

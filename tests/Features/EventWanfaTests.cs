extern alias server;
using System;
using System.Collections.Generic;
using PackEventWanfa;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Event wanfa: the server's event list reaches EventWanfaModel through the opcode map; an event not yet finished
    // is what the daily list's red dot asks for.
    [Collection("UnityPlayerLoop")]
    public class EventWanfaTests
    {
        static object Decoded(params bool[] finished)
        {
            var msg = new M2C_EVENT_WANFA_MAIN();
            msg.data = new List<EventWanfaBrief>();
            for (int i = 0; i < finished.Length; i++)
            {
                var b = new EventWanfaBrief();
                b.event_wanfa_id = i + 1;
                b.end_time = 2000000000;
                b.sort_id = i + 1;
                b.is_finish = finished[i];
                msg.data.Add(b);
            }
            int opcode = (int)OpCodes_S2C.M2C_EVENT_WANFA_MAIN;
            return Wire.EncodeDecode(M2C_EVENT_WANFA_MAIN.GetPBMsgInfo(), msg, opcode);
        }

        [Fact]
        public void ServerEventListReachesModelAndTellsUnfinishedEvents()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.eventwanfa.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnRecvMainInfo += on_update;
            try
            {
                Assert.False(PluginMM.eventwanfa.HasUndoEventWanfaForMain()); // nothing from the server yet

                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_EVENT_WANFA_MAIN, Decoded(true, false)));
                Assert.Equal(1, updates);
                Assert.Equal(2, model._main_info.data.Count);
                Assert.Equal(2000000000, model._main_info.data[1].end_time);
                Assert.True(PluginMM.eventwanfa.HasUndoEventWanfaForMain());

                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_EVENT_WANFA_MAIN, Decoded(true, true)));
                Assert.Equal(2, updates);
                Assert.False(PluginMM.eventwanfa.HasUndoEventWanfaForMain());
            }
            finally
            {
                model.OnRecvMainInfo -= on_update;
                model.OnRestart();
            }
        }
        // Monster event: the server's event act (its window and rewards) reaches MonstereventModel, whose logic lives in the ope activity panel.
        [Fact]
        public void ServerMonsterEventReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.monsterevent.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.onUpdate += on_update;
            try
            {
                var msg = new PackMonsterEvent.M2C_MONSTER_EVENT_ACT();
                msg.begin_time = 1000;
                msg.end_time = 2000000000;
                msg.award_cnt_monster = 3;
                msg.award_cnt_monster_boss = 1;
                int opcode = (int)OpCodes_S2C.M2C_MONSTER_EVENT_ACT;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackMonsterEvent.M2C_MONSTER_EVENT_ACT.GetPBMsgInfo(), msg, opcode)));

                Assert.Equal(1, updates);
                Assert.Equal(3, model.data.award_cnt_monster);
                Assert.Equal(2000000000, model.data.end_time);
            }
            finally
            {
                model.onUpdate -= on_update;
            }
        }
    
        // A passed stage's panel shows the stage and its rewards; its button calls the stage control back.
        [Fact]
        public void StagePassPanelShowsStageRewardsAndCallsBack()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("SceneBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "SceneBase.xml")));
            GoddessPartyTests.LoadItems(repo);
            var panel = new EventScenePassOKPanel();
            panel.passed_scene_id = 20062; // the event wanfa stage (sort 62)
            panel.passed_reward_equips = new List<entity.EquipItem> { new entity.EquipItem { equip_id = 21010101, stack_num = 2 } }; // the potion
            int backs = 0;
            panel.OnClickOk += () => backs++;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("eventscenepassokpanel.json", panel, true); // loaded hidden, as the game loads it: its reward item carries its own UIState
                Assert.StartsWith("event wanfa stage", PanelView.Find(go, "txt_state").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(1, PanelView.Find(go, "cop_reward_list").GetComponent<UnityEngine.UI.List>().ItemCount);
                PanelView.Click(go, "btn_click_screen");
                Assert.Equal(1, backs);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // EventListPanel lists the event's stages (table EventWanfaSub) with their rewards in item boxes, whose quality,
        // high-level and corner marks are looked up by name, and scrolls its list to the first stage not yet done
        [Fact]
        public void StageListDrawsTheStagesRewardBoxes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            if (DB.EventWanfaSubList.Count == 0)
                DB.ParseAndInitCsvData("EventWanfaSub", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "EventWanfaSub.xml")));
            var model = PluginMM.eventwanfa.model;
            model._wanfa_sub_info = new M2C_EVENT_WANFA_SUB { event_wanfa_id = 1, data = new List<EventWanfaDetail> { new EventWanfaDetail { event_sub_id = 101, status = 1 }, new EventWanfaDetail { event_sub_id = 102, status = 0 } } };
            var errors = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (type == UnityEngine.LogType.Error) errors.Add(text); };
            UnityEngine.Application.logMessageReceived += on_log;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("eventlistpanel.json", new EventListPanel());
                Assert.DoesNotContain(errors, e => e.StartsWith("FindChild failed"));
                Assert.Equal("1", PanelView.Find(PanelView.Find(go, "reward_item 0"), "item_stack_num").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                model.OnRestart();
            }
        }
        // A stage picked after its event's entry time has ended is refused: the tip #E_EVENT_ENTRY_END, the event list
        // asked again (C2M_EVENT_WANFA_MAIN), no entry; within the time the pick sends C2M_EVENT_WANFA_SUB_ENTRY
        [Fact]
        public void StagePickAfterTheEventEndedAsksTheListAgainInsteadOfEntering()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            if (DB.EventWanfaSubList.Count == 0)
                DB.ParseAndInitCsvData("EventWanfaSub", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "EventWanfaSub.xml")));
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.eventwanfa.model;
            model.cur_wanfa_id = 1; // as the event main panel's pick sets it
            model._main_info = new M2C_EVENT_WANFA_MAIN { data = new List<EventWanfaBrief> { new EventWanfaBrief { event_wanfa_id = 1, end_time = TimeUtils.GetServerTimeSec() + 3600 } } };
            model._wanfa_sub_info = new M2C_EVENT_WANFA_SUB { event_wanfa_id = 1, data = new List<EventWanfaDetail> { new EventWanfaDetail { event_sub_id = 101, status = 1 } } };
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character { vit = 100 };
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("eventlistpanel.json", new EventListPanel());
                UnityEngine.Application.logMessageReceived += on_log;
                var pick = PanelView.Find(PanelView.Find(go, "stage_item 0"), "wanfa_item").GetComponent<UnityEngine.UI.Button>();
                pick.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current));
                Assert.Contains(sent, x => x.Contains("C2M_EVENT_WANFA_SUB_ENTRY"));
                sent.Clear();
                model._main_info.data[0].end_time = TimeUtils.GetServerTimeSec() - 1; // the event's entry time is over
                pick.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current));
                Assert.Contains(sent, x => x.Contains("C2M_EVENT_WANFA_MAIN"));
                Assert.DoesNotContain(sent, x => x.Contains("C2M_EVENT_WANFA_SUB_ENTRY"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginMM.role.model.role = role;
                model.OnRestart();
            }
        }

        // EventListPanel (M2C_EVENT_WANFA_SUB) takes only its stages' taps and its view lacked MyPanel2's default
        // btn_close, so a player who opened it could not leave it
        [Fact]
        public void StageListClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            if (DB.EventWanfaSubList.Count == 0)
                DB.ParseAndInitCsvData("EventWanfaSub", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "EventWanfaSub.xml")));
            var model = PluginMM.eventwanfa.model;
            model._wanfa_sub_info = new M2C_EVENT_WANFA_SUB { event_wanfa_id = 1, data = new List<EventWanfaDetail> { new EventWanfaDetail { event_sub_id = 101, status = 1 } } };
            var panel = new EventListPanel();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("eventlistpanel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
                model.OnRestart();
            }
        }
    }
}

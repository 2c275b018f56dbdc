extern alias server;
using System.Collections.Generic;
using PackActTollgate;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Activity tollgate: the server's progress answer reaches ActTollgateModel through the opcode map; the activity is open until its end time.
    [Collection("UnityPlayerLoop")]
    public class ActTollgateTests
    {
        [Fact]
        public void ServerProgressReachesModelAndTheActivityClosesAtItsEnd()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var model = PluginMM.acttollgate.model;
            int main_updates = 0;
            Action on_main = () => main_updates++;
            model.OnRecvActTollgateMain += on_main;
            var saved_act = model._act_tollgate_info;
            var saved_main = model._act_tollgate_main;
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.level = 10;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2M_ACT_TOLLGATE_MAIN")) sent.Add(text); };
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                var act = new M2C_ACT_TOLLGATE_ACT();
                act.batch_id = 1;
                act.end_time = TimeUtils.GetServerTimeSec() + 3600;
                act.character_level_min = 1;
                act.character_level_max = 100;
                // the activity's answer opens the activity and makes the Control ask for the progress
                int opcode = (int)OpCodes_S2C.M2C_ACT_TOLLGATE_ACT;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_ACT_TOLLGATE_ACT.GetPBMsgInfo(), act, opcode)));
                Assert.True(PluginMM.acttollgate.CheckisOpen());
                Assert.Single(sent);

                var main = new M2C_ACT_TOLLGATE_MAIN();
                main.scene_id_list = new List<int> { 30001 };
                opcode = (int)OpCodes_S2C.M2C_ACT_TOLLGATE_MAIN;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_ACT_TOLLGATE_MAIN.GetPBMsgInfo(), main, opcode)));
                Assert.Equal(1, main_updates);
                Assert.Equal(new List<int> { 30001 }, model._act_tollgate_main.scene_id_list);

                model._act_tollgate_info.end_time = TimeUtils.GetServerTimeSec() - 1; // over: the activity closes
                Assert.False(PluginMM.acttollgate.CheckisOpen());
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PluginApp.network = network;
                model.OnRecvActTollgateMain -= on_main;
                model._act_tollgate_info = saved_act;
                model._act_tollgate_main = saved_main;
                role_model.role = saved_role;
            }
        }

        // an activity tollgate won (ActTollgateSceneControl) shows ActTollgatePassOKPanel (its view
        // acttollgatepassokpanel.json): it lists the tollgate's rewards the best quality first
        [Fact]
        public void PassPanelListsTheBestRewardFirst()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            if (!DB.SceneBaseMap.HasKey(30011))
                DB.ParseAndInitCsvData("SceneBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "SceneBase.xml"))); // tollgate 30011 (sort 64)
            GoddessPartyTests.LoadItems(repo); // its rewards (ActTollgate row 30011): the potion (quality 1), the huanjing (3)
            UnityEngine.GameObject root = null;
            try
            {
                var panel = new ActTollgatePassOKPanel();
                panel.passed_scene_id = 30011;
                panel.passed_use_time = 65;
                panel.passed_reward_equips = new List<entity.EquipItem> { new entity.EquipItem { equip_id = 21010101, stack_num = 5 }, new entity.EquipItem { equip_id = 21010014, stack_num = 1 } };
                root = PanelView.Show("acttollgatepassokpanel.json", panel, true);
                Assert.StartsWith("act tollgate 30011,", PanelView.Find(root, "Title").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(21010014, panel.passed_reward_equips[0].equip_id);
                Assert.Equal(2, PanelView.Find(root, "item_list").GetComponent<UnityEngine.UI.List>().ItemCount);
            }
            finally
            {
                PanelView.Hide(root);
            }
        }

        // batch 2 (ActTollgate rows; 30011 passed): the act page's second slot opens the talk panel with the goddess's
        // line (npc_dialog "q_..."), whose tap, the last line, opens the detail panel with the tollgate's rewards
        [Fact]
        public void SlotTalksThenShowsTheTollgatesDetail()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            DB.ParseAndInitCsvData("GoddessBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "GoddessBase.xml")));
            DB.ActTollgateList.Clear();
            DB.ParseAndInitCsvData("ActTollgate", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ActTollgate.xml")));
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the page asks for the progress
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as BaseApp's start: the talk panel hides itself
            var model = PluginMM.acttollgate.model;
            var saved_act = model._act_tollgate_info;
            var saved_main = model._act_tollgate_main;
            model._act_tollgate_info = new M2C_ACT_TOLLGATE_ACT { batch_id = 2, end_time = TimeUtils.GetServerTimeSec() + 3600 };
            model._act_tollgate_main = new M2C_ACT_TOLLGATE_MAIN { scene_id_list = new List<int> { 30011 } };
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            var page = new ActTollgateLogic();
            UnityEngine.GameObject go = null, talk_go = null, detail_go = null;
            try
            {
                go = PanelView.Show("tollgatemainpanel.json", page);
                PanelView.Click(go, "raw_bg2");
                talk_go = PanelView.Show("acttollgatetalkpanel.json", shown.Find(p => p is ActTollgateTalkPanel));
                Assert.Equal("goddess 101", PanelView.Find(talk_go, "Text_NpcName").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("goddess line", PanelView.Find(talk_go, "Text_Detail").GetComponent<UnityEngine.UI.Text>().text);
                PanelView.Click(talk_go, "Button_CliTouch");
                detail_go = PanelView.Show("acttollgatedetailpanel.json", shown.Find(p => p is ActTollgateDetailPanel));
                Assert.Equal(1, PanelView.Find(detail_go, "ListContainer").GetComponent<UnityEngine.UI.List>().ItemCount);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                model.OnRecvActTollgateMain -= (Action)System.Delegate.CreateDelegate(typeof(Action), page, "UpdateUI");
                model._act_tollgate_info = saved_act;
                model._act_tollgate_main = saved_main;
                UnityEngine.Object.DestroyImmediate(talk_go);
                UnityEngine.Object.DestroyImmediate(detail_go);
                PanelView.Hide(go);
            }
        }

        // batch 2, 30011 passed: its slot (raw_bg1) tips act_tollgate_end and neither talks nor asks to enter
        [Fact]
        public void PassedSlotTipsTheTollgateEndedAndSendsNothing()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            DB.ActTollgateList.Clear();
            DB.ParseAndInitCsvData("ActTollgate", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ActTollgate.xml")));
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the page asks for the progress
            var model = PluginMM.acttollgate.model;
            var saved_act = model._act_tollgate_info;
            var saved_main = model._act_tollgate_main;
            model._act_tollgate_info = new M2C_ACT_TOLLGATE_ACT { batch_id = 2, end_time = TimeUtils.GetServerTimeSec() + 3600 };
            model._act_tollgate_main = new M2C_ACT_TOLLGATE_MAIN { scene_id_list = new List<int> { 30011 } };
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var notice_go = PanelView.Notice();
            var page = new ActTollgateLogic();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("tollgatemainpanel.json", page);
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "raw_bg1");
                Assert.Equal(Lang.GetString("act_tollgate_end"), PanelView.Tip());
                Assert.Empty(shown);
                Assert.DoesNotContain(sent, x => x.Contains("C2M_ACT_TOLLGATE_ENTRY"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                model.OnRecvActTollgateMain -= (Action)System.Delegate.CreateDelegate(typeof(Action), page, "UpdateUI");
                model._act_tollgate_info = saved_act;
                model._act_tollgate_main = saved_main;
                PanelView.NoticeBack(notice_go);
                PanelView.Hide(go);
            }
        }

        // batch 2, 30011 passed: the page drew its slot's arrow effect as it showed; the answer to its own ask
        // (M2C_ACT_TOLLGATE_MAIN) redraws it and the slot keeps one arrow, not one per redraw
        [Fact]
        public void PassedSlotKeepsOneArrowOnTheProgressAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            DB.ActTollgateList.Clear();
            DB.ParseAndInitCsvData("ActTollgate", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ActTollgate.xml")));
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the page asks for the progress
            var model = PluginMM.acttollgate.model;
            var saved_act = model._act_tollgate_info;
            var saved_main = model._act_tollgate_main;
            model._act_tollgate_info = new M2C_ACT_TOLLGATE_ACT { batch_id = 2, end_time = TimeUtils.GetServerTimeSec() + 3600, character_level_min = 1, character_level_max = 100 };
            model._act_tollgate_main = new M2C_ACT_TOLLGATE_MAIN { scene_id_list = new List<int> { 30011 } };
            var page = new ActTollgateLogic();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("tollgatemainpanel.json", page);
                var main = new M2C_ACT_TOLLGATE_MAIN { scene_id_list = new List<int> { 30011 } };
                int opcode = (int)OpCodes_S2C.M2C_ACT_TOLLGATE_MAIN;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_ACT_TOLLGATE_MAIN.GetPBMsgInfo(), main, opcode)));
                UnityEngine.StandInLoop.Frame(0.02f); // a cleared effect's node goes at the frame's end
                var slot = PanelView.Find(go, "raw_bg1").transform;
                int arrows = 0;
                for (int i = 0; i < slot.childCount; i++)
                    if (slot.GetChild(i).name == "SimpleEffect ui_cike_jiantou01")
                        arrows++;
                Assert.Equal(1, arrows);
            }
            finally
            {
                model.OnRecvActTollgateMain -= (Action)System.Delegate.CreateDelegate(typeof(Action), page, "UpdateUI");
                model._act_tollgate_info = saved_act;
                model._act_tollgate_main = saved_main;
                PanelView.Hide(go);
            }
        }
    
        // a batch of ten tollgates all passed: the page stays on the batch's one page (not the empty page after it) and shows its slots
        [Fact]
        public void PageOfABatchAllPassedShowsItsSlots()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the page asks for the progress
            var rows = new List<entity.ActTollgate>();
            var passed = new List<int>();
            for (int i = 1; i <= 10; i++) // batch 9: ten tollgates made here
            {
                rows.Add(new entity.ActTollgate { id = 900 + i, batch_id = 9, order_by = i, scene_id = 30900 + i, rewards = new System.Collections.ArrayList() });
                passed.Add(30900 + i);
            }
            DB.ActTollgateList.AddRange(rows);
            var model = PluginMM.acttollgate.model;
            var saved_act = model._act_tollgate_info;
            var saved_main = model._act_tollgate_main;
            model._act_tollgate_info = new M2C_ACT_TOLLGATE_ACT { batch_id = 9, end_time = TimeUtils.GetServerTimeSec() + 3600 };
            model._act_tollgate_main = new M2C_ACT_TOLLGATE_MAIN { scene_id_list = passed };
            var page = new ActTollgateLogic();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("tollgatemainpanel.json", page);
                Assert.True(PanelView.Find(go, "raw_bg1").activeSelf);
                Assert.True(PanelView.Find(go, "raw_bg10").activeSelf);
            }
            finally
            {
                model.OnRecvActTollgateMain -= (Action)System.Delegate.CreateDelegate(typeof(Action), page, "UpdateUI");
                model._act_tollgate_info = saved_act;
                model._act_tollgate_main = saved_main;
                DB.ActTollgateList.RemoveAll(x => rows.Contains(x));
                PanelView.Hide(go);
            }
        }

        // An activity tollgate's scene (sort 64, ActTollgateSceneControl) shows the harm count at its
        // enter, and its leave button the leave panel
        [Fact]
        public void SceneShowsTheHarmCountAndItsLeaveThePanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var behavior = PluginMM.scene.GetBehaviour(64);
            Assert.Same(PluginMM.acttollgatescene, behavior);
            var scene = PluginMM.scene.model;
            var saved_base = scene.scene_base;
            if (!DB.SceneBaseMap.HasKey(30011)) // the activity tollgate 30011 (sort 64)
                DB.ParseAndInitCsvData("SceneBase", System.IO.File.ReadAllText(System.IO.Path.Combine(
                    server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory), "003_Assets", "data", "producedata2", "SceneBase.xml")));
            var saved_id = scene.scene_id;
            scene.scene_id = 30011;
            scene.scene_base = DB.SceneBaseMap[30011];
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                behavior.EnterScene();
                Assert.Contains(shown, p => p is TollgateHarmPanel);
                behavior.OnClickLeave();
                Assert.Contains(shown, p => p is BehaviourLeavePanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                behavior.LeaveScene();
                scene.scene_base = saved_base;
                scene.scene_id = saved_id;
                PluginMM.role.model.role = role;
            }
        }

        // the detail panel (the talk's last line) takes only `onGoBtn`, which sends the entry (its scene id goes out empty:
        // a hidden field name), and its view lacked MyPanel2's default btn_close: a player could not leave it
        [Fact]
        public void DetailPanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as BaseApp's start: the shown panel hides through it
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            UnityEngine.GameObject go = null;
            try
            {
                ActTollgateDetailPanel.ShowPanel(new entity.ActTollgate { rewards = new System.Collections.ArrayList() });
                var panel = shown.Find(p => p is ActTollgateDetailPanel);
                go = PanelView.Show("acttollgatedetailpanel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
            }
        }
    }
}

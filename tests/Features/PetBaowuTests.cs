extern alias server;
using System;
using System.Collections.Generic;
using PackChPetBaowuChip;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Pet baowu (treasure): the server's exchange and upgrade answers reach BaowuExchangeModel and BaowuUpgradeModel
    // through the handlers they register in OnAppInit, as the game joins them.
    [Collection("UnityPlayerLoop")]
    public class PetBaowuTests
    {
        // a restart (PluginMM.FireOnRestart runs each module's OnRestart) before the upgrade's equip select panel ever
        // showed: BaowuUpgradeControl clears the panel's eat list, created beside the panel in OnAppInit (it threw before)
        [Fact]
        public void RestartClearsTheUpgradeEatList()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var ctrl = PluginMM.baowu_upgrade_ctrl;
            ctrl.OnRestart();
            Assert.Empty(ctrl.GetSelEatEquipsInfo());
        }

        // the baowu rob scene (sort 4, stand-in row 50004) takes BaowuQiangduoControl as its behaviour: entering shows the
        // chip main panel and asks for the role's chips and its rob info
        [Fact]
        public void RobSceneShowsTheChipPanelAndAsksForChipsAndRobInfo()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as BaseApp's start: the scene's panels hide as it is left
            Assert.Same(PluginMM.petchip, PluginMM.scene.GetBehaviour(entity.SceneDefs.SCENE_SORT_ID_BAOWU_ROB));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                PluginMM.petchip.EnterScene();
                Assert.Contains(shown, p => p is PetBaowuChipMainPanel);
                Assert.Contains(sent, x => x.Contains("C2M_BAOWU_CHIP_LIST_GET"));
                Assert.Contains(sent, x => x.Contains("C2M_BAOWU_CHIP_ROB_INFO_GET"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PluginMM.petchip.LeaveScene();
                PluginApp.network = network;
            }
        }

        [Fact]
        public void ExchangeAnswerMarksTheItemExchanged()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.bw_exchange.model;
            int oks = 0;
            Action on_ok = () => oks++;
            model.BWExchangeOKEvent += on_ok;
            try
            {
                // the list itself (M2C_BW_EXCHANGE_GET_INFO) only hidden strings name: put in as its handler would
                var item = new entity.BWExchangeItem();
                item.id = 5;
                item.need_eid = 21010101;
                item.get_eid = 21010102;
                model.bw_exchange_item_dic[5] = item;
                var msg = new PackBWExchange.M2C_BW_EXCHANGE_DUIHUAN();
                msg.id = 5;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_BW_EXCHANGE_DUIHUAN,
                    Wire.EncodeDecode(PackBWExchange.M2C_BW_EXCHANGE_DUIHUAN.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_BW_EXCHANGE_DUIHUAN)));
                Assert.Equal(1, oks);
                Assert.Equal(1, item.is_exh);
            }
            finally
            {
                model.BWExchangeOKEvent -= on_ok;
                model.OnRestart();
            }
        }

        [Fact]
        public void UpgradeAnswerTellsTheTreasureAndBar()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.baowu_upgrade_ctrl.model;
            var got = new List<int>();
            Action<int, int> on_finish = (sort_id, bar_id) => { got.Add(sort_id); got.Add(bar_id); };
            model.OnBaowuUpgradeFinish += on_finish;
            try
            {
                var msg = new PackChPetEquip.M2C_CH_PET_EQUIP_BW_UPGRADE_OK();
                msg.equip_sort_id = 2201;
                msg.pet_equip_bar_id = 1;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_UPGRADE_OK,
                    Wire.EncodeDecode(PackChPetEquip.M2C_CH_PET_EQUIP_BW_UPGRADE_OK.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_UPGRADE_OK)));
                Assert.Equal(new List<int> { 2201, 1 }, got);
                model.OnRestart(); // the eat list starts empty: clearing it holds
                Assert.Empty(model.baowu_up_equip_items);
            }
            finally
            {
                model.OnBaowuUpgradeFinish -= on_finish;
            }
        }

        // a chip rob's results, as the server sends them (M2C_BAOWU_CHIP_ROB_AUTO; M2C_BAOWU_CHIP_ROB_FINISH with
        // is_multi_rob 1), open their result panels; built from their shipped views they show the silver, exp and endurance
        // spent; a single won rob the win panel
        [Fact]
        public void RobResultsShowTheirSilverExpAndEndurance()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            UnityEngine.GameObject go = null, go2 = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                GoddessPartyTests.LoadItems(repo); // the robbed chip 21010101, mapped as DB.PostLoad_EnterGame maps it
                var auto = new M2C_BAOWU_CHIP_ROB_AUTO();
                auto.total_rob_num = 3;
                auto.reward_silver = 120;
                auto.reward_exp = 45;
                auto.rand_reward_equips = new System.Collections.Hashtable { { 21010101, 2 } };
                var panel = new QiangduoAutoResultPanel();
                typeof(QiangduoAutoResultPanel).GetField("_result", flags).SetValue(panel,
                    Wire.EncodeDecode(M2C_BAOWU_CHIP_ROB_AUTO.GetPBMsgInfo(), auto, (int)OpCodes_S2C.M2C_BAOWU_CHIP_ROB_AUTO)); // as ShowResult hands it
                go = PanelView.Show("qiangduoautoresultpanel.json", panel);
                Assert.Equal("120", PanelView.Find(go, "count").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("-6", PanelView.Find(go, "jiangli_jinbi_cnt").GetComponent<UnityEngine.UI.Text>().text);

                var finish = new M2C_BAOWU_CHIP_ROB_FINISH();
                finish.chip_equip_id = 21010101;
                finish.robed_cid = 5;
                finish.robed_fight_capacity = 900;
                finish.is_success = 0;
                finish.is_win = 1;
                finish.rob_num = 2;
                finish.reward_silver = 60;
                finish.reward_exp = 20;
                finish.is_multi_rob = 1;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_BAOWU_CHIP_ROB_FINISH,
                    Wire.EncodeDecode(M2C_BAOWU_CHIP_ROB_FINISH.GetPBMsgInfo(), finish, (int)OpCodes_S2C.M2C_BAOWU_CHIP_ROB_FINISH)));
                var multi = (QiangduoMutiResultPanel)typeof(QiangduoMutiResultPanel).GetField("panel", flags).GetValue(null);
                go2 = PanelView.Show("qiangduomutiresultpanel.json", multi);
                Assert.Equal("60", PanelView.Find(go2, "count").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("-4", PanelView.Find(go2, "jiangli_jinbi_cnt").GetComponent<UnityEngine.UI.Text>().text);

                // a single won rob opens the win panel with the win title (its param's is_win was never set: the lose title)
                UnityEngine.Object.DestroyImmediate(go2);
                var saved_role = PluginMM.role.model.role;
                PluginMM.role.model.role = saved_role ?? new entity.Character();
                finish.is_multi_rob = 0;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_BAOWU_CHIP_ROB_FINISH,
                    Wire.EncodeDecode(M2C_BAOWU_CHIP_ROB_FINISH.GetPBMsgInfo(), finish, (int)OpCodes_S2C.M2C_BAOWU_CHIP_ROB_FINISH)));
                PluginMM.role.model.role = saved_role;
                var win = (BehaviorWinPanel)typeof(PetBaowuChipModel).GetField("_again_panel", flags).GetValue(PluginMM.petBaowuChipControl.model);
                go2 = PanelView.Show("behaviorwinpanel.json", win);
                Assert.True(PanelView.Find(go2, "title_win").activeSelf);
                Assert.False(PanelView.Find(go2, "title_lose").activeSelf);
            }
            finally
            {
                if (go2 != null)
                    UnityEngine.Object.DestroyImmediate(go2);
                PanelView.Hide(go);
            }
        }

        // the server's chip list (M2C_BAOWU_CHIP_LIST_GET; its field name only a hidden string holds, so handed on as
        // decoded) fills PetBaowuChipModel under each chip's baowu; a later list drops a baowu none of whose chips is left
        [Fact]
        public void ChipListFillsModelAndDropsABaowuWithoutChips()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo); // chip 23100001
            var saved_daily = DB.DailyActiveList; // the chip control, listening, marks its daily activity's row
            DB.DailyActiveList = new List<DailyActiveInfo>();
            DB.ParseAndInitCsvData("DailyActive", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "DailyActive.xml")));
            var model = PluginMM.petBaowuChipControl.model;
            int baowu = DB.EquipBaseMap[23100001].baowu_equip_id;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnMyChipDataUpdate += on_update;
            try
            {
                foreach (short num in new short[] { 3, 0 })
                {
                    var chip = new ChPetBaowuChip();
                    chip.cid = 1;
                    chip.chip_equip_id = 23100001;
                    chip.stack_num = num;
                    var msg = new M2C_BAOWU_CHIP_LIST_GET();
                    msg.arr_baowu_chip = new List<ChPetBaowuChip> { chip };
                    Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_BAOWU_CHIP_LIST_GET, msg));
                    if (num > 0)
                        Assert.Equal(3, model.GetBaowuChips(baowu)[23100001].stack_num);
                }
                Assert.Equal(2, updates);
                Assert.Null(model.GetBaowuChips(baowu));
            }
            finally
            {
                model.OnMyChipDataUpdate -= on_update;
                DB.DailyActiveList = saved_daily;
            }
        }

        // the chip main panel (PetBaowuChipMainPanel, which a won rob's Button_ok opens) built from its view: a tapped
        // sort of its menu (1030, the clothing it always lists) shows its baowu through the panel's own Change handler;
        // e_get asks for the rob log (C2M_BAOWU_CHIP_ROB_LOG_GET)
        [Fact]
        public void ChipPanelShowsATappedSortsBaowuAndAsksForTheRobLog()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo); // the clothing's chip 23100001
            PanelView.LoadEquipment();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("petbaowuchipmainpanel.json", new PetBaowuChipMainPanel());
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                ped.button = UnityEngine.EventSystems.PointerEventData.InputButton.Left;
                PanelView.Find(go, "item1030").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                Assert.Equal("a stand-in baowu clothing", PanelView.Find(go, "intro").GetComponent<UnityEngine.UI.Text>().text);
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "e_get");
                Assert.Contains(sent, x => x.Contains("C2M_BAOWU_CHIP_ROB_LOG_GET"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // a tapped sort's baowu none of whose chips is owned (the model gives no chips for it): the chip panel's combine
        // button `btn_zibao` stays hidden
        [Fact]
        public void ChipPanelHidesTheCombineButtonWithoutChips()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            PanelView.LoadEquipment();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            UnityEngine.GameObject go = null;
            try
            {
                var panel = new PetBaowuChipMainPanel();
                go = PanelView.Show("petbaowuchipmainpanel.json", panel);
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                ped.button = UnityEngine.EventSystems.PointerEventData.InputButton.Left;
                PanelView.Find(go, "item1030").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                Assert.Null(PluginMM.petBaowuChipControl.model.GetBaowuChips(panel.CurrentBaowuID));
                Assert.False(PanelView.Find(go, "btn_zibao").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // the chip panel's mixture answer (M2C_BAOWU_CHIP_BAOWU_MIXTURE, PetBaowuChipModel.OnMixtureEvent; its handler
        // was never subscribed) shows the made baowu's picture on the panel
        [Fact]
        public void ChipPanelShowsTheMixedBaowu()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            PanelView.LoadEquipment();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            UnityEngine.GameObject go = null;
            try
            {
                var panel = new PetBaowuChipMainPanel();
                go = PanelView.Show("petbaowuchipmainpanel.json", panel);
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                ped.button = UnityEngine.EventSystems.PointerEventData.InputButton.Left;
                PanelView.Find(go, "item1030").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                var pic = PanelView.Find(PanelView.Find(go, "new_equip"), "equip_pic").GetComponent<UnityEngine.UI.RawImage>();
                Assert.Null(pic.DynTexture);
                var msg = new M2C_BAOWU_CHIP_BAOWU_MIXTURE { baowu_equip_id = panel.CurrentBaowuID, arr_baowu_chip = new List<ChPetBaowuChip>() };
                int opcode = (int)OpCodes_S2C.M2C_BAOWU_CHIP_BAOWU_MIXTURE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_BAOWU_CHIP_BAOWU_MIXTURE.GetPBMsgInfo(), msg, opcode)));
                Assert.NotNull(pic.DynTexture);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // a chip's rob panel (DuobaoMainPanel, which a locked chip's ItemChip tap opens) asks for the chip's robbers and
        // lists the server's answer (M2C_BAOWU_CHIP_REFRESH); only a robot (cid 1-1036) can be robbed at once
        [Fact]
        public void RobPanelListsTheChipsRobbers()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.Application.logMessageReceived += on_log;
            UnityEngine.GameObject go = null;
            try
            {
                var panel = new DuobaoMainPanel();
                panel.ShowRobInfo(23100001);
                Assert.Contains(sent, x => x.Contains("C2M_BAOWU_CHIP_REFRESH"));
                go = PanelView.Show("duobaomainpanel.json", panel);
                var msg = new M2C_BAOWU_CHIP_REFRESH();
                msg.chip_equip_id = 23100001;
                msg.arr_baowu_chip = new List<BaowuChipForClient>();
                foreach (int cid in new[] { 5, 20001 })
                {
                    var robber = new BaowuChipForClient();
                    robber.chip_equip_id = 23100001;
                    robber.cid = cid;
                    robber.nick = "nick" + cid;
                    robber.level = 30;
                    robber.fight_capacity = 900;
                    robber.prof = 1;
                    msg.arr_baowu_chip.Add(robber);
                }
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_BAOWU_CHIP_REFRESH,
                    Wire.EncodeDecode(M2C_BAOWU_CHIP_REFRESH.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_BAOWU_CHIP_REFRESH)));
                var first = PanelView.Find(go, "1_item_1").transform;
                Assert.Equal("nick5 Lv.30", first.Find("detail_obj").GetComponent<UnityEngine.UI.Text>().text);
                Assert.True(first.Find("btn_rob").gameObject.activeSelf);
                Assert.False(PanelView.Find(go, "1_item_2").transform.Find("btn_rob").gameObject.activeSelf);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // a player's row (cid 20001, not a robot) challenged from the rob panel while the role's own truce runs: the
        // confirm asks to drop the truce, and its yes sends the rob start with the opponent's arena detail request, as the
        // direct challenge does (the start answer's PK takes the opponent from that detail; without it the fight never began)
        [Fact]
        public void RobDuringTheTruceAsksTheOpponentsDetailOnTheConfirm()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.endurance = 5;
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            UnityEngine.GameObject go = null;
            try
            {
                var info = new M2C_BAOWU_CHIP_ROB_INFO_GET();
                info.rob_mianzhan_expire = TimeUtils.GetServerTimeSec() + 3600;
                PanelView.Dispatch(M2C_BAOWU_CHIP_ROB_INFO_GET.GetPBMsgInfo(), info, OpCodes_S2C.M2C_BAOWU_CHIP_ROB_INFO_GET);
                var panel = new DuobaoMainPanel();
                panel.ShowRobInfo(23100001);
                go = PanelView.Show("duobaomainpanel.json", panel);
                var msg = new M2C_BAOWU_CHIP_REFRESH();
                msg.chip_equip_id = 23100001;
                var robber = new BaowuChipForClient();
                robber.chip_equip_id = 23100001;
                robber.cid = 20001;
                robber.nick = "Bob";
                robber.level = 30;
                robber.fight_capacity = 900;
                robber.prof = 1;
                msg.arr_baowu_chip = new List<BaowuChipForClient> { robber };
                PanelView.Dispatch(M2C_BAOWU_CHIP_REFRESH.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_BAOWU_CHIP_REFRESH);
                var last = (Dictionary<object, int>)typeof(TimeUtils).GetField("_freq_last_times", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
                last["Qiangduo"] = -100000; // the rob's one-second guard
                UnityEngine.Application.logMessageReceived += on_log;
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(PanelView.Find(go, "1_item_1"), "btn_change");
                Assert.DoesNotContain(sent, x => x.Contains("C2M_BAOWU_CHIP_ROB_START"));
                var confirm = (CommonMessagePanel)shown.Find(p => p is CommonMessagePanel);
                confirm.Callback_fn1();
                Assert.Contains(sent, x => x.Contains("C2M_BAOWU_CHIP_ROB_START"));
                Assert.Contains(sent, x => x.Contains("C2M_ARENA_GET_CH_ARENA_DETAIL"));
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                UnityEngine.Application.logMessageReceived -= on_log;
                mygui2.UIManager.HidePanel("CommonMessagePanel");
                PanelView.Hide(go);
                PluginMM.petBaowuChipControl.model._rob_mianzhan_expire = 0;
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // the robbed log (BaowuBeiqiangLogPanel, which e_get opens) shows Empty until the server's answer
        // (M2C_BAOWU_CHIP_ROB_LOG_GET) lists the robs: a rob with op_id 37 as the attacker's line, another as the defender's
        [Fact]
        public void RobLogListsTheAnswersRobs()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("baowubeiqianglogpanel.json", new BaowuBeiqiangLogPanel());
                Assert.True(PanelView.Find(go, "Empty").activeSelf);
                var msg = new M2C_BAOWU_CHIP_ROB_LOG_GET();
                msg.arr_chip_trace_log = new List<ChPetBaowuChipLog>();
                foreach (int? op_id in new int?[] { 37, null })
                {
                    var log = new ChPetBaowuChipLog();
                    log.get_cid = 5;
                    log.get_nick = "Bob";
                    log.lost_cid = 1;
                    log.lost_nick = "Alice";
                    log.chip_equip_id = 23100001;
                    log.created = 1765400000;
                    log.op_id = op_id;
                    msg.arr_chip_trace_log.Add(log);
                }
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_BAOWU_CHIP_ROB_LOG_GET,
                    Wire.EncodeDecode(M2C_BAOWU_CHIP_ROB_LOG_GET.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_BAOWU_CHIP_ROB_LOG_GET)));
                Assert.False(PanelView.Find(go, "Empty").activeSelf);
                Assert.Equal("pet_baowu_chip_log_attacker", PanelView.Find(go, "log_item 0").transform.Find("attacker_name").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("pet_baowu_chip_log_defender", PanelView.Find(go, "log_item 1").transform.Find("attacker_name").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the truce panel (UseMianzhanPanel, btn_mianzhan) counts the player's truce tokens (21010006: none) and prices
        // the missing ones; btn_buy_equip asks to open the truce (C2M_BAOWU_CHIP_OPEN_MIANZHAN)
        [Fact]
        public void TrucePanelAsksToOpenTheTruce()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("usemianzhanpanel.json", new UseMianzhanPanel());
                Assert.Equal("0", PanelView.Find(go, "huoyuedu").GetComponent<UnityEngine.UI.Text>().text);
                Assert.True(PanelView.Find(go, "biaotihuang").activeSelf);
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "btn_buy_equip");
                Assert.Contains(sent, x => x.Contains("C2M_BAOWU_CHIP_OPEN_MIANZHAN"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // the truce panel's count (1 to 9 tokens): the player types it, and the open asks for that many
        [Fact]
        public void TrucePanelOpensTheTypedCount()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var sent = new List<string>();
            var undo = PanelView.WatchSends("C2M_BAOWU_CHIP_OPEN_MIANZHAN", sent);
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("usemianzhanpanel.json", new UseMianzhanPanel());
                var field = PanelView.Find(go, "zbz_NumInputBox").GetComponentInChildren<UnityEngine.UI.InputField>(true);
                field.text = "3"; // as the player types the count
                field.onEndEdit.Invoke("3");
                PanelView.Click(go, "btn_buy_equip");
                Assert.Contains("use_num = 3", Assert.Single(sent));
            }
            finally
            {
                undo();
                PanelView.Hide(go);
            }
        }

        // the pet lineup's baowu jinglian page (BaowuJinglianLogic, baowu_jinglian_logic in the lineup's view) tells the
        // server's jinglian answer (M2C_CH_PET_EQUIP_BW_JL, PetEquipModel's BaowuJinglianEvent) with a tip; once the
        // page is gone, none
        [Fact]
        public void JinglianAnswerShowsTheTip()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var notice_go = PanelView.Notice();
            UnityEngine.GameObject go = null;
            try
            {
                PanelView.SendPets();
                PetZhRongMainPanel panel;
                go = PanelView.Show(out panel);
                var msg = new PackChPetEquip.M2C_CH_PET_EQUIP_BW_JL();
                msg.pet_equip_bar_id = 0;
                msg.equip_sort_id = 2201;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_JL,
                    Wire.EncodeDecode(PackChPetEquip.M2C_CH_PET_EQUIP_BW_JL.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_JL)));
                Assert.Equal(Lang.GetString("sys.BaowuJinglianOk"), PanelView.Tip());
                PanelView.Hide(go);
                go = null;
                PanelView.NoticeBack(notice_go);
                notice_go = PanelView.Notice(); // no tip shown yet
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_JL,
                    Wire.EncodeDecode(PackChPetEquip.M2C_CH_PET_EQUIP_BW_JL.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_JL)));
                Assert.Null(PanelView.Tip());
            }
            finally
            {
                PanelView.NoticeBack(notice_go);
                if (go != null)
                    PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the pet lineup's baowu jinglian page (baowu_jinglian_logic) redraws when the pet's baowu bar arrives after it
        // shows (M2C_CH_PET_EQUIP_BW_GET; its bar-init handler was never subscribed), with the quality-7 baowu's next level
        // (EquipJinglianBase) selected; with no material in the bag its button opens the ways to the material (its pet
        // equip control was never set); a changed baowu (M2C_CH_EQUIP_UPDATE) and a fight-pet change (M2C_CH_PET_SET_FIGHT_PET)
        // redraw it (neither handler was subscribed)
        [Fact]
        public void JinglianPageDrawsTheArrivingBarAndWithoutTheMaterialShowsTheWaysToIt()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo); // material 21010101
            PanelView.LoadEquipment(); // the quality-7 baowu 10320001 and 10320002
            DB.ParseAndInitCsvData("EquipJinglianBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "EquipJinglianBase.xml")));
            var network = PluginApp.network;
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var get_field = typeof(PackageControl).GetField("m_itemgetpanel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (get_field.GetValue(PluginMM.packageControl) != null)
                ((ItemGetPanel)get_field.GetValue(PluginMM.packageControl)).NeedItemid = 0;
            UnityEngine.GameObject go = null;
            try
            {
                var info = new PackChEquip.M2C_CH_EQUIP_GET { arr_ch_equip = new List<PackChEquip.ChEquip> { new PackChEquip.ChEquip { id = 9401, equip_id = 10320001 } } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_EQUIP_GET,
                    Wire.EncodeDecode(PackChEquip.M2C_CH_EQUIP_GET.GetPBMsgInfo(), info, (int)OpCodes_S2C.M2C_CH_EQUIP_GET)));
                PanelView.SendPets();
                PetZhRongMainPanel panel;
                go = PanelView.Show(out panel);
                var title = PanelView.Find(go, "BaowuNameText").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("", title.text);
                var bar = new PackChPetEquip.PetBaowuItemBar { pet_equip_bar_id = 0, size = 6, items = new List<PackChPetEquip.PetBaowuItem>() };
                bar.items.Add(new PackChPetEquip.PetBaowuItem { equip_sort_id = 1032, equip_id = 10320001, ch_equip_id = 9401 });
                var msg = new PackChPetEquip.M2C_CH_PET_EQUIP_BW_GET { pet_equip_bawowu = new List<PackChPetEquip.PetBaowuItemBar> { bar } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_GET,
                    Wire.EncodeDecode(PackChPetEquip.M2C_CH_PET_EQUIP_BW_GET.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_GET)));
                Assert.Equal("baowu 2", title.text);
                // the baowu itself changed (M2C_CH_EQUIP_UPDATE, EquipModel.OnOneChEquipUpdate): redrawn as the new one
                var up = new PackChEquip.M2C_CH_EQUIP_UPDATE { ch_equip = new PackChEquip.ChEquip { id = 9401, equip_id = 10320002 } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_EQUIP_UPDATE,
                    Wire.EncodeDecode(PackChEquip.M2C_CH_EQUIP_UPDATE.GetPBMsgInfo(), up, (int)OpCodes_S2C.M2C_CH_EQUIP_UPDATE)));
                Assert.Equal("baowu 3", title.text);
                // the fighting pet set again (M2C_CH_PET_SET_FIGHT_PET, PetModel.OnPetFightInfoUpdate): the page redrawn
                title.text = "";
                var fight = new PackChPet.M2C_CH_PET_SET_FIGHT_PET { ch_pet_id = 11 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_SET_FIGHT_PET,
                    Wire.EncodeDecode(PackChPet.M2C_CH_PET_SET_FIGHT_PET.GetPBMsgInfo(), fight, (int)OpCodes_S2C.M2C_CH_PET_SET_FIGHT_PET)));
                Assert.Equal("baowu 3", title.text);
                PanelView.Click(go, "NoBaowuJLDesc");
                Assert.Equal(21010101, ((ItemGetPanel)get_field.GetValue(PluginMM.packageControl)).NeedItemid);
                // the baowu taken off (M2C_CH_PET_EQUIP_BW_UNPACK, PetEquipModel.OnPetEquipBarUpdate): nothing left to refine
                var off = new PackChPetEquip.M2C_CH_PET_EQUIP_BW_UNPACK { pet_equip_bar_id = 0, equip_sort_id = 1032 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_UNPACK,
                    Wire.EncodeDecode(PackChPetEquip.M2C_CH_PET_EQUIP_BW_UNPACK.GetPBMsgInfo(), off, (int)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_UNPACK)));
                Assert.False(PanelView.Find(go, "Pre_JLTipContent").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginMM.petEquipControl.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the baowu upgrade page's pick opens BaowuUpEquipSelPanel (BaowuUpgradeControl.ShowBaowuUpEquipSelPanel hands it
        // the page's choice; its view baowuupequipselpanel.json): it lists the bag's baowu with the exp each gives
        [Fact]
        public void EquipSelPanelListsTheBagsBaowu()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory)); // the jade 21031001 (exp 40)
            var bag = PluginMM.packageControl.model.packageDic;
            bag[-21031001] = new entity.ChItemPackage { equip_id = 21031001, ch_equip_id = -21031001, stack_num = 1 };
            UnityEngine.GameObject root = null;
            var panel = new BaowuUpEquipSelPanel();
            panel.sel_eat_equips_info = new List<BaowuUpEquipItemData>(); // nothing chosen yet
            try
            {
                root = PanelView.Show("baowuupequipselpanel.json", panel, true);
                var list = PanelView.Find(root, "morelist").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(1, list.ItemCount);
                Assert.Equal("jade", list.GetItem(0).transform.Find("equip_name").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("40", list.GetItem(0).transform.Find("exp_num").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                bag.Remove(-21031001);
                PanelView.Hide(root);
            }
        }

        // the activity panel's baowu exchange page (BaowuExchangeLogic, node bw_exchange_logic) in the panel built from its
        // view: its tab (pet_exchang) shows it, it asks for the list and redraws on the model's list and exchange answers
        // (never subscribed): an exchanged item shows its mark
        [Fact]
        public void ExchangePageMarksTheItemOnTheAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var model = PluginMM.bw_exchange.model;
            model.bw_exchange_item_dic[5] = new entity.BWExchangeItem { id = 5, need_eid = 21010101, get_eid = 21010014 };
            UnityEngine.GameObject root = null;
            try
            {
                root = PanelView.Show("activitymainpanel.json", new ActivityMainPanel());
                var page = PanelView.Find(root, "bw_exchange_logic");
                Assert.False(page.activeSelf);
                UnityEngine.Application.logMessageReceived += on_log;
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                ped.button = UnityEngine.EventSystems.PointerEventData.InputButton.Left;
                PanelView.Find(root, "pet_exchang").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                Assert.True(page.activeSelf);
                Assert.Contains(sent, x => x.Contains("C2M_BW_EXCHANGE_GET_INFO"));
                var list = PanelView.Find(page, "panels26").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(1, list.ItemCount);
                Assert.False(list.GetItem(0).transform.Find("labels49").gameObject.activeSelf);
                var msg = new PackBWExchange.M2C_BW_EXCHANGE_DUIHUAN();
                msg.id = 5;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_BW_EXCHANGE_DUIHUAN,
                    Wire.EncodeDecode(PackBWExchange.M2C_BW_EXCHANGE_DUIHUAN.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_BW_EXCHANGE_DUIHUAN)));
                Assert.Equal(1, list.ItemCount);
                Assert.True(list.GetItem(0).transform.Find("labels49").gameObject.activeSelf);
                Assert.False(list.GetItem(0).transform.Find("panels50").gameObject.activeSelf);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(root);
                model.OnRestart();
                PluginApp.network = network;
            }
        }
    }
}

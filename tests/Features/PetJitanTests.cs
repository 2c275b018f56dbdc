extern alias server;
using System;
using System.Collections;
using System.Collections.Generic;
using PackPetRefresh;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Pet altar (jitan) and contract (qiyue): the server's contract info reaches QiYueModel through the handler it
    // registers in OnAppInit, as the game joins it; the altar panel's listeners are told.
    [Collection("UnityPlayerLoop")]
    public class PetJitanTests
    {
        [Fact]
        public void ContractInfoFromServerReachesModelAndItsRules()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.qiyue.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventInfoUpdate += on_update;
            try
            {
                var msg = new M2C_CH_PET_JITAN_GET_QIYUE();
                msg.pets = new Hashtable { { 3, 12 } };      // pet sort 3: best aptitude 12
                msg.goddesses = new Hashtable { { 7, 4 } };  // goddess 7: level 4
                msg.buyed_list = new List<int> { 101 };
                msg.sort_2_fin = new Hashtable();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_JITAN_GET_QIYUE,
                    Wire.EncodeDecode(M2C_CH_PET_JITAN_GET_QIYUE.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_PET_JITAN_GET_QIYUE)));
                Assert.Equal(1, updates);
                Assert.Equal(new List<int> { 101 }, model.CurrentInfo.buyed_list);
                Assert.True(model.IsPetConditionOK(3, 12));   // as good as asked
                Assert.True(model.IsPetConditionOK(3, 10));
                Assert.False(model.IsPetConditionOK(3, 13));  // not yet that good
                Assert.False(model.IsPetConditionOK(4, 1));   // a sort never owned
                Assert.Equal(4, model.GetNvShenLevel(7));
                Assert.Equal(0, model.GetNvShenLevel(8));
            }
            finally
            {
                model.EventInfoUpdate -= on_update;
            }
        }

        // the activity panel's egg page (GetEggUILogic in activitymainpanel.json) shows with no egg info yet (the egg
        // info's fields only hidden strings name); its buttons open the auto-xianji settings and the pet map
        [Fact]
        public void EggPageOpensAutoXianjiSettingsAndPetMap()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            UnityEngine.GameObject go = null;
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            try
            {
                PanelView.SendPets();
                go = PanelView.Show("activitymainpanel.json", new ActivityMainPanel());
                Assert.True(PanelView.Find(go, "getEggLogic").activeInHierarchy);
                PanelView.Click(go, "SetXianjiBtn");
                Assert.NotNull(typeof(GetPetControl).GetField("m_xianjiPanel", flags).GetValue(PluginMM.getPet));
                PanelView.Click(go, "GoToMapBtn");
                var map = (PetMapPanel)typeof(GetPetControl).GetField("m_petmapPanel", flags).GetValue(PluginMM.getPet);
                Assert.True(map.ShowMapView);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart(); // the pets sent go again
                PluginApp.network = network;
            }
        }

        // the egg page redraws on the egg info (its handlers were never subscribed; the info's fields only hidden strings
        // name, so it is handed on decoded) and follows the one/ten choice the pet result panels keep in the model
        [Fact]
        public void EggPageRedrawsOnTheEggInfoAndTheChosenHitCount()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var model = PluginMM.getPet.model;
            UnityEngine.GameObject go = null;
            try
            {
                PanelView.SendPets();
                go = PanelView.Show("activitymainpanel.json", new ActivityMainPanel());
                var egg3 = PanelView.Node(go, "getEggLogic/eggLabelInfo3");
                Assert.True(PanelView.Node(egg3, "has_free_num").activeSelf);
                int now = TimeUtils.GetServerTimeSec();
                var msg = new M2C_CH_PET_GET_REFRESH_PET_INFO();
                msg.arr_hit_log = new List<HitLog>();
                for (int i = 1; i <= 3; i++)
                    msg.arr_hit_log.Add(new HitLog { egg_type = (byte)i, counter = 0, today_hit_num = 0, free_hit_num_max = 1,
                        remain_free_hit_num = 1, total_hit_num = 0, next_free_hit_date = i < 3 ? now - 5 : now + 600 });
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_GET_REFRESH_PET_INFO, msg));
                Assert.False(PanelView.Node(egg3, "has_free_num").activeSelf); // egg 3's free hit comes later: its timer
                Assert.True(PanelView.Node(egg3, "zadan").activeSelf);
                Assert.False(PanelView.Node(go, "getEggLogic/eggLabelInfo2/zadan").activeSelf); // egg 2 is free now

                model.ZadanNum = GetPetModel.zadanNumType.tentype;
                Assert.True(PanelView.Find(go, "zadan_num_ten").GetComponent<UnityEngine.UI.Toggle>().isOn);
            }
            finally
            {
                model.ZadanNum = GetPetModel.zadanNumType.onetype;
                OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_GET_REFRESH_PET_INFO,
                    new M2C_CH_PET_GET_REFRESH_PET_INFO { arr_hit_log = new List<HitLog>() });
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart(); // the pets sent go again
                PluginApp.network = network;
            }
        }

        // egg 3's free-hit timer running out asks for the egg info again (LabelTimer's end went out as an event the UI
        // logics do not know, so OnCountDownEnd never ran)
        [Fact]
        public void EggTimerEndAsksForTheEggInfoAgain()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2M_CH_PET_GET_REFRESH_PET_INFO")) sent.Add(text); };
            UnityEngine.GameObject go = null;
            try
            {
                PanelView.SendPets();
                go = PanelView.Show("activitymainpanel.json", new ActivityMainPanel());
                int now = TimeUtils.GetServerTimeSec();
                var msg = new M2C_CH_PET_GET_REFRESH_PET_INFO { arr_hit_log = new List<HitLog>() };
                for (int i = 1; i <= 3; i++)
                    msg.arr_hit_log.Add(new HitLog { egg_type = (byte)i, counter = 0, today_hit_num = 0, free_hit_num_max = 1,
                        remain_free_hit_num = 1, total_hit_num = 0, next_free_hit_date = i < 3 ? now - 5 : now + 1 });
                OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_GET_REFRESH_PET_INFO, msg);
                var timer = PanelView.Node(go, "getEggLogic/eggLabelInfo3/zadan").GetComponent<LabelTimer>();
                var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                UnityEngine.Application.logMessageReceived += on_log;
                typeof(LabelTimer).GetField("m_lasttime", flags).SetValue(timer, -10f); // a second has passed
                typeof(LabelTimer).GetMethod("Update", flags).Invoke(timer, null);
                Assert.Single(sent);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_GET_REFRESH_PET_INFO,
                    new M2C_CH_PET_GET_REFRESH_PET_INFO { arr_hit_log = new List<HitLog>() });
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart(); // the pets sent go again
                PluginApp.network = network;
            }
        }

        // a free hit of the green egg (the egg page's hit, the result panels' "again": GetPetControl.SendZadan) asks for
        // that egg's pets (C2M_CH_PET_REFRESH_PET); GetPetModel.RefreshPet sent the gold egg's request for eggs 1-3
        [Fact]
        public void FreeGreenEggHitAsksForThatEggsPets()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("REFRESH_PET") || text.Contains("GOLD_EGG")) sent.Add(text); };
            try
            {
                var msg = new M2C_CH_PET_GET_REFRESH_PET_INFO { arr_hit_log = new List<HitLog>() };
                msg.arr_hit_log.Add(new HitLog { egg_type = 1, counter = 0, today_hit_num = 0, free_hit_num_max = 1,
                    remain_free_hit_num = 1, total_hit_num = 0, next_free_hit_date = TimeUtils.GetServerTimeSec() - 5 });
                OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_GET_REFRESH_PET_INFO, msg);
                UnityEngine.Application.logMessageReceived += on_log;
                PluginMM.getPet.SendZadan(1, 1);
                Task.UpdateAll();
                Assert.Single(sent);
                Assert.Contains("C2M_CH_PET_REFRESH_PET", sent[0]);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_GET_REFRESH_PET_INFO,
                    new M2C_CH_PET_GET_REFRESH_PET_INFO { arr_hit_log = new List<HitLog>() });
                PluginApp.network = network;
            }
        }

        // the egg page's `cxtz` asks for the pet lottery log (type 1) and opens the log, which shows "no item" until a
        // log arrives (the log answer's fields only hidden strings name)
        [Fact]
        public void EggPageLogButtonAsksForThePetLotteryLogAndShowsNoItem()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null, log = null;
            try
            {
                PanelView.SendPets();
                go = PanelView.Show("activitymainpanel.json", new ActivityMainPanel());
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "cxtz");
                Assert.Contains(sent, x => x.Contains("C2B_SOHP_GET_RANDOM_LOG"));
                PanelView.Hide(go);
                go = null;
                log = PanelView.Show("rewardlogpanel.json", new RewardLogPanel());
                Assert.True(PanelView.Find(log, "NoItem").activeSelf);
                Assert.False(PanelView.Find(log, "ItemList").activeSelf);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(log);
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart(); // the pets sent go again
                PluginApp.network = network;
            }
        }

        // the auto-xianji settings show the role's setting; on close the ticked kinds are kept and sent
        [Fact]
        public void AutoXianjiSettingsShowServerConfAndSendTheTickedKindsOnClose()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                PluginMM.pet.model.AutoFreeConf = "2"; // set before (the server's M2C_CH_PET_AUTO_FREE_CONF: hidden field)
                go = PanelView.Show("autoxianjisetpanel.json", new AutoXianjiSetPanel());
                var green = PanelView.Find(go, "Panel_green").GetComponent<UnityEngine.UI.Toggle>();
                var blue = PanelView.Find(go, "Panel_blue").GetComponent<UnityEngine.UI.Toggle>();
                Assert.True(green.isOn);
                Assert.False(blue.isOn);

                UnityEngine.Application.logMessageReceived += on_log;
                blue.isOn = true;
                go.SetActive(false);
                Assert.Equal("1,2", PluginMM.pet.model.AutoFreeConf);
                Assert.Contains(sent, x => x.Contains("C2M_CH_PET_AUTO_FREE_SET"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // the pet map lists the pets of aptitude 5 or more, four a line; a tapped pet goes to the info view
        [Fact]
        public void PetMapListsPetsFourALineAndATappedPetLeavesTheMap()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            UnityEngine.GameObject go = null;
            try
            {
                PanelView.SendPets();
                var panel = new PetMapPanel();
                panel.ShowMapView = true;
                go = PanelView.Show("petmappanel.json", panel);
                var names = new List<string>();
                var map = PanelView.Find(go, "petmaplist");
                foreach (var t in map.GetComponentsInChildren<UnityEngine.UI.Text>()) // the shown line (not the prototype)
                    if (t.name == "Text")
                        names.Add(t.text);
                Assert.Equal(new List<string> { "pet 1001", "pet 1002", "pet 1003", "pet 1004" }, names);
                PanelView.Click(go, map.GetComponentsInChildren<UnityEngine.UI.Button>()[1].name);
                Assert.False(panel.ShowMapView);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart(); // the pets sent go again
                PluginApp.network = network;
            }
        }

        // the contract panel (QiYuePanel, opened by the altar page's `qiyue_btn`) sorts table ShouhunShopQiyue into its
        // tabs when it is made; its show marks the tabs with a signable contract and lists the first pet tab (sort 3; it
        // threw at tab 0, no sort); `btn_xuezu` lists sort 3's contracts, signable once a pet of that sort is good enough
        [Fact]
        public void ContractPanelMarksAndListsTheSortsContractsSignableWhenThePetIsGoodEnough()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ShouhunShopQiyueList.Clear();
            DB.ParseAndInitCsvData("ShouhunShopQiyue", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ShouhunShopQiyue.xml")));
            if (DB.PetBaseList.Count == 0)
                DB.ParseAndInitCsvData("PetBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "PetBase.xml")));
            var msg = new M2C_CH_PET_JITAN_GET_QIYUE();
            msg.pets = new Hashtable { { 3, 12 } }; // a sort-3 pet of aptitude 12: as contract 201 asks
            msg.buyed_list = new List<int>();
            OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_JITAN_GET_QIYUE,
                Wire.EncodeDecode(M2C_CH_PET_JITAN_GET_QIYUE.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_PET_JITAN_GET_QIYUE));
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.shouhun = 60; // the contract's price is 50
            var panel = new QiYuePanel();
            try
            {
                var e = Record.Exception(() => PanelView.Show("qiyuepanel.json", panel));
                Assert.Null(e);
                Assert.True(mygui2.UILogic.HasFlag("unitbtn_xuezu"));
                Assert.True(mygui2.UILogic.HasFlag("qiyuepanel_pettab"));

                PanelView.Click(panel.gameObject, "btn_xuezu");
                var list = panel.FindChild<UnityEngine.UI.List>("list_pet");
                Assert.Equal(1, list.ItemCount);
                var item = list.GetItem(0);
                Assert.Equal("14", PanelView.Find(item, "txt_aptitude").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("12", PanelView.Find(item, "lock").GetComponent<UnityEngine.UI.Text>().text);
                Assert.True(PanelView.Find(item, "sign_quick").GetComponent<UnityEngine.UI.Button>().interactable);

                msg.pets = new Hashtable { { 3, 10 } }; // not good enough
                OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_JITAN_GET_QIYUE,
                    Wire.EncodeDecode(M2C_CH_PET_JITAN_GET_QIYUE.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_PET_JITAN_GET_QIYUE));
                Assert.False(mygui2.UILogic.HasFlag("unitbtn_xuezu"));
                Assert.False(PanelView.Find(list.GetItem(0), "sign_quick").GetComponent<UnityEngine.UI.Button>().interactable);
            }
            finally
            {
                PanelView.Hide(panel.gameObject);
                PluginMM.role.model.role = role;
                DB.ShouhunShopQiyueList.Clear();
            }
        }

        // the altar page (ActivityMainPanel's pet_jitan_logic) shows `auto_exh_btn` once function 200 is open and the
        // contract info comes; with no contract stone in the bag its tap tips 240094 with the stone's title (EquipDJBase
        // row 21011104; without it the tap threw)
        [Fact]
        public void AutoExchangeWithoutTheContractStoneTipsItsName()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var notice_go = PanelView.Notice();
            int op = (int)OpCodes_S2C.M2C_OPENFUNC_BASE_INFO;
            var funcs = new PackOpenFunc.M2C_OPENFUNC_BASE_INFO();
            funcs.arr_open_func = new List<PackOpenFunc.OpenFuncInfo> { new PackOpenFunc.OpenFuncInfo { open_func_id = 200, condition = 1 } };
            UnityEngine.GameObject go = null;
            try
            {
                GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
                PanelView.SendPets();
                go = PanelView.Show("activitymainpanel.json", new ActivityMainPanel());
                PluginMM.role.model.role.level = 1; // the function's level
                OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackOpenFunc.M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), funcs, op));
                var msg = new M2C_CH_PET_JITAN_GET_QIYUE { pets = new Hashtable(), goddesses = new Hashtable(), buyed_list = new List<int>(), sort_2_fin = new Hashtable() };
                OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_JITAN_GET_QIYUE,
                    Wire.EncodeDecode(M2C_CH_PET_JITAN_GET_QIYUE.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_PET_JITAN_GET_QIYUE));
                Assert.True(PanelView.Find(go, "auto_exh_btn").activeInHierarchy);
                PanelView.Click(go, "auto_exh_btn");
                Assert.Equal(Lang.GetString("240094", "contract stone"), PanelView.Tip());
            }
            finally
            {
                funcs.arr_open_func.Clear();
                OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackOpenFunc.M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), funcs, op));
                PanelView.NoticeBack(notice_go);
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart(); // the pets sent go again
                PluginApp.network = network;
            }
        }
            // the contract panel's goddess tabs (`btn_zise` ...) list the goddess contracts once the goddess function is
        // open; the server opens it by its id in entity.OpenFuncDefs (ID_FOR_NVSHENG, 32: GoddessModel asks the same),
        // and with a guessed id the tab fell back to the pets
        [Fact]
        public void ContractPanelGoddessTabListsOnceTheGoddessFunctionIsOpen()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessTests.LoadTables();
            DB.ShouhunShopQiyueList.Clear();
            DB.ParseAndInitCsvData("ShouhunShopQiyue", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ShouhunShopQiyue.xml"))
                + "\n301,2,0,,0,101,0,50\n"); // a contract for goddess 101 (purple)
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1;
            PanelView.OpenFuncs(entity.OpenFuncDefs.ID_FOR_NVSHENG);
            var panel = new QiYuePanel();
            try
            {
                Record.Exception(() => PanelView.Show("qiyuepanel.json", panel));
                PanelView.Click(panel.gameObject, "btn_zise");
                Assert.Equal(1, panel.FindChild<UnityEngine.UI.List>("list_god").ItemCount);
            }
            finally
            {
                PanelView.Hide(panel.gameObject);
                PluginMM.role.model.role = role;
                DB.ShouhunShopQiyueList.Clear();
            }
        }
    }
}

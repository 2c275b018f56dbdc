extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackChPet;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // The pet panel's upgrade page (PetUpgradeLogic): the break-level answer reaches its listener through
    // PetStrongModel, and the page's break and exp rules read the shipped tables (PetExpBase, PetBreakLevBase).
    [Collection("UnityPlayerLoop")]
    public class PetUpgradeTests
    {
        static void LoadTable(string repo, string type)
        {
            DB.ParseAndInitCsvData(type, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", type + ".xml")));
        }

        static entity.ChPet Pet(int id, int pet_id, int level, int max_level)
        {
            var p = new entity.ChPet();
            p.id = id;
            p.pet_id = pet_id;
            p.level = level;
            p.max_level = max_level;
            return p;
        }

        [Fact]
        public void BreakAnswerReachesThePageAndBreakRulesFollowTheTables()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.PetBaseMap.Clear();
            LoadTable(repo, "PetBase");
            LoadTable(repo, "PetExpBase");
            LoadTable(repo, "PetBreakLevBase");

            var model = PluginMM.pet_strong_ctrl.model;
            var broken = new List<int>();
            Action<object> on_break = obj => broken.Add(((M2C_CH_PET_BREAK_LEVEL)obj).ch_pet_id);
            model.OnPetBreakLevel += on_break;
            try
            {
                var msg = new M2C_CH_PET_BREAK_LEVEL();
                msg.ch_pet_id = 13;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_BREAK_LEVEL,
                    Wire.EncodeDecode(M2C_CH_PET_BREAK_LEVEL.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_PET_BREAK_LEVEL)));
                Assert.Equal(new List<int> { 13 }, broken);
            }
            finally
            {
                model.OnPetBreakLevel -= on_break;
            }

            // the break pane's row: the lowest break above the pet's max level; none left means the full-level box
            Assert.Equal(20, PetUtils.GetEnBreakLevBase(10).breaked_level);
            Assert.Equal(30, PetUtils.GetEnBreakLevBase(20).breaked_level);
            Assert.Null(PetUtils.GetEnBreakLevBase(30));

            // a pet at its max level can break when the bag holds the row's items (the bag is empty here)
            var strong = PluginMM.pet_strong_ctrl;
            Assert.False(strong.isEnUpgradeBreakLev(Pet(12, 1002, 10, 10))); // needs one potion
            Assert.True(strong.isEnUpgradeBreakLev(Pet(13, 1003, 20, 20)));  // needs none
            Assert.False(strong.isEnUpgradeBreakLev(Pet(11, 1001, 5, 10)));  // below its max level: the eat pane

            // the exp bar: the next level's exp, and the exp up to a level (levels 6 to 10 of quality 1)
            Assert.Equal(180, DBUtils.GetPetUpgradeExp(1, 6));
            Assert.Equal(1100, PetUtils.GetUpToLevNeedExp(1, 5, 10));
        }

        // the upgrade page's eat with no pet food in the bag opens the ways to the pet exp (89000003): the item-get
        // panel names it and lists its way (ItemGetBase row 5, the market)
        [Fact]
        public void EatWithNoFoodShowsTheWaysToThePetExp()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            DB.ItemGetBaseList.Clear();
            LoadTable(repo, "ItemGetBase");
            RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic);
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var get_field = typeof(PackageControl).GetField("m_itemgetpanel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            UnityEngine.GameObject go = null, get_go = null;
            try
            {
                PanelView.SendPets();
                PetMainPanel panel;
                go = PanelView.Show("petmainpanel.json", out panel);
                get_field.SetValue(PluginMM.packageControl, null); // a new item-get panel, as the first one is made
                PanelView.Click(go, "btn_ok");
                var get_panel = (ItemGetPanel)get_field.GetValue(PluginMM.packageControl);
                Assert.Equal(89000003, get_panel.NeedItemid);
                get_go = PanelView.Show("itemgetpanel.json", get_panel);
                Assert.Equal("pet exp", PanelView.Find(get_go, "RollTitle").GetComponent<UnityEngine.UI.Text>().text);
                var list = PanelView.Find(get_go, "scrolllist").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(1, list.ItemCount);
                Assert.Equal("trade", list.GetItem(0).transform.Find("Title").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(get_go);
                get_field.SetValue(PluginMM.packageControl, null);
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the eat picker's choice handed to the upgrade page when the player unticked some of the items it had: the page
        // keeps the picker's shorter list (it asked the old list's length of the new one and threw)
        [Fact]
        public void EatPickerWithFewerItemsHandsThemToTheUpgradePage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            LoadTable(repo, "PetExpBase");
            LoadTable(repo, "TargetBase"); // the role's peerage bonus in the pets' attributes
            RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic);
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var picker = PluginMM.pet_strong_ctrl.PetExpEatPanel;
            var picked = picker.sel_eat_equips_info;
            var sel_field = typeof(PetUpgradeLogic).GetField("_sel_eat_equips_info", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            UnityEngine.GameObject go = null;
            try
            {
                PanelView.SendPets();
                PetMainPanel panel;
                go = PanelView.Show("petmainpanel.json", out panel);
                var a = new PetEatEquipItemData { equip_id = 21010101, equip_num = 1, add_exp = 10 };
                var b = new PetEatEquipItemData { equip_id = 21020101, equip_num = 1, add_exp = 10 };
                sel_field.SetValue(panel.pet_upgrade_logic, new List<PetEatEquipItemData> { a, b });
                picker.sel_eat_equips_info = new List<PetEatEquipItemData> { a };
                panel.pet_upgrade_logic.OnSelEatEquips();
                Assert.Equal(new List<PetEatEquipItemData> { a }, (List<PetEatEquipItemData>)sel_field.GetValue(panel.pet_upgrade_logic));
            }
            finally
            {
                picker.sel_eat_equips_info = picked;
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the pet panel's huanhua page (PetHuanhuaLogic, function 13), built from the shipped view: the panel hands it
        // the selected pet (11, pet 1001: add_star 1, no pets or huanjing needed at star 0), and its button asks the
        // server to huanhua that pet; the network, not yet connected, names what it was handed
        [Fact]
        public void HuanhuaPageShowsTheSelectedPetAndItsButtonSendsHuanhua()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                LoadTable(repo, "TargetBase"); // the role's peerage bonus in the pets' attributes
                GoddessPartyTests.LoadItems(repo); // the huanjing item, mapped by id as DB.PostLoad_EnterGame maps it
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic); // the pet's rune bars empty
                PanelView.SendPets();
                PetMainPanel panel;
                go = PanelView.Show("petmainpanel.json", out panel);
                Assert.Equal(11, panel.GetSelectedCPid());
                Assert.True(PanelView.Find(go, "tuhuabox").activeSelf);
                Assert.False(PanelView.Find(go, "pingji_none").activeSelf);
                Assert.Equal("pet 1001", PanelView.Find(go, "text_name").GetComponent<UnityEngine.UI.Text>().text);

                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "btn_huanhuaying");
                Assert.Contains(sent, x => x.Contains("C2M_CH_PET_HUANHUA"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        [Fact]
        public void ChaosPageShowsTheSelectedPetAndItsReplaceButtonSendsChaosConfirm()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            Action<mygui2.MyPanel2> on_show = p => sent.Add(p.GetType().Name);
            UnityEngine.GameObject go = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                LoadTable(repo, "TargetBase"); // the role's peerage bonus in the pets' attributes
                GoddessPartyTests.LoadItems(repo); // the chaos stone, mapped by id as DB.PostLoad_EnterGame maps it
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic); // the pet's rune bars empty
                PanelView.SendPets();
                PetMainPanel panel;
                go = PanelView.Show("petmainpanel.json", out panel);
                Assert.Equal(11, panel.GetSelectedCPid());
                var detail = new M2C_CH_PET_DETAIL_GET(); // the pet detail push the page waits for
                detail.arr_ch_pet = new List<PackChPet.ChPet>();
                var ch_pet = new PackChPet.ChPet();
                ch_pet.id = 11;
                ch_pet.pet_id = 1001;
                detail.arr_ch_pet.Add(ch_pet);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_DETAIL_GET, detail));
                Assert.False(PanelView.Find(go, "img_cond").activeSelf);
                Assert.Equal("chaos stone", PanelView.Find(go, "lbl_equip_name").GetComponent<UnityEngine.UI.Text>().text);

                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "btn_chaos_replace"); // nothing to replace: chaos results equal, so no confirm asked
                Assert.Contains(sent, x => x.Contains("C2M_CH_PET_CHAOS_CONFIRM"));
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(go, "btn_chaos_fifty"); // the repeat button, its count the last (1): no stone, the buy's confirmation
                Assert.Contains("CommonMessagePanel", sent);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the pet panel's up-quality page (PetUpQualityLogic): the panel hands it the selected pet (11, pet 1001 of
        // aptitude 10, jieshu 0); the shipped PetUpQualityBase row 100100 (no items, no silver) shows the next jieshu,
        // and its button asks the server to raise that pet's quality
        [Fact]
        public void UpQualityPageShowsTheNextStepAndItsButtonSendsUpQuality()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                LoadTable(repo, "TargetBase"); // the role's peerage bonus in the pets' attributes
                LoadTable(repo, "PetUpQualityBase");
                GoddessPartyTests.LoadItems(repo); // the silver item of the cost list, mapped as DB.PostLoad_EnterGame maps it
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic); // the pet's rune bars empty
                PanelView.SendPets();
                PetMainPanel panel;
                go = PanelView.Show("petmainpanel.json", out panel);
                Assert.Equal(11, panel.GetSelectedCPid());
                Assert.False(PanelView.Find(go, "aptitude_tip").activeSelf);
                Assert.False(PanelView.Find(go, "max_flag").activeSelf); // a pet that can go up: no max mark (the page turned all its parts on)
                Assert.Equal("pet 1001+1", PanelView.Find(PanelView.Find(go, "pet_info2"), "title").GetComponent<UnityEngine.UI.Text>().text);

                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "btn_up_quality");
                Assert.Contains(sent, x => x.Contains("C2M_CH_PET_UP_QUALITY"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the pet panel opened a second time (closed and opened again) tips a raised quality once: the up-quality page's
        // handlers go with the page (OnTerm)
        [Fact]
        public void ReopenedPetPanelTipsARaisedQualityOnce()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            UnityEngine.GameObject go = null;
            UnityEngine.GameObject notice_go = null;
            var panel = new PetMainPanel();
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                LoadTable(repo, "TargetBase");
                LoadTable(repo, "PetUpQualityBase");
                GoddessPartyTests.LoadItems(repo);
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic);
                PanelView.SendPets();
                go = PanelView.Show("petmainpanel.json", panel);
                go = PanelView.Reopen("petmainpanel.json", panel, go);
                notice_go = PanelView.Notice();
                var tips = (System.Collections.ICollection)typeof(NoticeView).GetField("m_displayQue", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .GetValue(typeof(NoticeControl).GetField("m_noticeview", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(BaseMM.notice));
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_UP_QUALITY, new M2C_CH_PET_UP_QUALITY { pet_id = 1001, cpid = 99 }));
                Assert.Equal(1, tips.Count); // was 2: the first opening's page tipped too
            }
            finally
            {
                if (notice_go != null)
                    PanelView.NoticeBack(notice_go);
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // a huanhua that eats pets with refunds (M2C_CH_PET_FREE free_op_id 1 with fanhuan_equips) reaches PetStrongModel
        // through PetModel and PetStrongControl, which open PetHuanhuaFanhuanPanel; built from its shipped view it lists them
        [Fact]
        public void HuanhuaEatWithRefundsListsThemInTheRefundPanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the pet list asks for the runes
            UnityEngine.GameObject go = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                GoddessPartyTests.LoadItems(repo); // the refunded item, mapped by id as DB.PostLoad_EnterGame maps it
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic); // the pets' rune bars empty
                PanelView.SendPets();
                var msg = new M2C_CH_PET_FREE();
                msg.arr_ch_pet_id = new List<int> { 11 };
                msg.free_op_id = 1;
                msg.fanhuan_equips = new System.Collections.Hashtable { { 21010101, 2 } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_FREE,
                    Wire.EncodeDecode(M2C_CH_PET_FREE.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_PET_FREE)));
                Assert.False(PluginMM.pet.model.PetsDict.ContainsKey(11)); // the eaten pet leaves the list
                var eated = PluginMM.pet_strong_ctrl.model.eated_fanhuan_equips;
                Assert.Single(eated);
                Assert.Equal(21010101, eated[0].equip_id);

                go = PanelView.Show("pethuanhuafanhuanpanel.json", new PetHuanhuaFanhuanPanel());
                var row = PanelView.Find(go, "item 0");
                Assert.Equal("2", PanelView.Find(row, "item_stack_num").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(DB.EquipBaseMap[21010101].title, PanelView.Find(row, "item_name").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginMM.pet_strong_ctrl.model.eated_fanhuan_equips.Clear();
                PluginApp.network = network;
            }
        }

        // the pet pane's btn_legend_strength (function 15) opens PetChchengPanel, built from its shipped view: it lists the
        // pets that can hand on (star or level above 15; a pet added while it is open joins) and, for the chosen one, the
        // pets that can take it; choosing one shows the pair with the role's shouhun (redrawn when it changes),
        // and btn_chcheng (no shouhun needed by the stand-in rows) asks the server for the chuancheng
        [Fact]
        public void ChchengPanelListsThePetsAndItsButtonSendsChuancheng()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic); // the pets' rune bars empty
                PanelView.SendPets(); // the pet table, then the pets of this test
                var msg = new M2C_CH_PET_ALLINFO_GET();
                msg.arr_ch_pet = new List<ChPetSimple> { new ChPetSimple { id = 11, pet_id = 1001, level = 20 }, new ChPetSimple { id = 12, pet_id = 1002, level = 1 } };
                msg.fight_ch_pet_id = 11;
                msg.en_own_pet_num = 50;
                msg.is_en_dress_bw_red_flag = false;
                msg.is_free_ref_jitan_num = false;
                msg.chaos_num = 0;
                msg.x_pet_exp_2_1silver = 4;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_ALLINFO_GET,
                    Wire.EncodeDecode(M2C_CH_PET_ALLINFO_GET.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_PET_ALLINFO_GET)));
                var panel = new PetChchengPanel();
                panel.sel_cpids = ""; // as PetStrongControl.ShowChchengPanel("") hands it
                go = PanelView.Show("petchchengpanel.json", panel);
                Func<string, string> nick = list => PanelView.Find(go, list).GetComponentsInChildren<UnityEngine.UI.Text>(false)[0].text; // the shown row's
                Assert.Contains("pet 1001", nick("list_cpet"));
                Assert.Contains("pet 1002", nick("lb_from"));
                var added = new M2C_CH_PET_ADD_MULTI(); // a new pet above level 15 joins the open list
                added.ch_pets = new List<ChPet> { new ChPet { id = 13, pet_id = 1002, level = 20 } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_ADD_MULTI,
                    Wire.EncodeDecode(M2C_CH_PET_ADD_MULTI.GetPBMsgInfo(), added, (int)OpCodes_S2C.M2C_CH_PET_ADD_MULTI)));
                Assert.Equal(2, PanelView.Find(go, "list_cpet").GetComponent<UnityEngine.UI.List>().ItemCount);

                UnityEngine.Application.logMessageReceived += on_log;
                var from = PanelView.Find(go, "lb_from").transform;
                for (int i = 0; i < from.childCount; i++)
                    if (from.GetChild(i).gameObject.activeSelf)
                        PanelView.Click(go, from.GetChild(i).name);
                Assert.True(PanelView.Find(go, "box_chcheng").activeSelf);
                Assert.Equal("0", PanelView.Find(PanelView.Find(go, "box_img"), "txt_value").GetComponent<UnityEngine.UI.Text>().text); // the handing pet's star
                // the role's shouhun (M2C_CHARACTER_UPDATE_ATTRIB) redraws the pair's pane (its role-change handler was never subscribed)
                var attrib = new PackCharacter.M2C_CHARACTER_UPDATE_ATTRIB();
                attrib.ch = new PackCharacter.Character();
                attrib.ch.gcid = PluginMM.role.model.role.gcid;
                attrib.ch.shouhun = 500;
                int op = (int)OpCodes_S2C.M2C_CHARACTER_UPDATE_ATTRIB;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackCharacter.M2C_CHARACTER_UPDATE_ATTRIB.GetPBMsgInfo(), attrib, op)));
                Assert.Equal("500", PanelView.Find(PanelView.Find(go, "lb_shouhun"), "lb_4").GetComponent<UnityEngine.UI.Text>().text);
                PanelView.Click(go, "btn_chcheng");
                Assert.Contains(sent, x => x.Contains("C2M_CH_PET_CHUANCHENG"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the upgrade page's exp bar of a quality-3 pet (the stand-in pets 1003 and 1004) reads the next level's exp
        // by quality from PetExpBase, which had rows for qualities 1 and 2 only: the bar showed 0% whatever the exp
        [Fact]
        public void ExpBarOfAQualityThreePetShowsItsShare()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                LoadTable(repo, "TargetBase"); // the role's peerage bonus in the pets' attributes
                LoadTable(repo, "PetExpBase");
                LoadTable(repo, "PetBreakLevBase");
                LoadTable(repo, "PetShengeBase"); // the pet pane's appearance
                GoddessPartyTests.LoadItems(repo);
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic); // the pet's rune bars empty
                PanelView.SendPets();
                var all = new M2C_CH_PET_ALLINFO_GET();
                all.arr_ch_pet = new List<ChPetSimple> { new ChPetSimple { id = 14, pet_id = 1004, level = 5 } };
                all.fight_ch_pet_id = 14;
                all.en_own_pet_num = 50;
                all.is_en_dress_bw_red_flag = false;
                all.is_free_ref_jitan_num = false;
                all.chaos_num = 0;
                all.x_pet_exp_2_1silver = 4;
                PanelView.Dispatch(M2C_CH_PET_ALLINFO_GET.GetPBMsgInfo(), all, OpCodes_S2C.M2C_CH_PET_ALLINFO_GET);
                PetMainPanel panel;
                go = PanelView.Show("petmainpanel.json", out panel);
                Assert.Equal(14, panel.GetSelectedCPid());
                var detail = new M2C_CH_PET_DETAIL_GET();
                var ch_pet = new PackChPet.ChPet();
                ch_pet.id = 14;
                ch_pet.pet_id = 1004;
                ch_pet.level = 5;
                ch_pet.max_level = 10;
                ch_pet.exp = 180;
                ch_pet.shenge_dress_orderbys = new List<int> { 0, 0, 0 };
                detail.arr_ch_pet = new List<PackChPet.ChPet> { ch_pet };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_DETAIL_GET, detail));
                Assert.Equal("50%", PanelView.Find(go, "txt_exp2").GetComponent<UnityEngine.UI.Text>().text); // 180 of level 6's 360
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }
}
}

extern alias server;
using System;
using System.IO;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Panels many features open: the item tips (DaojuTipsPanel, opened by a tap on an item box through
    // UILogic.ShowTipsEvent and PackageControl.showItemTip), the common help panel, the fight win panel, the sprite tips,
    // the number input and the attributes panel, each built from its shipped view.
    [Collection("UnityPlayerLoop")]
    public class CommonPanelsTests
    {
        [Fact]
        public void ItemTipsOfAnotherItemShowItsTitleAndIntroWithoutOwnButtons()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            // as DaojuTipsPanel.Show(equip_base, true, null) sets it up for an item box of a reward list
            var panel = new DaojuTipsPanel();
            panel.ch_item_package = EquipTipsPanel.NewFakePackItem(DB.EquipBaseMap[21010101]);
            panel.ShowShareFlag = true;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("daojutipspanel.json", panel);
                Assert.Equal("potion", PanelView.Find(go, "ItemTitleText").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("a stand-in potion", PanelView.Find(go, "desc").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(PanelView.Find(go, "tradeBtnParent").activeSelf); // not a trade good
                Assert.False(PanelView.Find(go, "share_btn").activeSelf); // an item not in the bag is not shared
                Assert.False(PanelView.Find(go, "btn1").activeSelf); // nor used
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        [Fact]
        public void HelpPanelShowsItsTextUnderTheDefaultTitle()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var panel = new CommonHelpPanel();
            panel.helpinfo = "fight_help";
            panel.anchor = UnityEngine.TextAnchor.UpperLeft;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("commonhelppanel.json", panel);
                Assert.Equal("text_help_info_title", PanelView.Find(go, "titlerichtext").GetComponent<UnityEngine.UI.Text>().text);
                var info = PanelView.Find(go, "inforichtext").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("fight_help", info.text);
                Assert.Equal(UnityEngine.TextAnchor.UpperLeft, info.alignment);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        [Fact]
        public void WinPanelWithARewardHidesItsOkButtonUntilACardIsTurned()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var param = new BehaviorWinPanel.PanelParam(); // as the baowu chip rob's won answer fills it
            param.left_nick = "Alice";
            param.right_nick = "Bob";
            param.reward_equip_id = 21010101;
            param.reward_equip_num = 2;
            param.random_group_id = 1;
            var panel = new BehaviorWinPanel();
            typeof(BehaviorWinPanel).GetField("_param", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(panel, param);
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("behaviorwinpanel.json", panel);
                Assert.Equal("Bob", PanelView.Find(go, "right_nick").GetComponent<UnityEngine.UI.Text>().text);
                Assert.True(PanelView.Find(go, "tabtable").activeSelf);
                Assert.Equal(3, PanelView.Find(go, "list_item").GetComponent<UnityEngine.UI.List>().ItemCount);
                Assert.False(PanelView.Find(go, "Button_ok").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        [Fact]
        public void SpriteTipsShowTheSpriteOfATappedBox()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.LoadEquipment();
            var panel = new SpriteTipsPanel(); // as SpriteTipsPanel.Show(-1 * id, id, 0) sets it up for a reward's box
            panel.now_equip_id = 30011001;
            panel.now_ch_equip_id = -30011001;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("spritetipspanel.json", panel);
                Assert.Equal("sprite 1", PanelView.Find(go, "title_up").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("a stand-in sprite", PanelView.Find(go, "Notes").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("equip.spirit_effect_tip", PanelView.Find(go, "Text_consume").GetComponent<UnityEngine.UI.Text>().text); // one main effect, none rolled yet
                Assert.False(PanelView.Find(go, "share_btn").activeSelf); // not the role's own sprite
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        [Fact]
        public void NumberInputKeepsItsValueInItsLimitsAndHandsItToTheConfirm()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            int sent = -1;
            var panel = new CommonNumberInputPanel(); // as the wedding hall's gold gift opens it: at least 10, at most the gold
            panel.input_min_value = 10;
            panel.input_max_value = 500;
            panel.input_init_value = 10;
            panel.fn1 = v => sent = v;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("commonnumberinputpanel.json", panel);
                var input = PanelView.Find(go, "NumberInput").GetComponent<UnityEngine.UI.NumberInput>();
                input.Value = 900;
                Assert.Equal(500, panel.GetValue());
                PanelView.Click(go, "Button1");
                Assert.Equal(500, sent);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        [Fact]
        public void NumberInputTakesATypedCount()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            int sent = -1;
            var panel = new CommonNumberInputPanel(); // as the pet list's extend opens it: 1 to 3 items
            panel.input_min_value = 1;
            panel.input_max_value = 3;
            panel.input_init_value = 1;
            panel.fn1 = v => sent = v;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("commonnumberinputpanel.json", panel);
                var field = PanelView.Find(go, "NumberInput").GetComponentInChildren<UnityEngine.UI.InputField>(true);
                field.text = "2"; // as the player types the count
                field.onEndEdit.Invoke("2");
                PanelView.Click(go, "Button1");
                Assert.Equal(2, sent);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        [Fact]
        public void NumberInputRedrawsItsTipWhenTheCountChanges()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var counts = new System.Collections.Generic.List<int>();
            var panel = new CommonNumberInputPanel(); // as a shop good's buy opens it (ShowTenUse): its tip the price of the count
            panel.input_min_value = 1;
            panel.input_max_value = 30;
            panel.input_init_value = 1;
            panel.ShowTenBuy = true;
            panel.ValueChangeCallback = (v, p) => { counts.Add(v); p.updateTip("price " + v); };
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("commonnumberinputpanel.json", panel);
                PanelView.Click(go, "tenkey2");
                Assert.Equal(11, panel.GetValue());
                Assert.Contains(11, counts);
                Assert.Equal("price 11", PanelView.Find(go, "Description").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        [Fact]
        public void PetAttribPanelListsThePetsAttributesAndItsYuanfen()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.PetBaseMap.Clear(); // pet 1001 has a yuanfen with pet 1002
            DB.ParseAndInitCsvData("PetBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetBase.xml")));
            DB.ParseAndInitCsvData("PetTianfuBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetTianfuBase.xml")));
            var pet = new entity.ChPet();
            pet.id = 11;
            pet.pet_id = 1001;
            pet.critical_hit = 120;
            pet.addi_harm_perc = 250;
            var panel = new RoleAttribPanel(); // as ShowPet sets it up for the pet info's btn_more
            panel.pet = pet;
            panel.sel_go_name = "tianfu";
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("roleattribpanel.json", panel);
                var values = new System.Collections.Generic.List<string>();
                foreach (UnityEngine.Transform row in PanelView.Find(go, "go_content").transform)
                    if (row.name == "style_one(Clone)")
                        values.Add(PanelView.Find(row.gameObject, "value_name").GetComponent<UnityEngine.UI.Text>().text);
                // the five, the two harms, the harm percent it has (none for the reduce percent it lacks)
                Assert.Equal(new[] { "120", "0", "0", "0", "0", "0", "0", "2.5%" }, values);
                var yuanfen = PanelView.Find(go, "yuanfen_item 0");
                Assert.Equal("fate 1", PanelView.Find(yuanfen, "title").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(2, PanelView.Find(yuanfen, "bw_list").GetComponent<UnityEngine.UI.List>().ItemCount); // the pet and pet 1002
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // The leave panel a scene's leave asks through (SceneControl.ShowLeaveBehaviour, e.g. the tollgate fan-pai's
        // Btn_collect): the title and the text it was handed; btnLeave leaves the scene (C2M_SCENE_MOVE_SCENE_TO_LAST).
        [Fact]
        public void LeavePanelShowsItsTitleAndTextAndLeaveMovesBack()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var panel = new BehaviourLeavePanel(); // as Show(title, desc, goal) sets it up before showing
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(BehaviourLeavePanel).GetField("_title", flags).SetValue(panel, "tollgate 1-1");
            typeof(BehaviourLeavePanel).GetField("_desc", flags).SetValue(panel, "leave?");
            var sent = new System.Collections.Generic.List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("behaviourleavepanel.json", panel);
                Assert.Equal("tollgate 1-1", PanelView.Find(go, "txtbtn").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("leave?", PanelView.Find(go, "txtcontent").GetComponent<UnityEngine.UI.Text>().text);
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "btnLeave");
                Assert.Contains(sent, x => x.Contains("C2M_SCENE_MOVE_SCENE_TO_LAST"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // The full-bar reach notice (M2C_CHITEM_BAR_FULL_REACH_NOTICE, which EquipBarModel hands to CommonEnhancePanel):
        // the new level's title, its stat and the fight gained over the old level; with no old level the old stats hide.
        [Fact]
        public void EnhancePanelShowsTheReachedLevelOverTheOldOne()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            if (DB.FullReachNoticeList.Count == 0)
                DB.ParseAndInitCsvData("FullReachNotice", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "FullReachNotice.xml")));
            UnityEngine.GameObject go = null;
            try
            {
                var panel = new CommonEnhancePanel();
                panel.EnhanceData = new PackChItemBar.M2C_CHITEM_BAR_FULL_REACH_NOTICE();
                panel.EnhanceData.type = 1;
                panel.EnhanceData.old_value = 5;
                panel.EnhanceData.new_value = 10;
                go = PanelView.Show("commonenhancepanel.json", panel);
                Assert.Equal("reach 10", PanelView.Find(go, "OldName").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("all +5", PanelView.Find(go, "OldRich").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("all +10", PanelView.Find(go, "NewName").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("150", PanelView.Find(go, "NewFight").GetComponent<UnityEngine.UI.Text>().text);
                PanelView.Hide(go);

                panel = new CommonEnhancePanel();
                panel.EnhanceData = new PackChItemBar.M2C_CHITEM_BAR_FULL_REACH_NOTICE();
                panel.EnhanceData.type = 1;
                panel.EnhanceData.old_value = 0; // no level reached before
                panel.EnhanceData.new_value = 5;
                go = PanelView.Show("commonenhancepanel.json", panel);
                Assert.False(PanelView.Find(go, "OldRich").activeSelf);
                Assert.True(PanelView.Find(go, "NewRich").activeSelf);
                Assert.Equal("100", PanelView.Find(go, "NewFight").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the sprite tips listen to the role's equipment from their init (their handler was never subscribed): an own
        // sprite's effects, asked for as the tips show, fill them when they arrive
        [Fact]
        public void SpriteTipsOfAnOwnSpriteShowItsEffectsWhenTheyArrive()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.LoadEquipment();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the tips ask for the sprite's details
            var panel = new SpriteTipsPanel(); // as SpriteTipsPanel.Show(9403, 30011001) sets it up for the role's sprite
            panel.now_equip_id = 30011001;
            panel.now_ch_equip_id = 9403;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("spritetipspanel.json", panel);
                var effects = PanelView.Find(go, "Text_consume").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("equip.spirit_effect_tip", effects.text); // not here yet
                var ch = new PackChEquip.ChEquip();
                ch.id = 9403;
                ch.equip_id = 30011001;
                ch.spirit = new PackChEquip.SpiritEffect();
                ch.spirit.m = new PackChEquip.Effects();
                ch.spirit.m.max_hp = 40;
                var info = new PackChEquip.M2C_CH_EQUIP_GET();
                info.arr_ch_equip = new System.Collections.Generic.List<PackChEquip.ChEquip> { ch };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_EQUIP_GET,
                    Wire.EncodeDecode(PackChEquip.M2C_CH_EQUIP_GET.GetPBMsgInfo(), info, (int)OpCodes_S2C.M2C_CH_EQUIP_GET)));
                Assert.NotEqual("equip.spirit_effect_tip", effects.text);
                Assert.True(PanelView.Find(go, "share_btn").activeSelf); // the role's own sprite
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.equipControl.model.ChEquipDic.Remove(9403);
                PluginApp.network = network;
            }
        }

        // the sprite tips of another role's sprite (SpriteTipsPanel with its gcid) ask for that role's equipment and
        // fill the effects when it arrives (M2C_CHARACTERS_VIEW_OTHER_CHEQUIP; the handler was never subscribed)
        [Fact]
        public void SpriteTipsOfAnotherRolesSpriteShowItsEffectsWhenTheyArrive()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.LoadEquipment();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the tips ask for the role's equipment
            var panel = new SpriteTipsPanel();
            panel.now_equip_id = 30011001;
            panel.now_ch_equip_id = 9406;
            panel.gcid = 78;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("spritetipspanel.json", panel);
                var effects = PanelView.Find(go, "Text_consume").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("equip.spirit_effect_tip", effects.text);
                var ch = new PackChEquip.ChEquipSimple { id = 9406, equip_id = 30011001, spirit = new PackChEquip.SpiritEffect() };
                ch.spirit.m = new PackChEquip.Effects();
                ch.spirit.m.max_hp = 40;
                var msg = new PackViewCharacter.M2C_CHARACTERS_VIEW_OTHER_CHEQUIP { view_gcid = 78, ch_equips = new System.Collections.Generic.List<PackChEquip.ChEquipSimple> { ch } };
                int opcode = (int)OpCodes_S2C.M2C_CHARACTERS_VIEW_OTHER_CHEQUIP;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackViewCharacter.M2C_CHARACTERS_VIEW_OTHER_CHEQUIP.GetPBMsgInfo(), msg, opcode)));
                Assert.NotEqual("equip.spirit_effect_tip", effects.text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // the item tips of a reward's box (no own buttons) could not be left: the code hides only on its buttons and
        // the view lacked MyPanel2's default btn_close, which it now carries
        [Fact]
        public void ItemTipsCloseByTheirCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var panel = new DaojuTipsPanel();
            panel.ch_item_package = EquipTipsPanel.NewFakePackItem(DB.EquipBaseMap[21010101]);
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("daojutipspanel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the sprite tips of a reward's box could not be left: the code takes only share and go-to-equip and the view
        // lacked MyPanel2's default btn_close, which it now carries
        [Fact]
        public void SpriteTipsCloseByTheirCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.LoadEquipment();
            var panel = new SpriteTipsPanel();
            panel.now_equip_id = 30011001;
            panel.now_ch_equip_id = -30011001;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("spritetipspanel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the attributes panel (the pet pane's lbl_yuanfen / btn_more) has no click of its own (its pages take theirs)
        // and its view lacked MyPanel2's default btn_close, so a player who opened it could not leave it
        [Fact]
        public void AttribPanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.PetBaseMap.Clear();
            DB.ParseAndInitCsvData("PetBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetBase.xml")));
            DB.ParseAndInitCsvData("PetTianfuBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetTianfuBase.xml")));
            var panel = new RoleAttribPanel(); // as ShowPet sets it up for the pet info's btn_more
            panel.pet = new entity.ChPet { id = 11, pet_id = 1001 };
            panel.sel_go_name = "tianfu";
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("roleattribpanel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the style-2 choice dialog as ShowCustom2 sets it up without a second-button callback (its default): BTN2 closes
        // it as BTN1 does; it did nothing, the dialog staying open
        [Fact]
        public void ChoiceDialogSecondButtonClosesItWithoutACallback()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var panel = new CommonMsgStyle2Panel();
            panel.title = "sure?";
            panel.btn1_title = "yes";
            panel.btn2_title = "no";
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("commonmsgstyle2panel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "BTN2"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the back key with no page open asks whether to quit (BaseApp.OnPressBack -> QuitGamePanel, a SimpleAlert built
        // from the player's own panels/simple_alert view): the question shows with its quit and cancel buttons
        [Fact]
        public void BackKeyWithNoPageOpenAsksWhetherToQuit()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            string data = Environment.GetEnvironmentVariable("STANDIN_DATA_DIR");
            var config = BaseApp.config;
            var sdk = App.sdk;
            mygui2.MyPanel2 quit = null;
            try
            {
                Environment.SetEnvironmentVariable("STANDIN_DATA_DIR", Path.Combine(repo, "001_Obdelor")); // the player ships its Resources there
                BaseApp.config = new UnityEngine.GameObject("config").AddComponent<BaseConfig>(); // as BaseApp's start makes it
                App.sdk = new DefaultSdk(); // as App's start makes it
                if (mygui2.UIChain.PanelList == null)
                    mygui2.UIChain.Init(); // as BaseApp's start
                BaseApp.OnPressBack();
                for (int i = 0; i < 5; i++) { UnityEngine.StandInLoop.Frame(0.02f); Task.UpdateAll(); }
                var info = mygui2.UIChain.PanelList.Find(x => x.panel.GetType().Name == "QuitGamePanel");
                Assert.NotNull(info);
                quit = (mygui2.MyPanel2)info.panel;
                Assert.True(PanelView.Find(info.go, "btn1").activeSelf); // quit
                Assert.True(PanelView.Find(info.go, "btn3").activeSelf); // cancel
                Assert.Same(quit, PanelView.ClickHides(info.go, "btn3"));
                quit = null;
            }
            finally
            {
                if (quit != null)
                    quit.Hide();
                Environment.SetEnvironmentVariable("STANDIN_DATA_DIR", data);
                BaseApp.config = config;
                App.sdk = sdk;
            }
        }
    }
}

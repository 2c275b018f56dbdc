extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackPetEvo;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Pet env (evolution cards): the server's evolution bars (the pet evolution messages) reach PetenvModel through
    // the handlers it registers in OnAppInit, as the game joins it; a bar's update replaces that bar only.
    [Collection("UnityPlayerLoop")]
    public class PetenvTests
    {
        static EvoItemBar Bar(int bar_id, int used_evo, int equip_id)
        {
            var bar = new EvoItemBar();
            bar.bar_id = bar_id;
            bar.used_evo = used_evo;
            bar.evos = new List<int> { used_evo };
            var item = new EvoItem();
            item.pos = 1;
            item.equip_id = equip_id;
            item.ch_equip_id = equip_id == 0 ? 0 : 900;
            bar.items = new List<EvoItem> { item };
            return bar;
        }

        [Fact]
        public void EvolutionBarsFromServerFillModelAndUpdatesReplaceTheirBar()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.petenv.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnPetenvUpdate += on_update;
            try
            {
                var info = new M2C_PET_EVO_GET_INFO();
                info.itembars = new List<EvoItemBar> { Bar(0, 1, 0), Bar(1, 1, 0) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_PET_EVO_GET_INFO,
                    Wire.EncodeDecode(M2C_PET_EVO_GET_INFO.GetPBMsgInfo(), info, (int)OpCodes_S2C.M2C_PET_EVO_GET_INFO)));
                Assert.Equal(1, updates);
                Assert.Equal(2, model.petbarlist.Count);

                var up = new M2C_PET_EVO_ITEM_UPDATE();
                up.update_item_bars = new List<EvoItemBar> { Bar(1, 2, 12010001) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_PET_EVO_ITEM_UPDATE,
                    Wire.EncodeDecode(M2C_PET_EVO_ITEM_UPDATE.GetPBMsgInfo(), up, (int)OpCodes_S2C.M2C_PET_EVO_ITEM_UPDATE)));
                Assert.Equal(2, updates);
                Assert.Equal(2, model.petbarlist.Count);
                Assert.Equal(1, model.petbarlist[0].used_evo);          // the other bar stays
                Assert.Equal(2, model.petbarlist[1].used_evo);
                Assert.Equal(12010001, model.petbarlist[1].items[0].equip_id);

                // the card's details (M2C_CH_EQUIP_GET, its star and score) fill EquipModel's card (EquipZBBase's pet env card)
                PanelView.LoadEquipment();
                var details = new PackChEquip.M2C_CH_EQUIP_GET();
                var ch = new PackChEquip.ChEquip();
                ch.id = 900;
                ch.equip_id = 12010001;
                ch.pet_evo = new PackChEquip.PetEvoEffect();
                ch.pet_evo.star = 3;
                ch.pet_evo.score = 40;
                details.arr_ch_equip = new List<PackChEquip.ChEquip> { ch };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_EQUIP_GET,
                    Wire.EncodeDecode(PackChEquip.M2C_CH_EQUIP_GET.GetPBMsgInfo(), details, (int)OpCodes_S2C.M2C_CH_EQUIP_GET)));
                entity.PetEvoEffect evo = PluginMM.equipControl.model.GetEquipInfo(900, 12010001).pet_evo;
                Assert.Equal(3, evo.star);
                Assert.Equal(40, evo.score);

                // a card's strengthening answer tips its failure (2185) or success (2181) and redraws the bars
                var notice_go = PanelView.Notice();
                try
                {
                    var strong = new M2C_PET_EVO_STRONG { is_suc = false };
                    PanelView.Dispatch(M2C_PET_EVO_STRONG.GetPBMsgInfo(), strong, OpCodes_S2C.M2C_PET_EVO_STRONG);
                    Assert.Equal(Lang.GetString("2185"), PanelView.Tip());
                    strong.is_suc = true;
                    PanelView.Dispatch(M2C_PET_EVO_STRONG.GetPBMsgInfo(), strong, OpCodes_S2C.M2C_PET_EVO_STRONG);
                    Assert.Equal(Lang.GetString("2181"), PanelView.Tip());
                    Assert.Equal(4, updates);
                }
                finally
                {
                    PanelView.NoticeBack(notice_go);
                }
            }
            finally
            {
                PluginMM.equipControl.model.OnRestart();
                model.OnPetenvUpdate -= on_update;
                model.petbarlist = null;
            }
        }
        // a tapped box of a pet env card not dressed (PackageControl.showItemTip: package type 21) opens PetenvTipPanel,
        // built from its shipped view: the card's title and intro, none of the dressed card's buttons; its btn_close
        // hides it
        [Fact]
        public void TipsOfAnUndressedCardShowItsTitleAndIntroWithoutButtons()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.LoadEquipment();
            Assert.Equal(21, DB.EquipBaseMap[12010001].package_type);
            var panel = new PetenvTipPanel(); // as PetenvTipPanel.ShowTip sets it up
            panel.equipid = 12010001;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("petenvtippanel.json", panel);
                Assert.Equal("petenv 1", PanelView.Find(go, "title").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("a stand-in pet env card", PanelView.Find(go, "curstar").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(PanelView.Find(go, "star_info").activeSelf);
                Assert.False(PanelView.Find(go, "upgrade").activeSelf);
                Assert.False(PanelView.Find(go, "share_btn").activeSelf);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close")); // MyPanel2's default close: its way out
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the pet env operation panel's split page (PetenvSplitLogic, `split` in petenvoperpanel.json, shown by its tab)
        // lists the bag's cards and evolution props; btn_chip_split sends the ticked ones to be
        // split (C2M_PET_EVO_SPLIT), with none ticked only a tip
        [Fact]
        public void SplitPageListsTheBagsPropsAndSendsTheTickedOnes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory)); // prop 21012001
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var bags = PluginMM.packageControl.model.packageTypeDic;
            var prop = new entity.ChItemPackage();
            prop.equip_id = 21012001;
            prop.stack_num = 2;
            bags[21] = new List<entity.ChItemPackage> { prop };
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var root = PanelView.Load("petenvoperpanel.json"); // the operation panel's view, its split page not yet shown
            var page = PanelView.Find(root, "split");
            try
            {
                var list = PanelView.Find(page, "list");
                var total = PanelView.Find(page, "total").transform.Find("num").GetComponent<UnityEngine.UI.Text>();
                PanelView.Bind(new PetenvSplitLogic(), page);
                page.SetActive(true); // as the panel's split tab (tab_split) shows it
                Assert.Equal(2, list.transform.childCount); // the prototype and the prop
                Assert.Equal(Lang.GetString("#276", 0), total.text);
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(root, "btn_chip_split");
                Assert.DoesNotContain(sent, x => x.Contains("C2M_PET_EVO_SPLIT"));
                list.transform.GetChild(1).GetComponent<UnityEngine.UI.Toggle>().isOn = true; // as a prop's tick asks, then sets
                PanelView.Click(root, "btn_chip_split");
                Assert.Contains(sent, x => x.Contains("C2M_PET_EVO_SPLIT"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(root);
                bags.Remove(21);
                PluginApp.network = network;
            }
        }

        // the pet panel's env page (PetenvLogic, `petenvlogic` in petmainpanel.json; table PetEvoBase) shows the selected
        // pet's bar: an open card slot and a closed one; an empty open slot opens PetenvSelectPanel with the bag's cards
        // of its sort (none), btn_tree PetenvTreePanel, whose tree marks the bar's used node (its buttons are named by paths)
        [Fact]
        public void EnvPageShowsTheBarsSlotsAndOpensTheCardSelectAndTree()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var bags = PluginMM.packageControl.model.packageTypeDic;
            UnityEngine.GameObject go = null, go2 = null, go3 = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                DB.PetEvoBaseList.Clear();
                DB.PetEvoBaseMap.Clear();
                DB.ParseAndInitCsvData("PetEvoBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetEvoBase.xml")));
                DB.ParseAndInitCsvData("TargetBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "TargetBase.xml"))); // the pet panel's other pages
                GoddessPartyTests.LoadItems(repo); // as DB.PostLoad_EnterGame maps them
                bags[21] = new List<entity.ChItemPackage>(); // the bag's pet env class, as its message makes it: no cards
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic); // the pet's rune bars empty
                PanelView.SendPets(); // pet 11 fights: bar 0
                var info = new M2C_PET_EVO_GET_INFO();
                info.itembars = new List<EvoItemBar> { Bar(0, 1, 0) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_PET_EVO_GET_INFO,
                    Wire.EncodeDecode(M2C_PET_EVO_GET_INFO.GetPBMsgInfo(), info, (int)OpCodes_S2C.M2C_PET_EVO_GET_INFO)));
                PetMainPanel panel;
                go = PanelView.Show("petmainpanel.json", out panel);
                Assert.True(PanelView.Find(go, "card_add1").GetComponent<UnityEngine.UI.Button>().interactable);
                Assert.False(PanelView.Find(go, "card_add2").GetComponent<UnityEngine.UI.Button>().interactable); // sort 0: closed

                PanelView.Click(go, "card_add1");
                var select = (PetenvSelectPanel)typeof(PetenvControl).GetField("m_selectpanel", flags).GetValue(PluginMM.petenv);
                Assert.Empty(select.alllist);
                var shown = new PetenvSelectPanel();
                shown.alllist = select.alllist; // as the control hands it
                go2 = PanelView.Show("petenvselectpanel.json", shown);
                Assert.True(PanelView.Find(go2, "emptyobj").activeSelf);

                PanelView.Click(go, "btn_tree");
                var tree = new PetenvTreePanel();
                tree.cur_barid = ((PetenvTreePanel)typeof(PetenvControl).GetField("m_treepanel", flags).GetValue(PluginMM.petenv)).cur_barid;
                go3 = PanelView.Show("petenvtreepanel.json", tree);
                Assert.True(PanelView.Find(go3, "PetEvoItem1").GetComponent<UnityEngine.UI.Toggle>().isOn);
                Assert.True(PanelView.Find(go3, "EvoSelect").activeSelf);  // node 1 is the bar's used one
                Assert.False(PanelView.Find(go3, "ChangeButton").activeSelf);
            }
            finally
            {
                if (go2 != null)
                    UnityEngine.Object.DestroyImmediate(go2);
                if (go3 != null)
                    UnityEngine.Object.DestroyImmediate(go3);
                PanelView.Hide(go);
                bags.Remove(21);
                PluginMM.petenv.model.petbarlist = null;
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // a card PetenvControl.ShowSelectPanel lists without its details (GetEquipInfo gave none: ch_info null): its tap
        // hands the card's ch_equip_id to the select's callback
        [Fact]
        public void SelectPanelTakesATappedCardWithoutDetails()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var card = new PetenvSelectInfo();
            card.base_info = DB.EquipBaseMap[21010101];
            card.ch_equipid = 900;
            card.num = 1;
            int taken = 0;
            var panel = new PetenvSelectPanel();
            panel.alllist = new List<PetenvSelectInfo> { card };
            panel.callback = (equip_id, ch_equip_id) => taken = ch_equip_id;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("petenvselectpanel.json", panel);
                var item = PanelView.Find(go, "itemlist").GetComponent<UnityEngine.UI.List>().GetItem(0);
                PanelView.Click(item, "equipbox");
                Assert.Equal(900, taken);
            }
            finally
            {
                if (go != null)
                    UnityEngine.Object.DestroyImmediate(go);
            }
        }

        // PetenvTreePanel's advance page (m_advance, node `advance`: a tab page that starts hidden) draws the advance tree
        // (nodes past 11, in PetTreeBox) with the logic_type the panel now gives it as it inits, as the prefab did
        [Fact]
        public void TreePanelsAdvancePageDrawsTheAdvanceNodes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            UnityEngine.GameObject go = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                DB.PetEvoBaseList.Clear();
                DB.PetEvoBaseMap.Clear();
                DB.ParseAndInitCsvData("PetEvoBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetEvoBase.xml"))
                    + "12,0,\"[2]\",\"[]\",\"[1201,1201]\",\"{}\",12,tree 12,1,0\n"); // an advance node of the fight bar
                var info = new M2C_PET_EVO_GET_INFO();
                info.itembars = new List<EvoItemBar> { Bar(0, 1, 0) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_PET_EVO_GET_INFO,
                    Wire.EncodeDecode(M2C_PET_EVO_GET_INFO.GetPBMsgInfo(), info, (int)OpCodes_S2C.M2C_PET_EVO_GET_INFO)));
                go = PanelView.Show("petenvtreepanel.json", new PetenvTreePanel());
                var advance = PanelView.Find(go, "advance");
                advance.SetActive(true); // its tab chosen
                Assert.True(PanelView.Find(advance, "PetTreeBox").activeSelf);
                Assert.False(PanelView.Find(advance, "PetTreeViewBox").activeSelf);
                Assert.True(PanelView.Find(advance, "PetEvoItem12").GetComponent<UnityEngine.UI.Toggle>().isOn);
            }
            finally
            {
                if (go != null)
                    UnityEngine.Object.DestroyImmediate(go);
                PluginMM.petenv.model.petbarlist = null;
                DB.PetEvoBaseList.RemoveAll(x => x.id == 12);
                DB.PetEvoBaseMap.Remove(12);
            }
        }

        // a card dressed in the env page's slot shows its star once its details (M2C_CH_EQUIP_GET, which the page's
        // draw asks for) arrive: the page's item-details handler was never subscribed
        [Fact]
        public void EnvPageShowsADressedCardsStarWhenItsDetailsArrive()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var bags = PluginMM.packageControl.model.packageTypeDic;
            UnityEngine.GameObject go = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                DB.PetEvoBaseList.Clear();
                DB.PetEvoBaseMap.Clear();
                DB.ParseAndInitCsvData("PetEvoBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetEvoBase.xml")));
                DB.ParseAndInitCsvData("TargetBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "TargetBase.xml")));
                GoddessPartyTests.LoadItems(repo);
                PanelView.LoadEquipment(); // pet env card 12010001
                bags[21] = new List<entity.ChItemPackage>(); // the bag's pet env class, as its message makes it: no cards
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic);
                PanelView.SendPets(); // pet 11 fights: bar 0
                var info = new M2C_PET_EVO_GET_INFO();
                info.itembars = new List<EvoItemBar> { Bar(0, 1, 12010001) }; // card 900 in slot 1
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_PET_EVO_GET_INFO,
                    Wire.EncodeDecode(M2C_PET_EVO_GET_INFO.GetPBMsgInfo(), info, (int)OpCodes_S2C.M2C_PET_EVO_GET_INFO)));
                PetMainPanel panel;
                go = PanelView.Show("petmainpanel.json", out panel);
                var star = PanelView.Find(PanelView.Find(go, "card_add1"), "Mask_star");
                Assert.False(star.activeSelf); // no details yet
                var details = new PackChEquip.M2C_CH_EQUIP_GET();
                var ch = new PackChEquip.ChEquip();
                ch.id = 900;
                ch.equip_id = 12010001;
                ch.pet_evo = new PackChEquip.PetEvoEffect();
                ch.pet_evo.star = 3;
                ch.pet_evo.score = 40;
                details.arr_ch_equip = new List<PackChEquip.ChEquip> { ch };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_EQUIP_GET,
                    Wire.EncodeDecode(PackChEquip.M2C_CH_EQUIP_GET.GetPBMsgInfo(), details, (int)OpCodes_S2C.M2C_CH_EQUIP_GET)));
                Assert.True(star.activeSelf);
                Assert.Equal("3", PanelView.Find(star, "txt_num_star").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                bags.Remove(21);
                PluginMM.equipControl.model.OnRestart();
                PluginMM.petenv.model.petbarlist = null;
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // PetenvUpdateLogic (PetenvOperPanel's upgrade page: not in the panel's view, as its children only hidden strings
        // name and its show stops at them; the test binds it to a node of its own): a
        // break-through answer (M2C_PET_EVO_TUPO) while the page shows plays its effect on the page (tuporesp, never
        // subscribed; the effect's name is a hidden string). Its show stops at its children
        [Fact]
        public void BreakThroughAnswerPlaysTheEffectOnTheUpgradePage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.Ready();
            var root = PanelView.Node(null, "m_update");
            root.SetActive(false);
            var page = new PetenvUpdateLogic();
            PanelView.Bind(page, root);
            try
            {
                root.SetActive(true);
                Assert.False(BaseApp.simpleEffect.HasEffect(root.transform));
                var msg = new M2C_PET_EVO_TUPO();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_PET_EVO_TUPO, msg)); // as decoded
                Assert.True(BaseApp.simpleEffect.HasEffect(root.transform));
            }
            finally
            {
                BaseApp.simpleEffect.ClearEffect(root.transform);
                UnityEngine.Object.DestroyImmediate(root);
            }
        }
    }
}

extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackChPet;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Pets: the server's pet list (M2C_CH_PET_ALLINFO_GET) reaches PetModel through the game's codec and OpcodeMap;
    // the fight and heti answers move the pets between the bars.
    [Collection("UnityPlayerLoop")]
    public class PetTests
    {
        static ChPetSimple Pet(int id, int pet_id, byte level)
        {
            var p = new ChPetSimple();
            p.id = id;
            p.pet_id = pet_id;
            p.level = level;
            return p;
        }

        static void SendAllInfo()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.PetBaseMap.Clear();
            DB.ParseAndInitCsvData("PetBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetBase.xml")));
            var msg = new M2C_CH_PET_ALLINFO_GET();
            msg.arr_ch_pet = new List<ChPetSimple> { Pet(11, 1001, 5), Pet(12, 1002, 9) };
            msg.fight_ch_pet_id = 12;
            msg.en_own_pet_num = 50;
            msg.is_en_dress_bw_red_flag = false;
            msg.is_free_ref_jitan_num = false;
            msg.chaos_num = 0;
            msg.x_pet_exp_2_1silver = 4;
            PanelView.Dispatch(M2C_CH_PET_ALLINFO_GET.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_CH_PET_ALLINFO_GET);
        }

        [Fact]
        public void PetListFromServerFillsModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.pet.model;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the pets' listeners ask for their own data
            int updates = 0;
            Action on_update = () => updates++;
            model.OnPetsListUpdate += on_update;
            try
            {
                SendAllInfo();
                Assert.Equal(1, updates);
                Assert.Equal(2, model.PetsList.Count);
                Assert.Equal(50, model.en_own_pet_num);
                Assert.Equal(12, model.FightCPid);
                Assert.Equal(1002, model.PetsDict[12].pet_id);
                Assert.Equal(9, model.PetsDict[12].level);
                Assert.Equal(1500, model.PetsDict[12].fight_capacity); // not sent: the PetBase row's
                Assert.Equal(0, PluginMM.pet.GetBarId(12));           // the fighting pet's bar
            }
            finally
            {
                model.OnPetsListUpdate -= on_update;
                model.OnRestart();
                PluginApp.network = network;
            }
        }

        [Fact]
        public void FightAndHetiAnswersMoveThePetsBetweenBars()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.pet.model;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the pets' listeners ask for their own data
            try
            {
                SendAllInfo();
                model.InitJihuoYuanfenBases(); // as the pet equip bar's arrival does (PetControl.OnPetEquipBarInit)
                var fight = new M2C_CH_PET_SET_FIGHT_PET();
                fight.ch_pet_id = 11;
                PanelView.Dispatch(M2C_CH_PET_SET_FIGHT_PET.GetPBMsgInfo(), fight, OpCodes_S2C.M2C_CH_PET_SET_FIGHT_PET);
                Assert.Equal(11, model.FightCPid);
                Assert.Equal(0, PluginMM.pet.GetBarId(11));

                var other = new M2C_CH_PET_OTHER_INFO_UPDATE();
                other.heti_ch_pet_ids = new List<int> { 12 };
                PanelView.Dispatch(M2C_CH_PET_OTHER_INFO_UPDATE.GetPBMsgInfo(), other, OpCodes_S2C.M2C_CH_PET_OTHER_INFO_UPDATE);
                Assert.Equal(new List<int> { 12, 0 }, model.HeTiCPids); // one heti pet: the second place stays empty
                Assert.Equal(1, PluginMM.pet.GetBarId(12));
                Assert.Equal(11, model.FightCPid);                       // not sent: kept
            }
            finally
            {
                model.OnRestart();
                PluginApp.network = network;
            }
        }

        // pet info panels opened from other panels, built from their shipped views: SingePetInfoPanel (the lineup's
        // fight-select list) hands itself to its info pane, which shows the pet it was opened with; PetTianfuEffectPanel
        // (the huanhua page's help) lists the pet's tianfu from PetBase's huanhua_tianfu_ids and PetTianfuBase
        [Fact]
        public void PetInfoAndTianfuPanelsShowThePetTheyAreOpenedWith()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the info pane asks for the pet's detail
            UnityEngine.GameObject go = null, go2 = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                DB.ParseAndInitCsvData("TargetBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "TargetBase.xml")));
                GoddessPartyTests.LoadItems(repo); // the pages' item boxes
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic); // the pet's rune bars empty
                PanelView.SendPets();
                entity.ChPet pet = PluginMM.pet.model.PetsDict[11];
                var info = new SingePetInfoPanel();
                typeof(SingePetInfoPanel).GetField("_cur_show_cpet", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(info, pet); // as ShowPetInfo hands it the pet before it shows
                go = PanelView.Show("singepetinfopanel.json", info);
                Assert.Equal("pet 1001", PanelView.Find(go, "txt_pet_name").GetComponent<UnityEngine.UI.Text>().text);

                var tianfu = new PetTianfuEffectPanel();
                tianfu.cur_ch_pet = pet; // as PetStrongControl.ShowTianfuEffectPanel hands it the pet
                go2 = PanelView.Show("pettianfueffectpanel.json", tianfu);
                Assert.Contains("tianfu 1", PanelView.Find(go2, "word").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                if (go2 != null)
                    UnityEngine.Object.DestroyImmediate(go2);
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // a tianfu's percent (#1%# in its intro, the table's effect_value1 a fraction) shows the percent the table holds:
        // 0.29 showed 28% (the fraction times 100 was cut to an int, 28.999...)
        [Fact]
        public void TianfuPanelShowsTheTablesPercent()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic);
                PanelView.SendPets();
                DB.PetTianfuBaseMap[1].effect_value1 = 0.29; // pet 1001's tianfu, intro "max hp +#1%#%"
                var tianfu = new PetTianfuEffectPanel();
                tianfu.cur_ch_pet = PluginMM.pet.model.PetsDict[11];
                go = PanelView.Show("pettianfueffectpanel.json", tianfu);
                Assert.Contains("max hp +29%", PanelView.Find(go, "word").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                if (go != null)
                    UnityEngine.Object.DestroyImmediate(go);
                DB.PetTianfuBaseMap[1].effect_value1 = 0.05;
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // another role's pet info (ShowPetInfo with the role's gcid, as the top-1 page's pet taps open it) redraws with
        // that role's pet when the role's answer (B2C_CHARACTERS_VIEW_OTHER) or the pet's (_VIEW_OTHER_CHPET) arrives;
        // the handler was never subscribed (nor to the pet's answer)
        [Fact]
        public void OtherRolesPetInfoShowsTheirPetWhenTheRoleArrives()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                GoddessPartyTests.LoadItems(repo);
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic);
                DB.PetShengeBaseList.Clear(); // the other pet's appearance: the first shenge of its sort
                DB.ParseAndInitCsvData("PetShengeBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetShengeBase.xml")));
                PanelView.SendPets();
                var info = new SingePetInfoPanel();
                info.gcid = 90419;
                typeof(SingePetInfoPanel).GetField("_cur_show_cpet", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(info, PluginMM.pet.model.PetsDict[11]);
                go = PanelView.Show("singepetinfopanel.json", info);
                var name = PanelView.Find(go, "txt_pet_name").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("pet 1001", name.text);
                var msg = new PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER();
                msg.character_simple = new PackViewCharacter.ChSimple { gcid = 90419, id = 1, nick = "Bob", prof = 1 };
                msg.item_simple = new PackViewCharacter.ChItemSimple { size = 0, full_jl_level = 0, reach_jewel_lev = 0, reach_strong_lev = 0 };
                msg.item_simple.items = new List<PackChItemBar.ChItemBar>();
                msg.item_simple.item_strongs = new List<PackChItemBar.ChItemStrong>();
                msg.title_id = 0;
                msg.bs_now_suit_id = 0;
                msg.fight_chPet = new PackChPet.ChPet { id = 11, pet_id = 1002 };
                msg.fight_chPet.shenge_dress_orderbys.AddRange(new[] { 0, 0, 0 }); // no shenge dressed in its three places
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_CHARACTERS_VIEW_OTHER, msg)); // as decoded (OtherRoleTests)
                Assert.Equal("pet 1002", name.text);
                var pet = new PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER_CHPET(); // the answer to the pet ask its opener sends
                pet.view_gcid = 90419;
                pet.ch_pet = new PackChPet.ChPet { id = 11, pet_id = 1003 };
                pet.ch_pet.shenge_dress_orderbys.AddRange(new[] { 0, 0, 0 });
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_CHARACTERS_VIEW_OTHER_CHPET, pet));
                Assert.Equal("pet 1003", name.text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // a new pet (M2C_CH_PET_ADD) of the fighting star pet's sort with a higher aptitude (PetBase 1004 over 1002) is
        // one to hand the star on to: PetStrongControl shows PetNotifyPanel with it; built from its shipped view, its
        // Confirm opens the chuancheng panel with the two pets
        [Fact]
        public void BetterNewPetShowsTheNotifyWhoseConfirmOpensChuancheng()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            UnityEngine.GameObject go = null;
            try
            {
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic); // the pets' rune bars empty
                SendAllInfo(); // pet 12 (1002) fights
                PluginMM.pet.model.PetsDict[12].star = 1;
                var add = new M2C_CH_PET_ADD();
                add.ch_pet = new ChPet();
                add.ch_pet.id = 14;
                add.ch_pet.pet_id = 1004;
                add.ch_pet.level = 1;
                PanelView.Dispatch(M2C_CH_PET_ADD.GetPBMsgInfo(), add, OpCodes_S2C.M2C_CH_PET_ADD);
                var shown = (PetNotifyPanel)typeof(PetStrongControl).GetField("_pet_notify_panel", flags).GetValue(PluginMM.pet_strong_ctrl);
                Assert.Equal(14, shown.Petinfo.id);

                var panel = new PetNotifyPanel();
                panel.Petinfo = shown.Petinfo;       // as the control hands them
                panel.CallBackFun = shown.CallBackFun;
                go = PanelView.Show("petnotifypanel.json", panel);
                Assert.True(PanelView.Find(go, "img_icon").activeSelf);
                PanelView.Click(go, "Confirm");
                var chcheng = (PetChchengPanel)typeof(PetStrongControl).GetField("_pet_chcheng_panel", flags).GetValue(PluginMM.pet_strong_ctrl);
                Assert.Equal("14|12", chcheng.sel_cpids);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // a second better pet (with a star, so the player does not own two unstarred 1004s) while the notify is on screen:
        // PetStrongControl set the pet and then showed the panel again, whose hide (OnHide) cleared it, so the notify
        // came back empty and its Confirm opened nothing (GetChchengForBetterCPet error :: ch_pet == null)
        [Fact]
        public void NotifyShownAgainKeepsItsPet()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as BaseApp's start: the panel hides as it shows again
            var panel = (PetNotifyPanel)typeof(PetStrongControl).GetField("_pet_notify_panel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(PluginMM.pet_strong_ctrl);
            var task = typeof(mygui2.MyPanel2).GetField("_task", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            UnityEngine.GameObject go = null;
            try
            {
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic); // the pets' rune bars empty
                SendAllInfo(); // pet 12 (1002) fights
                PluginMM.pet.model.PetsDict[12].star = 1;
                foreach (int id in new[] { 14, 15 })
                {
                    var add = new M2C_CH_PET_ADD();
                    add.ch_pet = new ChPet();
                    add.ch_pet.id = id;
                    add.ch_pet.pet_id = 1004;
                    add.ch_pet.level = 1;
                    add.ch_pet.star = (short)(id == 15 ? 1 : 0);
                    PanelView.Dispatch(M2C_CH_PET_ADD.GetPBMsgInfo(), add, OpCodes_S2C.M2C_CH_PET_ADD);
                    if (id == 14)
                    {
                        ((Task)task.GetValue(panel)).Stop(); // its view loaded: the panel on screen
                        go = PanelView.Show("petnotifypanel.json", panel);
                    }
                }
                Assert.NotNull(panel.Petinfo); // what the notify shows again
                Assert.Equal(14, panel.Petinfo.id);
            }
            finally
            {
                panel.Hide();
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the pet panel's info pane (PetBasicInfoUILogic) redraws its pet when the pet's detail arrives (PetModel's
        // OnPetUpdate), e.g. the fight capacity the list push does not carry
        [Fact]
        public void InfoPaneShowsThePetsDetailWhenItArrives()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                DB.ParseAndInitCsvData("TargetBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "TargetBase.xml")));
                GoddessPartyTests.LoadItems(repo); // the pages' item boxes
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic); // the pet's rune bars empty
                PanelView.SendPets();
                PetMainPanel panel;
                go = PanelView.Show("petmainpanel.json", out panel);
                var fc = PanelView.Find(PanelView.Find(go, "pet_basic_logic"), "art_fight_capacity").GetComponent<UnityEngine.UI.ArtNumber>();
                Assert.Equal(1200, fc.Value); // the table's until the detail comes
                var detail = new M2C_CH_PET_DETAIL_GET();
                var ch_pet = new PackChPet.ChPet();
                ch_pet.id = 11;
                ch_pet.pet_id = 1001;
                ch_pet.fight_capacity = 777;
                detail.arr_ch_pet = new List<PackChPet.ChPet> { ch_pet };
                PanelView.Dispatch(M2C_CH_PET_DETAIL_GET.GetPBMsgInfo(), detail, OpCodes_S2C.M2C_CH_PET_DETAIL_GET);
                Assert.Equal(777, fc.Value);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // a scene's resource pack takes the fight pet's skill (SceneResPack.AddPet, at every scene move once the fight
        // pet's detail came): the stand-in pets named skill 0, which SkillBase has not, so no scene move finished
        [Fact]
        public void SceneMoveTakesTheFightPetsSkill()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                DB.ParseAndInitCsvData("SkillBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "SkillBase.xml")));
                PanelView.SendPets(); // pet 11 (1001) fights
                var detail = new M2C_CH_PET_DETAIL_GET();
                var ch_pet = new PackChPet.ChPet();
                ch_pet.id = 11;
                ch_pet.pet_id = 1001;
                detail.arr_ch_pet = new List<PackChPet.ChPet> { ch_pet };
                PanelView.Dispatch(M2C_CH_PET_DETAIL_GET.GetPBMsgInfo(), detail, OpCodes_S2C.M2C_CH_PET_DETAIL_GET);
                PanelView.Ready(); // the bundles, as BaseApp's start makes them
                DB.ParseAndInitCsvData("SceneBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "SceneBase.xml")));
                new SceneResPack(DB.SceneBaseMap[10021], false, false).AddPet(PluginMM.pet.model.GetFightPet(false)); // the newcomer village
            }
            finally
            {
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the bag's answer (handed on decoded: its field names are hidden strings) redraws the pet panel's chaos page's
        // stone count and the huanhua page's huanjing count (their bag handlers were never subscribed)
        [Fact]
        public void ChaosAndHuanhuaPagesCountTheStonesWhenTheBagArrives()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                DB.ParseAndInitCsvData("TargetBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "TargetBase.xml")));
                DB.PackageTypeList.Clear(); // the bag's classes
                DB.ParseAndInitCsvData("PackageType", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PackageType.xml")));
                GoddessPartyTests.LoadItems(repo); // chaos stone 21010002, huanjing 21010014
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic); // the pet's rune bars empty
                PanelView.SendPets();
                PetMainPanel panel;
                go = PanelView.Show("petmainpanel.json", out panel);
                var have = PanelView.Find(go, "lbl_num_have").GetComponent<UnityEngine.UI.Text>();
                var huanjing = PanelView.Find(go, "lable_equip").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("", have.text);
                Assert.StartsWith("<color=\"Small_U_W\">0<", huanjing.text);
                var bag = new PackChItemPackage.M2C_CHITEM_PACKAGE_GET();
                bag.items = new List<PackChItemPackage.ItemPackage>();
                foreach (int[] it in new[] { new[] { 21010002, 3 }, new[] { 21010014, 2 } })
                {
                    var item = new PackChItemPackage.ItemPackage();
                    item.order_by = (short)(it[0] % 100);
                    item.equip_id = it[0];
                    item.ch_equip_id = -it[0];
                    item.stack_num = it[1];
                    bag.items.Add(item);
                }
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, bag));
                Assert.Equal("3", have.text);
                Assert.StartsWith("<color=\"Small_U_W\">2<", huanjing.text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.packageControl.model.OnRestart();
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the pet panel's chip page (PetChipLogic, pet_chip_logic in the pet panel's view, shown by its tab tab_pet_chip):
        // it lists the bag's pet chips (class 10) with their titles
        [Fact]
        public void ChipPageListsTheBagsChips()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory)); // the pet chip 24010001
            var classes = PluginMM.packageControl.model.packageTypeDic;
            List<entity.ChItemPackage> saved;
            classes.TryGetValue(10, out saved);
            classes[10] = new List<entity.ChItemPackage> { new entity.ChItemPackage { equip_id = 24010001, ch_equip_id = -24010001, stack_num = 3 } };
            var made = new HashSet<int>();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the bag's listeners ask for their data
            var root = PanelView.Load("petmainpanel.json"); // the pet panel's view, its chip page not yet shown
            var page = PanelView.Find(root, "pet_chip_logic");
            var list = PanelView.Find(page, "list").GetComponent<UnityEngine.UI.List>();
            try
            {
                PanelView.Bind(new PetChipLogic(), page);
                page.SetActive(true); // as its tab (tab_pet_chip) shows it
                Assert.Equal(1, list.ItemCount);
                Assert.StartsWith("chip ", list.GetItem(0).transform.Find("Text_Title").GetComponent<UnityEngine.UI.Text>().text);

                // a bag update with a second chip redraws the shown page (its handler, never subscribed, listens from
                // its init); handed on as decoded: the update's field names are hidden strings
                var chip = new PackChItemPackage.ItemPackage();
                chip.order_by = 901;
                chip.equip_id = 24010001;
                chip.ch_equip_id = -24010002;
                chip.stack_num = 2;
                var update = new PackChItemPackage.M2C_CHITEM_PACKAGE_UPDATE();
                update.items = new List<PackChItemPackage.ItemPackage> { chip };
                foreach (int t in new[] { 6, 9, 12, 13, 17, 19 }) // the classes the red flags read, as the bag's first answer makes them
                    if (!classes.ContainsKey(t) && made.Add(t))
                        classes[t] = new List<entity.ChItemPackage>();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_UPDATE, update));
                Assert.Equal(2, list.ItemCount);
            }
            finally
            {
                PluginMM.packageControl.model.packageDic.Remove(901);
                foreach (int t in made)
                    classes.Remove(t);
                PluginApp.network = network;
                if (saved != null)
                    classes[10] = saved;
                else
                    classes.Remove(10);
                PanelView.Hide(root);
            }
        }

        // the lineup panel's pet list (PetListZhRongLogic) listens to the pet list from its init (its handler was never
        // subscribed): the fight pet called back by the server leaves the shown list's fight slot empty, and a click on it
        // opens the fight select
        [Fact]
        public void LineupListRedrawsWhenTheFightPetLeaves()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the lineup asks for its pets' data
            UnityEngine.GameObject go = null;
            try
            {
                PanelView.SendPets();
                PetZhRongMainPanel panel;
                go = PanelView.Show(out panel);
                var slot = PanelView.Find(go, "pet_box_0");
                Assert.Equal(11, ((entity.ChPet)mygui_ext.GetData(slot)).id);
                var other = new M2C_CH_PET_OTHER_INFO_UPDATE();
                other.fight_ch_pet_id = 0;
                PanelView.Dispatch(M2C_CH_PET_OTHER_INFO_UPDATE.GetPBMsgInfo(), other, OpCodes_S2C.M2C_CH_PET_OTHER_INFO_UPDATE);
                Assert.Equal(0, ((entity.ChPet)mygui_ext.GetData(slot)).pet_id);
                Assert.True(slot.transform.Find("FuncMark").gameObject.activeSelf); // the empty slot's mark
                // a click on the marked slot (its toggle's name starts with the list's prefix) opens the fight select
                PanelView.Click(go, "Pet_Text_Soul_Item_Name_Meng");
                Assert.Equal(PetFightHtSelPanel.SelType.FIGHT, PluginMM.petEquipControl.fight_ht_sel_panel.sel_type);
            }
            finally
            {
                PluginMM.petEquipControl.fight_ht_sel_panel = null;
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the fight select (PetFightHtSelPanel: the lineup's btn_range, or a tap on an empty fight slot) has no close of
        // its own: MyPanel2's default btn_close hides it (with no other pet that can fight it could not be left at all)
        [Fact]
        public void FightSelectCloses()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the lineup asks for its pets' data
            var role = PluginMM.role.model.role;
            UnityEngine.GameObject go = null, sel_go = null;
            try
            {
                PanelView.SendPets();
                PetZhRongMainPanel panel;
                go = PanelView.Show(out panel);
                PluginMM.petEquipControl._main_panel = panel; // the lineup the select was opened from
                var sel = new PetFightHtSelPanel();
                sel.sel_type = PetFightHtSelPanel.SelType.FIGHT;
                sel_go = PanelView.Show("petfighthtselpanel.json", sel);
                Assert.Equal(0, PanelView.Find(sel_go, "List").GetComponent<UnityEngine.UI.List>().ItemCount); // only the fight pet
                Assert.Same(sel, PanelView.ClickHides(sel_go, "btn_close"));
            }
            finally
            {
                PluginMM.petEquipControl._main_panel = null;
                if (sel_go != null)
                    UnityEngine.Object.DestroyImmediate(sel_go);
                PanelView.Hide(go);
                PluginMM.role.model.role = role;
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the pet panel's list (PetListUILogic) redraws on the pet equip bars, a quality rise, the auto-select setting's
        // answer and a bag change (its handlers were never subscribed): each pet added here unannounced shows on the next one
        [Fact]
        public void PetPanelListRedrawsOnEquipBarsQualityAndAutoSelect()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            var model = PluginMM.pet.model;
            var made = new HashSet<int>();
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                DB.ParseAndInitCsvData("TargetBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "TargetBase.xml")));
                GoddessPartyTests.LoadItems(repo); // the pages' item boxes
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic);
                PanelView.SendPets();
                PetMainPanel panel;
                go = PanelView.Show("petmainpanel.json", out panel);
                var list = PanelView.Find(go, "my_list_ui").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(1, list.ItemCount);
                model.PetsList.Add(model.PetsDict[12] = new entity.ChPet { id = 12, pet_id = 1001, level = 3 });
                var bar = new PackChPetEquip.PetBaowuItemBar { pet_equip_bar_id = 0, size = 6, items = new List<PackChPetEquip.PetBaowuItem>() };
                var bars = new PackChPetEquip.M2C_CH_PET_EQUIP_BW_GET { pet_equip_bawowu = new List<PackChPetEquip.PetBaowuItemBar> { bar } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_GET,
                    Wire.EncodeDecode(PackChPetEquip.M2C_CH_PET_EQUIP_BW_GET.GetPBMsgInfo(), bars, (int)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_GET)));
                Assert.Equal(2, list.ItemCount);
                model.PetsList.Add(model.PetsDict[13] = new entity.ChPet { id = 13, pet_id = 1001, level = 2 });
                // handed on as decoded: the quality answer's field names are hidden strings
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_UP_QUALITY, new M2C_CH_PET_UP_QUALITY { cpid = 13, pet_id = 1001 }));
                Assert.Equal(3, list.ItemCount);
                model.PetsList.Add(model.PetsDict[14] = new entity.ChPet { id = 14, pet_id = 1001, level = 1 });
                var autosel = new M2C_CH_PET_UP_AUTOSEL_SET { up_autosel_set = new List<int> { 1 } };
                PanelView.Dispatch(M2C_CH_PET_UP_AUTOSEL_SET.GetPBMsgInfo(), autosel, OpCodes_S2C.M2C_CH_PET_UP_AUTOSEL_SET);
                Assert.Equal(4, list.ItemCount);
                model.PetsList.Add(model.PetsDict[15] = new entity.ChPet { id = 15, pet_id = 1001, level = 1 });
                var bag = new PackChItemPackage.M2C_CHITEM_PACKAGE_GET();
                bag.size_show = 60; // the role's bag as it logs in, then a change in it
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, bag));
                foreach (int t in new[] { 6, 9, 10, 12, 13, 17, 19 }) // the classes the red flags read, as the bag's answer makes them
                    if (!PluginMM.packageControl.model.packageTypeDic.ContainsKey(t) && made.Add(t))
                        PluginMM.packageControl.model.packageTypeDic[t] = new List<entity.ChItemPackage>();
                var change = new PackChItemPackage.M2C_CHITEM_PACKAGE_UPDATE();
                change.items = new List<PackChItemPackage.ItemPackage>();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_UPDATE, change));
                Assert.Equal(5, list.ItemCount);
            }
            finally
            {
                PanelView.Hide(go);
                model.OnRestart();
                PluginMM.petEquipControl.model.OnRestart();
                foreach (int t in made)
                    PluginMM.packageControl.model.packageTypeDic.Remove(t);
                PluginApp.network = network;
            }
        }

        // the lineup panel's list (PetListZhRongLogic) redraws on the pet equip bars' arrival and its info pane
        // (PetBasicInfoUILogic) on the fight info, both on a bar's change (handlers never subscribed; here the list does
        // not reselect)
        [Fact]
        public void LineupListAndInfoPaneRedrawOnEquipBarsAndFightInfo()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            var model = PluginMM.pet.model;
            try
            {
                PanelView.SendPets();
                PetZhRongMainPanel panel;
                go = PanelView.Show(out panel);
                var fc = PanelView.Find(PanelView.Find(go, "zhenrong_logic"), "art_fight_capacity").GetComponent<UnityEngine.UI.ArtNumber>();
                Assert.NotEqual(777, fc.Value);
                model.PetsDict[11].fight_capacity = 777; // unannounced
                PanelView.Dispatch(M2C_CH_PET_OTHER_INFO_UPDATE.GetPBMsgInfo(), new M2C_CH_PET_OTHER_INFO_UPDATE { en_own_pet_num = 50 }, OpCodes_S2C.M2C_CH_PET_OTHER_INFO_UPDATE);
                Assert.Equal(777, fc.Value);
                var fresh = new entity.ChPet { id = 11, pet_id = 1001, level = 7, fight_capacity = 776 };
                model.PetsList[model.PetsList.IndexOf(model.PetsDict[11])] = model.PetsDict[11] = fresh;
                var bar = new PackChPetEquip.PetBaowuItemBar { pet_equip_bar_id = 0, size = 6, items = new List<PackChPetEquip.PetBaowuItem>() };
                var bars = new PackChPetEquip.M2C_CH_PET_EQUIP_BW_GET { pet_equip_bawowu = new List<PackChPetEquip.PetBaowuItemBar> { bar } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_GET,
                    Wire.EncodeDecode(PackChPetEquip.M2C_CH_PET_EQUIP_BW_GET.GetPBMsgInfo(), bars, (int)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_GET)));
                Assert.Equal(776, fc.Value);
                Assert.Same(fresh, mygui_ext.GetData(PanelView.Find(go, "pet_box_0")));
                // a bar's change (here an unpacked baowu) redraws the info pane and the list (handlers never subscribed)
                panel.GetSelectedChPet().fight_capacity = 778;
                var unpack = new PackChPetEquip.M2C_CH_PET_EQUIP_BW_UNPACK { pet_equip_bar_id = 0, equip_sort_id = 1031 };
                PanelView.Dispatch(PackChPetEquip.M2C_CH_PET_EQUIP_BW_UNPACK.GetPBMsgInfo(), unpack, OpCodes_S2C.M2C_CH_PET_EQUIP_BW_UNPACK);
                Assert.Equal(778, fc.Value);
                var fresh2 = new entity.ChPet { id = 11, pet_id = 1001, level = 8 };
                model.PetsList[model.PetsList.IndexOf(model.PetsDict[11])] = model.PetsDict[11] = fresh2;
                PanelView.Dispatch(PackChPetEquip.M2C_CH_PET_EQUIP_BW_UNPACK.GetPBMsgInfo(), unpack, OpCodes_S2C.M2C_CH_PET_EQUIP_BW_UNPACK);
                Assert.Same(fresh2, mygui_ext.GetData(PanelView.Find(go, "pet_box_0")));
            }
            finally
            {
                PanelView.Hide(go);
                model.OnRestart();
                PluginMM.petEquipControl.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the pet panel's extend button (up_pet_box_num_btn) offers the extension items up to the 300 pets' cap, rounded
        // up: at 288 of 300 with 5-pet items (the stand-in 21010601) three, where the quotient was truncated to two
        [Fact]
        public void ExtendNearTheCapOffersTheItemsToFillIt()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                DB.ParseAndInitCsvData("TargetBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "TargetBase.xml")));
                GoddessPartyTests.LoadItems(repo); // the extension item
                PanelView.SendPets(); // the pet table
                var msg = new M2C_CH_PET_ALLINFO_GET { fight_ch_pet_id = 11, en_own_pet_num = 288, is_en_dress_bw_red_flag = false, is_free_ref_jitan_num = false, chaos_num = 0, x_pet_exp_2_1silver = 4 };
                msg.arr_ch_pet = new List<ChPetSimple> { Pet(11, 1001, 5), Pet(12, 1001, 5), Pet(13, 1001, 5), Pet(14, 1001, 5), Pet(15, 1001, 5) };
                PanelView.Dispatch(M2C_CH_PET_ALLINFO_GET.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_CH_PET_ALLINFO_GET); // five pets: the list shows its extend button
                PetMainPanel panel;
                go = PanelView.Show("petmainpanel.json", out panel);
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(go, "up_pet_box_num_btn");
                Assert.Equal(3, Assert.IsType<CommonNumberInputPanel>(Assert.Single(shown)).input_max_value);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }
    }
}

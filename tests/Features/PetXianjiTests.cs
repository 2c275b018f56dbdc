extern alias server;
using System;
using System.Collections;
using System.Collections.Generic;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Pet xianji (offering pets): the server's refund preview reaches PetXianjiModel through the handler it
    // registers in OnAppInit, as the game joins it: the pets' own chips (marked -100) come first, then the items.
    [Collection("UnityPlayerLoop")]
    public class PetXianjiTests
    {
        [Fact]
        public void RefundPreviewFromServerListsChipsBeforeItems()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.petXianjiCtrl.model;
            int gets = 0;
            Action on_get = () => gets++;
            model.OnPetXianjiGetFanhuan += on_get;
            try
            {
                var msg = new PackChPet.M2C_CH_PET_FREE_GET_FANHUAN();
                msg.arr_ch_pet_id = new List<int> { 11, 12 };
                msg.fanhuan_equips = new Hashtable { { 21010101, 30 } };
                msg.add_pet_id2nums = new Hashtable { { 1001, 2 } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_FREE_GET_FANHUAN,
                    Wire.EncodeDecode(PackChPet.M2C_CH_PET_FREE_GET_FANHUAN.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_PET_FREE_GET_FANHUAN)));
                Assert.Equal(1, gets);
                Assert.Equal(new List<int> { 11, 12 }, model.xianji_ch_pet_ids);
                Assert.Equal(2, model.fanhuan_equips.Count);
                Assert.Equal(1001, model.fanhuan_equips[0].equip_id);
                Assert.Equal(-100, model.fanhuan_equips[0].ch_equip_id);
                Assert.Equal(21010101, model.fanhuan_equips[1].equip_id);
                Assert.Equal(30, model.fanhuan_equips[1].stack_num);

                // asking for no pets sends nothing and empties the preview
                model.SendGetXianjiFanhuan(new List<int>());
                Assert.Empty(model.fanhuan_equips);
            }
            finally
            {
                model.OnPetXianjiGetFanhuan -= on_get;
                model.OnRestart();
            }
        }

        // the pet info pane's xianji button hands its pet to the xianji panel's page as the pet to select
        [Fact]
        public void XianjiPanelFromPetInfoSelectsThatPet()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var ctrl = PluginMM.petXianjiCtrl;
            var cpet = new entity.ChPet();
            cpet.id = 12;
            ctrl.ShowPetXianjiPanel(cpet);
            var panel = (XianjiMainPanel)ctrl.MainPanel;
            Assert.NotNull(panel.pet_xianji_logic);
            Assert.Equal(12, panel.pet_xianji_logic.default_sel_cpid);
        }

        // the daily task's go-to for function 68 (DailyTaskControl.GotoFunction, keyed on entity.OpenFuncDefs ids:
        // 68 is ID_FOR_XIANJI) opens the xianji panel once the server opens that function; with a guessed id for
        // FuncOpen.Xianji it only tipped the function closed
        [Fact]
        public void DailyTaskGoToXianjiOpensThePanelOnceTheFunctionIsOpen()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var ctrl = PluginMM.petXianjiCtrl;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1;
            PanelView.OpenFuncs(entity.OpenFuncDefs.ID_FOR_XIANJI);
            var old = ctrl._main_panel;
            ctrl._main_panel = null;
            try
            {
                PluginMM.dailytask.GotoFunction(entity.OpenFuncDefs.ID_FOR_XIANJI);
                Assert.NotNull(ctrl.MainPanel);
                Assert.True(ctrl.MainPanel.IsShow);
            }
            finally
            {
                ctrl._main_panel = old;
                PluginMM.role.model.role = role;
            }
        }

        // the xianji panel's pet page (PetXianjiLogic, in the shipped view) listens from its init (its handlers were
        // never subscribed): the pets' souls, the refund preview and the offering's answer each redraw the shown page
        [Fact]
        public void PetPageRedrawsOnTheServersAnswers()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the page asks for the pets' souls
            var ctrl = PluginMM.petXianjiCtrl;
            var fanhuan = typeof(PetXianjiControl).GetField("_pet_xianji_fanhuan_panel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var panel = new XianjiMainPanel();
            UnityEngine.GameObject go = null;
            try
            {
                PanelView.SendPets();
                go = PanelView.Show("xianjimainpanel.json", panel);
                var page = panel.pet_xianji_logic;
                var pets = page.FindChild<UnityEngine.UI.List>("Pets/Scroll_Pet/Content");
                Assert.Equal(1, pets.ItemCount);

                var souls = new PackChPet.M2C_CH_PET_FREE_GET_FANHUAN_SHOUHUN();
                souls.cpid2shouhun = new Hashtable { { 11, 7 } };
                PanelView.Dispatch(PackChPet.M2C_CH_PET_FREE_GET_FANHUAN_SHOUHUN.GetPBMsgInfo(), souls, OpCodes_S2C.M2C_CH_PET_FREE_GET_FANHUAN_SHOUHUN);
                Assert.Equal("7", pets.GetItem(0).transform.Find("Txt_GengBeiZhan/Num_Fanhuan/Num_Fanghuan").GetComponent<UnityEngine.UI.Text>().text);

                var preview = new PackChPet.M2C_CH_PET_FREE_GET_FANHUAN();
                preview.arr_ch_pet_id = new List<int> { 11 };
                preview.fanhuan_equips = new Hashtable { { 21010101, 30 } };
                PanelView.Dispatch(PackChPet.M2C_CH_PET_FREE_GET_FANHUAN.GetPBMsgInfo(), preview, OpCodes_S2C.M2C_CH_PET_FREE_GET_FANHUAN);
                Assert.False(page.FindChild("Panel_TipWhole").activeSelf);
                Assert.Equal(1, page.FindChild<UnityEngine.UI.List>("FanhuanInfo/Scroll_Item").ItemCount);

                fanhuan.SetValue(ctrl, new PetXianjiFanhuanPanel()); // the refund panel the offering was confirmed from
                var free = new PackChPet.M2C_CH_PET_FREE();
                free.arr_ch_pet_id = new List<int> { 11 };
                free.free_op_id = 2; // offered
                PanelView.Dispatch(PackChPet.M2C_CH_PET_FREE.GetPBMsgInfo(), free, OpCodes_S2C.M2C_CH_PET_FREE);
                Assert.Equal(0, pets.ItemCount);

                // the panel has no close of its own: MyPanel2's default btn_close hides it
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go); // the page's term releases its handlers
                fanhuan.SetValue(ctrl, null);
                PluginMM.pet.model.OnRestart();
                ctrl.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the pet page's quality picks add up: quality 2, then quality 3 picks both pets (the pet list is a multi-pick
        // list, as the goddess page's; a single-pick list dropped the first pet, so only one pet could be offered at a time)
        [Fact]
        public void QualityPicksAddUp()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // the picks ask for the refund preview
            var panel = new XianjiMainPanel();
            UnityEngine.GameObject go = null;
            try
            {
                PanelView.SendPets();
                var all = new PackChPet.M2C_CH_PET_ALLINFO_GET();
                all.arr_ch_pet = new List<PackChPet.ChPetSimple>();
                foreach (int[] p in new[] { new[] { 11, 1001 }, new[] { 12, 1002 }, new[] { 13, 1003 } })
                {
                    var pet = new PackChPet.ChPetSimple();
                    pet.id = p[0];
                    pet.pet_id = p[1];
                    pet.level = 5;
                    all.arr_ch_pet.Add(pet);
                }
                all.fight_ch_pet_id = 11;
                all.en_own_pet_num = 50;
                all.is_en_dress_bw_red_flag = false;
                all.is_free_ref_jitan_num = false;
                all.chaos_num = 0;
                all.x_pet_exp_2_1silver = 4;
                PanelView.Dispatch(PackChPet.M2C_CH_PET_ALLINFO_GET.GetPBMsgInfo(), all, OpCodes_S2C.M2C_CH_PET_ALLINFO_GET);
                go = PanelView.Show("xianjimainpanel.json", panel);
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                ped.button = UnityEngine.EventSystems.PointerEventData.InputButton.Left;
                PanelView.Find(go, "btn2").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                PanelView.Find(go, "btn3").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                var pets = panel.pet_xianji_logic.FindChild<UnityEngine.UI.List>("Pets/Scroll_Pet/Content");
                Assert.Equal(2, pets.GetSelectedDataList().Count);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginMM.petXianjiCtrl.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the refund panel (PetXianjiFanhuanPanel: no view ships, as its list and its items' picture only hidden strings
        // name, its UI_BindName placeholders; the test builds them under those placeholders) is shown as the pet page's xianji button asks for the refund preview; OnPetXianjiGetFanhuan was never heard, so
        // its list stayed hidden (and, drawn once, was never drawn again)
        [Fact]
        public void RefundPanelListsThePreviewOnItsAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            PanelView.Ready();
            var names = typeof(PetXianjiFanhuanPanel).GetNestedType("UI_BindName", System.Reflection.BindingFlags.NonPublic);
            Func<string, string> name = n => (string)names.GetField(n).GetValue(null);
            var root = PanelView.Node(null, "petxianjifanhuanpanel");
            var item = PanelView.Node(root, name("equip_list") + "/item");
            item.AddComponent<UnityEngine.EventSystems.UIState>();
            PanelView.Node(item, name("pet_pic"));
            PanelView.Node(item, "item_name");
            PanelView.Node(item, "item_icon/item_icon").AddComponent<UnityEngine.UI.Image>();
            var list_go = item.transform.parent.gameObject;
            var list = list_go.AddComponent<UnityEngine.UI.List>();
            list.item_proto_id = "item";
            root.SetActive(false);
            var panel = new PetXianjiFanhuanPanel();
            try
            {
                PanelView.Bind(panel, root);
                root.SetActive(true);
                Assert.False(list_go.activeSelf); // no preview yet
                var preview = new PackChPet.M2C_CH_PET_FREE_GET_FANHUAN();
                preview.arr_ch_pet_id = new List<int> { 11 };
                preview.fanhuan_equips = new Hashtable { { 21010101, 30 } };
                PanelView.Dispatch(PackChPet.M2C_CH_PET_FREE_GET_FANHUAN.GetPBMsgInfo(), preview, OpCodes_S2C.M2C_CH_PET_FREE_GET_FANHUAN);
                Assert.True(list_go.activeSelf);
                Assert.Equal(1, list.ItemCount);
            }
            finally
            {
                root.SetActive(false);
                UnityEngine.Object.DestroyImmediate(root);
                PluginMM.petXianjiCtrl.model.OnRestart();
            }
        }
    }
}

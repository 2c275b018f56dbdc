extern alias server;
using System;
using System.Collections.Generic;
using PackSpirit;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Pet sprite guard: the server's guard formations reach PetSpriteGuardModel through the handlers it registers in
    // OnAppInit, as the game joins it; a break-through answer replaces its formation.
    [Collection("UnityPlayerLoop")]
    public class PetSpriteGuardTests
    {
        static Zhenfa Formation(int id, int gm_lv)
        {
            var z = new Zhenfa();
            z.zhenfa_id = id;
            z.gm_lv = gm_lv;
            z.ay_lv = 0;
            z.gm_exp = 0;
            z.ay_exp = 0;
            return z;
        }

        [Fact]
        public void FormationsFromServerFillModelAndBreakReplacesOne()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.pet_sprite_guard.model;
            int infos = 0, breaks = 0;
            Action on_info = () => infos++;
            Action on_break = () => breaks++;
            model.RecvSprintInfoEvent += on_info;
            model.RecvBreakEvent += on_break;
            try
            {
                var msg = new M2C_SPIRIT_GET_INFO();
                msg.spirit = new Spirit();
                msg.spirit.zhenfas = new List<Zhenfa> { Formation(1, 1), Formation(2, 3) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SPIRIT_GET_INFO,
                    Wire.EncodeDecode(M2C_SPIRIT_GET_INFO.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_SPIRIT_GET_INFO)));
                Assert.Equal(1, infos);
                Assert.Equal(2, model.sprite_guard_zhenfa_dic.Count);
                Assert.Equal(3, model.sprite_guard_zhenfa_dic[2].gm_lv);

                var tupo = new M2C_SPIRIT_TUPO();
                tupo.zhenfa_id = 1;
                tupo.sort_id = 1;
                tupo.update_zhenfa = Formation(1, 2);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SPIRIT_TUPO,
                    Wire.EncodeDecode(M2C_SPIRIT_TUPO.GetPBMsgInfo(), tupo, (int)OpCodes_S2C.M2C_SPIRIT_TUPO)));
                Assert.Equal(1, breaks);
                Assert.Equal(2, model.sprite_guard_zhenfa_dic[1].gm_lv);
                Assert.Equal(3, model.sprite_guard_zhenfa_dic[2].gm_lv);
            }
            finally
            {
                model.RecvSprintInfoEvent -= on_info;
                model.RecvBreakEvent -= on_break;
                model.OnRestart();
            }
        }

        // the lineup panel's sprite guard page: its break button asks the server to break the selected pet's guard
        // (the lineup list's fight pet, bar 0, light guard); the network, not yet connected, names what it was handed;
        // the eat answer's gained attribute shows as the page's tip; with no sprite its attack slot shows the ways to the sprite
        [Fact]
        public void LineupPageSendsBreakAndShowsTheEatGain()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var get_field = typeof(PackageControl).GetField("m_itemgetpanel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            UnityEngine.GameObject go = null, notice_go = null, get_go = null;
            try
            {
                PanelView.SendPets();
                PetZhRongMainPanel panel;
                go = PanelView.Show(out panel);
                Assert.Equal(11, panel.GetSelectedCPid());
                Assert.False(PanelView.Find(go, "info0").activeSelf); // no guard formation for bar 0 yet

                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "btnGuangmingMask");
                Assert.Contains(sent, x => x.Contains("C2M_SPIRIT_TUPO"));

                notice_go = PanelView.Notice();
                var eat = new M2C_SPIRIT_EAT(); // the eat answer: the page names the gained attribute
                eat.zhenfa_id = 0;
                eat.equip_id = 30101;
                eat.sort_id = 1;
                eat.update_zhenfa = Formation(0, 1);
                eat.eated_effect = new PackChEquip.Effects();
                eat.eated_effect.max_hp = 40;
                eat.c_effect_id = 1; // max_hp
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SPIRIT_EAT,
                    Wire.EncodeDecode(M2C_SPIRIT_EAT.GetPBMsgInfo(), eat, (int)OpCodes_S2C.M2C_SPIRIT_EAT)));
                Assert.Equal(Lang.GetString(Lang.sps_sprite_add_effect, Lang.GetString(Lang.sp_sprint_attr_desc + "max_hp") + "+40"), PanelView.Tip());

                // with no sprite in the bag the attack slot shows the ways to the sprite (89010019, ItemGetBase row 6, the market)
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                GoddessPartyTests.LoadItems(repo);
                DB.ItemGetBaseList.Clear();
                DB.ParseAndInitCsvData("ItemGetBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ItemGetBase.xml")));
                get_field.SetValue(PluginMM.packageControl, null); // a new item-get panel, as the first one is made
                PanelView.Click(go, "goAttack");
                var get_panel = (ItemGetPanel)get_field.GetValue(PluginMM.packageControl);
                Assert.Equal(89010019, get_panel.NeedItemid);
                get_go = PanelView.Show("itemgetpanel.json", get_panel);
                Assert.Equal("sprite", PanelView.Find(get_go, "RollTitle").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(1, PanelView.Find(get_go, "scrolllist").GetComponent<UnityEngine.UI.List>().ItemCount);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                if (notice_go != null)
                    PanelView.NoticeBack(notice_go);
                if (get_go != null)
                    UnityEngine.Object.DestroyImmediate(get_go);
                get_field.SetValue(PluginMM.packageControl, null);
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginMM.pet_sprite_guard.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the guard page's sprite picker (PetSpriteGuardControl.ShowSpriteSelPanel; its view petspriteselpanel.json), for
        // the light slot of the fight pet's guard at level 1 (SpiritUpgradeBase's shipped rows): the bag's light sprite (30011001),
        // with its effects from the server's M2C_CH_EQUIP_GET, is listed
        [Fact]
        public void SelPanelListsTheBagsSprites()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            PanelView.LoadEquipment(); // the light sprite 30011001
            DB.ParseAndInitCsvData("SpiritUpgradeBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "SpiritUpgradeBase.xml")));
            var guard = new M2C_SPIRIT_GET_INFO();
            guard.spirit = new Spirit();
            guard.spirit.zhenfas = new List<Zhenfa> { Formation(1, 1) };
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SPIRIT_GET_INFO, guard));
            var bag = PluginMM.packageControl.model.packageDic;
            bag[-30011001] = new entity.ChItemPackage { equip_id = 30011001, ch_equip_id = 9301, stack_num = 1 };
            var info = new PackChEquip.M2C_CH_EQUIP_GET();
            var ch = new PackChEquip.ChEquip();
            ch.id = 9301;
            ch.equip_id = 30011001;
            ch.spirit = new PackChEquip.SpiritEffect();
            ch.spirit.m = new PackChEquip.Effects();
            ch.spirit.m.max_hp = 40;
            info.arr_ch_equip = new List<PackChEquip.ChEquip> { ch };
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_EQUIP_GET,
                Wire.EncodeDecode(PackChEquip.M2C_CH_EQUIP_GET.GetPBMsgInfo(), info, (int)OpCodes_S2C.M2C_CH_EQUIP_GET)));
            var panel = new PetSpriteSelPanel();
            panel.bar_id = 1;
            panel.sprite_sort_id = 1;
            UnityEngine.GameObject root = null;
            var logs = new List<string>();
            UnityEngine.Application.LogCallback on_log = (t, st, ty) => { if (ty == UnityEngine.LogType.Exception) logs.Add(t); };
            try
            {
                UnityEngine.Application.logMessageReceived += on_log;
                root = PanelView.Show("petspriteselpanel.json", panel, true);
                var list = PanelView.Find(root, "equip_list").GetComponent<UnityEngine.UI.List>();
                Assert.True(logs.Count == 0, string.Join("\n", logs));
                Assert.Equal(1, list.ItemCount);
                Assert.Equal("sprite 1", list.GetItem(0).transform.Find("title_txt").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                bag.Remove(-30011001);
                PluginMM.equipControl.model.OnRestart();
                PluginMM.pet_sprite_guard.model.OnRestart();
                PanelView.Hide(root);
            }
        }
    }
}

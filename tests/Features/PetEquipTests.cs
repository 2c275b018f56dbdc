extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackChPetEquip;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Pet equipment: the server's pet equip bars (M2C_CH_PET_EQUIP_BW_GET) reach PetEquipModel through the game's codec
    // and OpcodeMap; every bar gets its six treasure slots and the pets' bars take their fates from it.
    [Collection("UnityPlayerLoop")]
    public class PetEquipTests
    {
        [Fact]
        public void EquipBarsFromServerFillEverySlot()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.petEquipControl.model;
            int inits = 0;
            Action on_init = () => inits++;
            model.OnPetEquipBarInit += on_init;
            try
            {
                var bar = new PetBaowuItemBar();
                bar.pet_equip_bar_id = 0;
                bar.size = 6;
                bar.items = new List<PetBaowuItem>();
                var msg = new M2C_CH_PET_EQUIP_BW_GET();
                msg.pet_equip_bawowu = new List<PetBaowuItemBar> { bar };
                object decoded = Wire.EncodeDecode(M2C_CH_PET_EQUIP_BW_GET.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_GET);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_EQUIP_BW_GET, decoded));

                Assert.Equal(1, inits);
                Assert.Equal(11, model.PetEquipDic.Count);          // the sent bar 0, and bars 3 to 12 made empty
                Assert.Equal(6, model.PetEquipDic[0].Count);        // slots 1031 to 1036, empty
                Assert.Equal(1036, model.PetEquipDic[12][1036].equip_sort_id);
                Assert.True(PluginMM.pet.model.bar2jihuo_yuanfen_bases.ContainsKey(2)); // the pet model's fates, from the bar's arrival
            }
            finally
            {
                model.OnPetEquipBarInit -= on_init;
                model.OnRestart();
            }
        }
        // a tapped box of a baowu not owned (PackageControl.showItemTip: package type 7) opens PetEquipTipsPanel, built
        // from its shipped view: its title and bar, no share button, and no dressed baowu while bar 0 holds no pet; its
        // btn_close hides it
        [Fact]
        public void TipsOfABaowuNotOwnedShowItsTitleWithoutShare()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.LoadEquipment();
            Assert.Equal(7, DB.EquipBaseMap[10410001].package_type);
            var item = new entity.ChItemPackage(); // as PetEquipTipsPanel.Show makes it for an item base
            item.ch_equip_id = -10410001;
            item.equip_id = 10410001;
            item.order_by = -1;
            item.stack_num = 1;
            var panel = new PetEquipTipsPanel();
            panel.Param = item;
            panel.is_show_share_btn = true;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("petequiptipspanel.json", panel);
                Assert.Equal("baowu 1", PanelView.Find(go, "TitleBox").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("pet.shenbing_none_xingge", PanelView.Find(go, "Yuanfen").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(PanelView.Find(go, "BtnShare").activeSelf);
                Assert.False(PanelView.Find(go, "BtnGotoFeed").activeSelf); // a bag item not yet owned: nothing to feed
                Assert.False(PanelView.Find(go, "DressedInfoRoot").activeSelf);
                // no button of its own is shown: MyPanel2's default btn_close hides it
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // another role's baowu tips (ShowOtherPlayerBaowu: a PetBaowuItem of gcid 5, its items asked for) redraw when
        // that role's items arrive (M2C_CHARACTERS_VIEW_OTHER_CHEQUIP; the handlers were never subscribed): its level
        [Fact]
        public void OtherRolesBaowuTipsShowTheLevelWhenTheirItemsArrive()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.LoadEquipment();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var panel = new PetEquipTipsPanel();
            panel.gcid = 5;
            panel.Param = new entity.PetBaowuItem { ch_equip_id = -9405, equip_id = 10410001 };
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("petequiptipspanel.json", panel);
                var level = PanelView.Find(go, "Level").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("0", level.text);
                var msg = new PackViewCharacter.M2C_CHARACTERS_VIEW_OTHER_CHEQUIP();
                msg.view_gcid = 5;
                msg.ch_equips = new List<PackChEquip.ChEquipSimple> { new PackChEquip.ChEquipSimple { id = 9405, equip_id = 10410001,
                    pet_baowu = new PackChEquip.PetBaowuSimple { level = 3 } } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHARACTERS_VIEW_OTHER_CHEQUIP,
                    Wire.EncodeDecode(PackViewCharacter.M2C_CHARACTERS_VIEW_OTHER_CHEQUIP.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CHARACTERS_VIEW_OTHER_CHEQUIP)));
                Assert.Equal("3", level.text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // the right menu's lineup (menu_zhenrong) with no pet yet opens no lineup: a box tells to get a pet first
        // (looklooklooklook, its button to the recharge mall) and nothing is asked
        [Fact]
        public void LineupWithoutAPetShowsTheGetAPetBoxInstead()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var pets = new List<entity.ChPet>(PluginMM.pet.model.PetsList);
            PluginMM.pet.model.PetsList.Clear();
            var sent = new List<string>();
            var unwatch = PanelView.WatchSends("C2M_CH_PET_EQUIP_BW_GET", sent);
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                PluginMM.petEquipControl.ShowMainPanel();
                var box = Assert.IsType<CommonMessagePanel>(Assert.Single(shown));
                Assert.Equal(Lang.GetString("looklooklooklook"), box.intro);
                Assert.Empty(sent);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                unwatch();
                mygui2.UIManager.HidePanel("CommonMessagePanel");
                PluginMM.pet.model.PetsList.AddRange(pets);
            }
        }
    }
}

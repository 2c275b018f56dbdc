extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackMatchEgg;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Match egg (pet breeding): the server's egg rooms reach MatchEggModel through the opcode map, as the game joins
    // it; a pet in a room that is matching is in use. (A room's field names only hidden strings hold, so a message
    // with rooms cannot go over the wire: that one is handed on decoded.)
    [Collection("UnityPlayerLoop")]
    public class MatchEggTests
    {
        // the free rooms come from the VipBase row of level 0, func 26; VipControl reads the table once
        internal static void LoadVipTable()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.VipBaseList.Clear();
            DB.ParseAndInitCsvData("VipBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "VipBase.xml")));
            typeof(VipControl).GetField("_vip_dict", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(PluginMM.vip, null);
        }

        [Fact]
        public void ServerEggInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadVipTable();
            var msg = new B2C_MATCH_EGG_INFO();
            msg.room_list = new List<MatchRoom>();
            msg.not_activated_room_num = 1;
            msg.exchange_rate = 2f;
            int opcode = (int)OpCodes_S2C.B2C_MATCH_EGG_INFO;
            object decoded = Wire.EncodeDecode(B2C_MATCH_EGG_INFO.GetPBMsgInfo(), msg, opcode);
            int updated = 0;
            global::Action on_update = () => updated++;
            PluginMM.matchegg.model.OnRoomUpdate += on_update;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
            }
            finally
            {
                PluginMM.matchegg.model.OnRoomUpdate -= on_update;
            }
            Assert.Equal(1, updated);
            Assert.Equal(2f, PluginMM.matchegg.model.exchange_rate);
            Assert.Equal(1, PluginMM.matchegg.model.free_roomnum);
            Assert.Empty(PluginMM.matchegg.model.match_rooms);
        }

        [Fact]
        public void PetInAMatchingRoomIsInUse()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.matchegg.model;
            model.match_rooms.Clear();
            var update = new B2C_MATCH_EGG_INFO_UPDATE();
            update.room = new MatchRoom();
            update.room.room_id = 1;
            update.room.room_status = 2; // matching
            update.room.role_petid = 11;
            update.room.sort_ids = new List<int> { 1, 3 };
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_MATCH_EGG_INFO_UPDATE, update));
            Assert.Single(model.match_rooms);
            Assert.Equal((1 << 1) + (1 << 3), model.match_rooms[0].conditions);
            Assert.True(model.isPetInuse(11));
            Assert.False(model.isPetInuse(12));

            update.room.room_status = 4; // finished: the same room is updated, its pet free again
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_MATCH_EGG_INFO_UPDATE, update));
            Assert.Single(model.match_rooms);
            Assert.False(model.isPetInuse(11));
        }

        // FriendPanel's match egg page (MatchEggLogic: no view ships, as no code binds it: FriendPanel declares its m_egg
        // and never binds it, so no parent's code names its node) on the children its code looks up: a room's update redraws its room list (it asks for the rooms as it inits; its
        // redraw never heard OnRoomUpdate), and a room's result (the sprite got) starts the egg opening, hiding the egg
        // (its handler was never subscribed)
        class EggPage : MatchEggLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        [Fact]
        public void RoomResultStartsTheEggOpening()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            if (PluginMM.lovers.model.lovers_info == null)
                PluginMM.lovers.model.OnRestart(); // as the login makes it: the page asks whether the role is married
            var role = PluginMM.role.model.role;
            if (role == null)
                PluginMM.role.model.role = new entity.Character(); // the room list reads the role's VIP level
            LoadVipTable();
            if (!DB.PetBaseMap.HasKey(1001)) // the room's pet shows
                DB.ParseAndInitCsvData("PetBase", File.ReadAllText(Path.Combine(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory), "003_Assets", "data", "producedata2", "PetBase.xml")));
            var model = PluginMM.matchegg.model;
            model.match_rooms.Clear();
            PanelView.Ready();
            var root = PanelView.Node(null, "matchegg_page");
            var box = PanelView.Node(root, "MatchEggUI");
            PanelView.Node(box, "eggroot_goame");
            PanelView.Node(box, "RoomCheckbg").AddComponent<UnityEngine.UI.ToggleGroup>();
            PanelView.Node(box, "normalMatchbtn/btntxt").AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(box, "advanceMatchbtn/btntxt").AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(box, "rawImage").AddComponent<UnityEngine.UI.RawImage>();
            PanelView.Node(box, "labelInfo_bg");
            foreach (var side in new[] { "leftbgpicbox", "rightbgpicbox" })
            {
                PanelView.Node(box, side + "/petName").AddComponent<UnityEngine.UI.Text>();
                PanelView.Node(box, side + "/fading_box");
                PanelView.Node(box, side + "/pet_icon").AddComponent<UnityEngine.UI.RawImage>();
            }
            PanelView.Node(box, "petStatebox/update_time").AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(box, "petStatebox/state_Label").AddComponent<UnityEngine.UI.Text>();
            var list = PanelView.Node(root, "matchEgglist");
            var proto = PanelView.Node(list, "room"); // the list's item prototype
            proto.AddComponent<UnityEngine.EventSystems.UIState>();
            proto.AddComponent<UnityEngine.UI.Toggle>();
            PanelView.Node(proto, "name").AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(proto, "sprite").AddComponent<UnityEngine.UI.Image>();
            PanelView.Node(proto, "fading_box");
            proto.SetActive(false);
            var rooms = list.AddComponent<UnityEngine.UI.List>();
            rooms.item_proto_id = "room";
            rooms.list_uni_id = "match_egg_rooms";
            list.AddComponent<UnityEngine.UI.ToggleGroup>();
            var page = new EggPage();
            try
            {
                page.BindTo(root);
                root.SetActive(true);
                var egg = (UnityEngine.GameObject)typeof(MatchEggLogic).GetField("m_normal_egg", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
                Assert.True(egg.activeSelf);
                Assert.Equal(0, rooms.ItemCount); // no rooms yet
                var room = new MatchRoom();
                room.room_id = 1;
                room.room_status = 3;
                room.pet_id = 1001;
                room.chosed_equipid = 21010500; // the normal egg
                room.sort_ids = new List<int>();
                var update = new B2C_MATCH_EGG_INFO_UPDATE();
                update.room = room;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_MATCH_EGG_INFO_UPDATE, update));
                Assert.NotEqual(0, rooms.ItemCount); // the room (and the rooms the VIP level may open)
                Assert.True(egg.activeSelf);
                var result = new B2C_MATCH_EGG_GET_RESULT();
                result.room = room;
                result.ch_equipid = 501;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_MATCH_EGG_GET_RESULT, result));
                Assert.False(egg.activeSelf);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                model.match_rooms.Clear();
                PluginMM.role.model.role = role;
            }
        }

        // the egg page's sprite list (SpriteListPanel, MatchEggControl.showSpriteListpanel; its view spritelistpanel.json)
        // asks for the owned sprite kinds as it inits; their answer (M2C_SPIRIT_GET_APPEAR_LIST; OnGetSpriteList, which nothing subscribed) now
        // turns the picked sprite's `img` note into its `btn_up` use button
        [Fact]
        public void SpriteListShowsTheUseButtonOnTheOwnedKinds()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("EquipSpiritBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "EquipSpiritBase.xml")));
            foreach (entity.EquipSpiritBase item in DB.EquipSpiritBaseList) // the sprite 99010001, mapped as DB.PostLoad_EnterGame maps them
                if (!DB.EquipBaseMap.HasKey(item.id))
                    DB.EquipBaseMap.Add(item.id, item);
            UnityEngine.GameObject root = null;
            var panel = new SpriteListPanel();
            try
            {
                root = PanelView.Show("spritelistpanel.json", panel, true);
                var btn_up = PanelView.Find(root, "btn_up");
                Assert.False(btn_up.activeSelf);
                var msg = new PackSpirit.M2C_SPIRIT_GET_APPEAR_LIST { appears = new List<int> { 99010001 } };
                PanelView.Dispatch(PackSpirit.M2C_SPIRIT_GET_APPEAR_LIST.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_SPIRIT_GET_APPEAR_LIST);
                Assert.True(btn_up.activeSelf);
                Assert.False(PanelView.Find(root, "img").activeSelf);
            }
            finally
            {
                PanelView.Hide(root);
                PluginMM.pet_sprite_guard.model.spriteTypelist.Clear();
                PluginApp.network = network;
            }
        }
    }
}

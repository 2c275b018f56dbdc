extern alias server;
using System;
using System.Collections.Generic;
using PackChat;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Chat: the server's chat messages reach ChatSysModel and the chat log through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class ChatTests
    {
        static void Init()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginMM.role.model.role == null)
            {
                // the role as the character login sets it
                var role = new entity.Character();
                role.gcid = 10001;
                role.unique_key = "1001_10001";
                role.nick = "Alice";
                PluginMM.role.model.SetInitRole(role);
            }
            // the server's blacklist as it sends it at login: world messages are checked against it
            var black = new PackFriend.B2C_FRIEND_BLACK_SEND_SIMPLE();
            black.friend_black_unique_key = new List<string> { "1000_1" };
            PanelView.Dispatch(PackFriend.B2C_FRIEND_BLACK_SEND_SIMPLE.GetPBMsgInfo(), black, OpCodes_S2C.B2C_FRIEND_BLACK_SEND_SIMPLE);
        }

        static B2C_CHAT WorldMsg(string text, ulong gcid, string nick, string unique_key)
        {
            var msg = new B2C_CHAT();
            msg.chat_content = text;
            msg.chat_type = (byte)entity.ChatDefs.CHAT_TYPE_WORLD;
            msg.sender = new CHAT_PERSON();
            msg.sender.gcid = gcid;
            msg.sender.nick = nick;
            msg.sender.unique_key = unique_key;
            msg.sender.vip = 1;
            msg.sender.is_gm = false;
            msg.sender.prof = 1;
            msg.sender.gender = 1;
            return msg;
        }

        static List<ChatMsg> Dispatch(B2C_CHAT msg)
        {
            var got = new List<ChatMsg>();
            Action<ChatMsg> on_msg = m => got.Add(m);
            PluginMM.chat_sys.model.onRcvChatMsgData += on_msg;
            try
            {
                PanelView.Dispatch(B2C_CHAT.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_CHAT);
            }
            finally
            {
                PluginMM.chat_sys.model.onRcvChatMsgData -= on_msg;
            }
            return got;
        }

        [Fact]
        public void ServerWorldMessageReachesModelAndChatLog()
        {
            Init();
            var got = Dispatch(WorldMsg("hello from Bob", 20001, "Bob", "1001_20001"));

            Assert.Single(got);
            ChatMsg m = got[0];
            Assert.Equal("hello from Bob", m.strContent);
            Assert.Equal("Bob", m.sender_nick);
            Assert.Equal(entity.ChatDefs.CHAT_TYPE_WORLD, m.iChatType);
            Assert.Same(m, ChatLog.gs_chatlog.list_chat_msg_all[ChatLog.gs_chatlog.list_chat_msg_all.Count - 1]);
            Assert.Contains(m, ChatLog.gs_chatlog.list_chat_msg_world);

            // a red envelope comes as a chat message with its id, gold and expiry
            var hongbao = WorldMsg("lucky", 20001, "Bob", "1001_20001");
            hongbao.hongbao_id = 7;
            hongbao.hongbao_gold = 100;
            hongbao.hongbao_expire_sec = 2000000000;
            got = Dispatch(hongbao);
            Assert.Single(got);
            Assert.Equal(7, got[0].hongbao_id);
            Assert.Equal(100, got[0].hongbao_gold);
        }

        // a team invite (the leader's SendTeamInvite encodes it with LocalChatUtils.EncodeTeamInvite) comes back flagged
        // bTeamInvite and decodes into the invite line with its join link (the encoder joined with another separator than
        // the decoder splits on: every invite read as an invalid chat string)
        // the voice server's address answer carrying `err` (NetworkControl dispatches it as not ok) tries no voice socket:
        // the voice chat's state stays as it was
        [Fact]
        public void RefusedVoiceServerAnswerConnectsNothing()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var before = PluginMM.voice_chat.state;
            var ht = new System.Collections.Hashtable { { "err", 1 }, { "server_ip", "127.0.0.1" }, { "server_port", 1 }, { "host", "127.0.0.1" } };
            Assert.True(OpcodeMap.DispatchMessage((uint)OpCodes_S2C.B2C_GET_VOICE_CHAT_SERVER_INFO, false, ht));
            Assert.Equal(before, PluginMM.voice_chat.state);
        }

        [Fact]
        public void TeamInviteMessageDecodesToTheInviteLine()
        {
            Init();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            if (!DB.ActiveSubBaseMap.HasKey(10501))
                foreach (var table in new[] { "ActiveBase", "ActiveSubBase" })
                    DB.ParseAndInitCsvData(table, System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            var encode = typeof(ChatSysModel).Assembly.GetType("LocalChatUtils").GetMethod("EncodeTeamInvite");
            var msg = WorldMsg((string)encode.Invoke(null, new object[] { 7u, 10501u, 0u, 0u }), 20001, "Bob", "1001_20001");
            msg.bTeamInvite = true;
            Assert.Equal(PluginMM.team.FormatTeamInvite(7, 10501, 0, 0), Assert.Single(Dispatch(msg)).strContent);
        }

        [Fact]
        public void PlayerMessageWithMalformedUniqueKeyIsDropped()
        {
            Init();
            int before = ChatLog.gs_chatlog.list_chat_msg_all.Count;
            // a player's key is "<server id>_<role>", the server id 1000 or above
            Assert.Empty(Dispatch(WorldMsg("no key", 20002, "Eve", "20002")));
            Assert.Empty(Dispatch(WorldMsg("low server", 20003, "Eve", "12_20003")));
            Assert.Equal(before, ChatLog.gs_chatlog.list_chat_msg_all.Count);
        }

        // The private-chat opener that the other-role panel's chat button (iq_add_friend), the family member panel and
        // the friend list call refuses a role without gender or profession (the code logs it): no target, no channel change.
        [Fact]
        public void PrivateChatOpenerRefusesARoleWithoutGenderOrProfession()
        {
            Init();
            var model = PluginMM.chat_sys.model;
            int send_type = model.GetSendChatType();
            PluginMM.chat_sys.OpenChatSecret(20005, "1001_20005", "Nobody", 0, 0, 1);
            PluginMM.chat_sys.OpenChatSecret(20006, "1001_20006", "Nobody", 0, 2, 0);
            Assert.Equal(send_type, model.GetSendChatType());
            Assert.NotEqual("1001_20005", model.getTempChatTarget());
            Assert.NotEqual("1001_20006", model.getTempChatTarget());
            Assert.Null(model.GetChatTarget("1001_20005"));
        }

        // the pigeon dialog (ChatSendPigeonDlg: the daily task's function 82 opens it through ShowPigeonEditPanel), built
        // from its view: an empty message, and one the role cannot pay (none in the bag, no free times, the server's
        // price of the pigeon item 21010019 above the gold), send nothing; with the gold it goes out (C2B_CHAT, type 7);
        // the pay-by-gold panel's OK sends it too and asks again next time unless its toggle is ticked
        [Fact]
        public void PigeonDialogSendsOnlyAPaidMessage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2B_CHAT")) sent.Add(text); };
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            var model = PluginMM.chat_sys.model;
            UnityEngine.GameObject go = null, gold_go = null;
            try
            {
                var price = new PackChEquip.M2C_CH_EQUIP_GET_LANGUAGE_PRICE();
                price.arr_equip_price = new List<PackChEquip.LanguagePrice> { new PackChEquip.LanguagePrice() };
                price.arr_equip_price[0].price_key = 21010019;
                price.arr_equip_price[0].price_value = 10;
                int opcode = (int)OpCodes_S2C.M2C_CH_EQUIP_GET_LANGUAGE_PRICE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackChEquip.M2C_CH_EQUIP_GET_LANGUAGE_PRICE.GetPBMsgInfo(), price, opcode)));
                go = PanelView.Show("chatsendpigeondlg.json", new ChatSendPigeonDlg());
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "btn_send_bule"); // empty
                PanelView.Find(go, "InputField").GetComponent<UnityEngine.UI.InputField>().text = "hello";
                PanelView.Click(go, "btn_send_bule"); // gold 0, price 10
                Assert.Empty(sent);
                PluginMM.role.model.role.gold = 500;
                model.m_bShowSendByGoldDlg = false;
                PanelView.Click(go, "btn_send_bule");
                Assert.Single(sent);

                var gold_panel = new ChatSendPigeonByGold();
                gold_panel.InitParam("hello");
                gold_go = PanelView.Show("chatsendpigeonbygold.json", gold_panel);
                PanelView.Click(gold_go, "BtnOK");
                Assert.Equal(2, sent.Count);
                Assert.True(model.m_bShowSendByGoldDlg); // "do not ask again" not ticked
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PanelView.Hide(gold_go);
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // the pigeon dialog listens to the bag from its init (its handler was never subscribed): a bag update while it
        // shows re-checks the pigeons held and the history arrows (with no history both hide). The bag's messages are
        // handed on as decoded: their field names are hidden strings.
        [Fact]
        public void PigeonDialogFollowsTheBag()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.PackageTypeList.Clear();
            DB.ParseAndInitCsvData("PackageType", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "PackageType.xml")));
            GoddessPartyTests.LoadItems(repo); // the bag's item: a tollgate times ticket (21010005)
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                var bag = new PackChItemPackage.M2C_CHITEM_PACKAGE_GET();
                bag.size_show = 60;
                bag.items = new List<PackChItemPackage.ItemPackage>();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, bag));
                go = PanelView.Show("chatsendpigeondlg.json", new ChatSendPigeonDlg());
                var prev = PanelView.Find(go, "m_prevButton");
                prev.SetActive(true);
                var up = new PackChItemPackage.M2C_CHITEM_PACKAGE_UPDATE();
                up.items = new List<PackChItemPackage.ItemPackage> { new PackChItemPackage.ItemPackage { order_by = 1, equip_id = 21010005, ch_equip_id = -1, stack_num = 4 } };
                OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_UPDATE, up);
                Assert.False(prev.activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
                PluginMM.packageControl.model.OnRestart();
            }
        }

        // the chat panel's send_chat_channel_btn opens the channel choice (ChatSendChannelChoosePanel): a tapped channel is
        // the one the panel's send goes out on; a scene message needs function 59 open, a gang one a gang (a tip, nothing sent)
        [Fact]
        public void ChannelChoiceSetsTheChannelMessagesGoOutOn()
        {
            Init();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2B_CHAT")) sent.Add(text); };
            var model = PluginMM.chat_sys.model;
            var role = PluginMM.role.model.role;
            int level = role.level;
            UnityEngine.GameObject go = null;
            try
            {
                role.level = 10;
                var funcs = new PackOpenFunc.M2C_OPENFUNC_BASE_INFO();
                funcs.arr_open_func = new List<PackOpenFunc.OpenFuncInfo> { new PackOpenFunc.OpenFuncInfo() };
                funcs.arr_open_func[0].open_func_id = 59;
                funcs.arr_open_func[0].condition = 1;
                int op = (int)OpCodes_S2C.M2C_OPENFUNC_BASE_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackOpenFunc.M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), funcs, op)));
                go = PanelView.Show("chatsendchannelchoosepanel.json", new ChatSendChannelChoosePanel());
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "SCENE");
                Assert.Equal(entity.ChatDefs.CHAT_TYPE_SCENE, model.GetSendChatType());
                Assert.True(model.SendChatMsg("hello", false, null));
                Assert.Single(sent);

                PanelView.Click(go, "GANG");
                Assert.Equal(entity.ChatDefs.CHAT_TYPE_GANG, model.GetSendChatType());
                role.gang_id = 0;
                Assert.False(model.SendChatMsg("hello", false, null));
                Assert.Single(sent);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                model.SetSendChatType(entity.ChatDefs.CHAT_TYPE_WORLD);
                role.level = level;
                PluginApp.network = network;
            }
        }

        // a chat message starting with ":" is a GM command, not chat: it goes out as C2B_COMMON_GM, its first word the
        // operation, the rest its arguments
        [Fact]
        public void GmCommandGoesOutWithItsWholeOperation()
        {
            Init();
            var sent = new List<string>();
            var unwatch = PanelView.WatchSends("C2B_COMMON_GM", sent);
            try
            {
                Assert.False(PluginMM.chat_sys.model.SendChatMsg(":level 10", false, null));
                Assert.Single(sent);
                Assert.Contains("\"oper\":\"level\"", sent[0]);
            }
            finally
            {
                unwatch();
            }
        }

        // with the chat panel open, a killer-titled role (title 501, function 164) opens the other-role menu of a role of
        // its area that is not banned (the status the chat asked for before the menu): the menu reads the ban times as it
        // shows, which sent the ban itself (C2B_CHAT_FORBID) with no confirmation
        [Fact]
        public void RoleMenuInChatDoesNotBanTheRole()
        {
            Init();
            var titles = PluginMM.title.model.all_title;
            var role = PluginMM.role.model.role;
            int level = role.level;
            var dlg_was = PluginMM.chat_sys.m_chat_main_dialog;
            var sent = new List<string>();
            var unwatch = PanelView.WatchSends("C2B_CHAT_FORBID", sent);
            UnityEngine.GameObject chat = null, go = null;
            try
            {
                role.level = 1; // the ban function's level condition
                PanelView.OpenFuncs(164);
                PluginMM.title.model.all_title = new List<PackTitle.title_info> { new PackTitle.title_info { id = 501, expire = (uint)TimeUtils.GetServerTimeSec() + 3600 } };
                var dlg = new ChatMainDlg();
                typeof(mygui2.MyPanel2).GetField("_show", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(dlg, true); // as its Show
                Assert.Throws<System.Reflection.TargetInvocationException>(() => PanelView.Show("chatmaindlg.json", dlg)); // stops at the role list, as below
                chat = dlg.gameObject;
                PluginMM.chat_sys.m_chat_main_dialog = dlg;
                Assert.True(PluginMM.chat_sys.IsChatDlgShowing());
                var menu = new ViewOtherRolePanel();
                menu.SetInfo(20002, "Bob", 1, 1, 0, 0, "1001_20002", null, null, UnityEngine.Vector2.zero, true, true, false);
                go = PanelView.Show("viewotherrolepanel.json", menu);
                Assert.Empty(sent);
            }
            finally
            {
                unwatch();
                PanelView.Hide(go);
                PanelView.Hide(chat);
                PluginMM.chat_sys.m_chat_main_dialog = dlg_was;
                PluginMM.title.model.all_title = titles;
                role.level = level;
            }
        }

        // the chat panel's btn_name_disable_channel_btn opens ChatDisableChannelPanel: a tapped channel flips its "hide in the
        // world view" mark in the model and the saved settings; a second tap clears it
        [Fact]
        public void DisableChannelPanelFlipsTheChannelsHiddenMark()
        {
            Init();
            var model = PluginMM.chat_sys.model;
            var config = BaseApp.config;
            if (config == null)
                BaseApp.config = new UnityEngine.GameObject("config").AddComponent<BaseConfig>(); // as BaseApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("chatdisablechannelpanel.json", new ChatDisableChannelPanel());
                bool was;
                model.m_selected_channels.TryGetValue(entity.ChatDefs.CHAT_TYPE_WORLD, out was);
                PanelView.Click(go, "WORLD");
                Assert.Equal(!was, model.GetChatViewDisableChannels()[entity.ChatDefs.CHAT_TYPE_WORLD]);
                Assert.Equal(!was, BaseApp.config.not_chat_world_show_world);
                PanelView.Click(go, "WORLD");
                Assert.Equal(was, model.GetChatViewDisableChannels()[entity.ChatDefs.CHAT_TYPE_WORLD]);
                Assert.Equal(was, BaseApp.config.not_chat_world_show_world);
            }
            finally
            {
                PanelView.Hide(go);
                BaseApp.config = config;
            }
        }

        // two channels hidden one after the other (WORLD, then GANG) both stay ticked, as both stay hidden in the model
        // (the view's channel list let one be ticked at a time: WORLD showed unticked while world chat stayed hidden)
        [Fact]
        public void DisableChannelPanelKeepsEachHiddenChannelTicked()
        {
            Init();
            var model = PluginMM.chat_sys.model;
            var config = BaseApp.config;
            if (config == null)
                BaseApp.config = new UnityEngine.GameObject("config").AddComponent<BaseConfig>(); // as BaseApp's start makes it
            var saved = new Dictionary<int, bool>(model.m_selected_channels);
            UnityEngine.GameObject go = null;
            try
            {
                model.m_selected_channels.Clear();
                go = PanelView.Show("chatdisablechannelpanel.json", new ChatDisableChannelPanel());
                foreach (string name in new[] { "WORLD", "GANG" })
                {
                    var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                    ped.button = UnityEngine.EventSystems.PointerEventData.InputButton.Left;
                    PanelView.Click(go, name); // the player's tap reaches the channel's button and its toggle
                    PanelView.Find(go, name).GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                }
                Assert.True(model.m_selected_channels[entity.ChatDefs.CHAT_TYPE_WORLD]);
                Assert.True(PanelView.Find(go, "WORLD").GetComponent<UnityEngine.UI.Toggle>().isOn);
                Assert.True(PanelView.Find(go, "GANG").GetComponent<UnityEngine.UI.Toggle>().isOn);
            }
            finally
            {
                PanelView.Hide(go);
                model.m_selected_channels.Clear();
                foreach (var kv in saved)
                    model.m_selected_channels[kv.Key] = kv.Value;
                BaseApp.config = config;
            }
        }

        // the chat panel (opened with the pigeon dialog by the daily task's function 82): `btn_name_emotion` opens the
        // emotion list, an emotion item adds its "#N" to the message; `btn_name_pigeon` opens the pigeon dialog again
        [Fact]
        public void ChatPanelEmotionsAndPigeonButton()
        {
            Init();
            var role = PluginMM.role.model.role;
            int vip = role.vip;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var pigeon_field = typeof(ChatSysControl).GetField("m_chat_send_pigeon_dlg", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var pigeon_was = pigeon_field.GetValue(PluginMM.chat_sys);
            UnityEngine.GameObject go = null;
            try
            {
                role.vip = 1;
                var panel = new ChatMainDlg();
                typeof(mygui2.MyPanel2).GetField("_show", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(panel, true); // as its Show
                // its show stops at the empty-named role list, as in a run (the emotion list is found before it)
                Assert.Throws<System.Reflection.TargetInvocationException>(() => PanelView.Show("chatmaindlg.json", panel));
                go = panel.gameObject;
                var emotions = PanelView.Find(go, "emotions_list");
                PanelView.Click(go, "btn_name_emotion");
                Assert.True(emotions.activeSelf);
                PanelView.Click(go, "btn_name_emotion_item1");
                Assert.Equal("#1", PanelView.Find(go, "chat_txt").GetComponent<UnityEngine.UI.InputField>().text);

                PanelView.Click(go, "btn_name_pigeon");
                var pigeon = (ChatSendPigeonDlg)pigeon_field.GetValue(PluginMM.chat_sys);
                Assert.True(pigeon != null && pigeon.IsShow);
            }
            finally
            {
                pigeon_field.SetValue(PluginMM.chat_sys, pigeon_was);
                PanelView.Hide(go);
                role.vip = vip;
                PluginApp.network = network;
            }
        }
    }
}

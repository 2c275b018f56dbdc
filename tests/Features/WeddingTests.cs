extern alias server;
using System.Collections.Generic;
using PackWedding;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Wedding: the server's wedding list reaches WeddingModel, and the ceremony's state WeddingSceneModel, through the
    // opcode map, as the game joins them.
    [Collection("UnityPlayerLoop")]
    public class WeddingTests
    {
        static WeddingOrder Order(uint id, uint status, uint male_cid, int start, int end)
        {
            var o = new WeddingOrder();
            o.weding_id = id;
            o.type = 1;
            o.start_time = (uint)start;
            o.end_time = (uint)end;
            o.order_status = status;
            o.male_cid = male_cid;
            o.male_nick = "groom " + id;
            o.female_cid = 0;
            o.female_nick = "bride " + id;
            o.invite_card_status = 0;
            return o;
        }

        static void Now()
        {
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
        }

        [Fact]
        public void ServerOrderListReachesModelWithOwnWedding()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            Now();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.id = 4242;
            var model = PluginMM.wedding.model;
            Assert.NotNull(model.orderlist); // read before the server answers (the activity list): an empty list
            int updates = 0;
            Action on_update = () => updates++;
            model.OnOrderingUpdate += on_update;
            try
            {
                int now = TimeUtils.GetServerTimeSec();
                var msg = new B2C_WEDDING_GET_ORDERINFO();
                msg.orders = new List<WeddingOrder> {
                    Order(1, 1, 0, now + 3600, now + 5400),        // a free hall, not booked
                    Order(2, 2, 4242, now - 60, now + 1800),       // the role's own wedding, running
                };
                int opcode = (int)OpCodes_S2C.B2C_WEDDING_GET_ORDERINFO;
                object decoded = Wire.EncodeDecode(B2C_WEDDING_GET_ORDERINFO.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(2, model.orderlist.Count);
                Assert.NotNull(model.my_orderinfo);
                Assert.Equal(2, model.my_orderinfo.weding_id);
                Assert.Equal("groom 2", model.my_orderinfo.male_nick);
                Assert.True(model.IsWeddingCanEnter());               // a booked wedding is running now
                Assert.Single(model.GetCanEnterOrderList());          // only booked ones can be entered
                Assert.Equal(1, model.GetCurWeddingInfo().type);
            }
            finally
            {
                model.OnOrderingUpdate -= on_update;
                model.orderlist.Clear();
                model.my_orderinfo = null;
                PluginMM.role.model.role = role;
            }
        }

        [Fact]
        public void CeremonyUpdateBeforeItsInfoIsIgnoredThenApplied()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.wedding_scene.model;
            model.Clear();
            int updates = 0;
            Action on_update = () => updates++;
            model.EvenInfotUpdate += on_update;
            try
            {
                var upd = new M2C_WEDDING_INFO_UPDATE();
                upd.status = 3;
                upd.qifen_value = 150;
                upd.qifen_index = 2;
                upd.qifen_value_cleaned = false;
                int op_upd = (int)OpCodes_S2C.M2C_WEDDING_INFO_UPDATE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op_upd, Wire.EncodeDecode(M2C_WEDDING_INFO_UPDATE.GetPBMsgInfo(), upd, op_upd)));
                Assert.Null(model.WeddingInfo); // no ceremony yet: the update has nothing to change
                Assert.Equal(0, updates);

                var info = new M2C_WEDDING_INFO();
                info.femalecid = 2; info.mailcid = 1; info.male_nick = "a"; info.female_nick = "b";
                info.status = 1; info.qifen_value = 0; info.qifen_index = 1; info.type = 1;
                info.begin_time = 100; info.end_time = 200; info.liyi_start_time = 0; info.gender1 = 1; info.gender2 = 2;
                int op_info = (int)OpCodes_S2C.M2C_WEDDING_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op_info, Wire.EncodeDecode(M2C_WEDDING_INFO.GetPBMsgInfo(), info, op_info)));
                Assert.True(OpcodeMap.DispatchProbuf((uint)op_upd, Wire.EncodeDecode(M2C_WEDDING_INFO_UPDATE.GetPBMsgInfo(), upd, op_upd)));
                Assert.Equal(2, updates);
                Assert.Equal(3u, model.WeddingInfo.status);
                Assert.Equal(150u, model.WeddingInfo.qifen_value);
                Assert.Equal("a", model.WeddingInfo.male_nick);
            }
            finally
            {
                model.EvenInfotUpdate -= on_update;
                model.Clear();
            }
        }

        // the booking panel (WeddingOrderPanel: a free hall's `btn` on the main panel opens it), built from its view:
        // one row per wedding kind (table Wedding) with its name and price
        [Fact]
        public void OrderPanelListsTheWeddingKindsWithTheirPrices()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            DB.WeddingList.Clear();
            DB.ParseAndInitCsvData("Wedding", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "Wedding.xml")));
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            var panel = new WeddingOrderPanel();
            var go = PanelView.Show("weddingorderpanel.json", panel);
            try
            {
                var list = panel.FindChild<UnityEngine.UI.List>("orderList");
                Assert.Equal(3, list.ItemCount);
                Assert.Contains("wedding 2", PanelView.Find(list.GetItem(1), "title").GetComponent<UnityEngine.UI.Text>().text);
                Assert.EndsWith("300", PanelView.Find(list.GetItem(2), "costnumber").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.role.model.role = role;
            }
        }

        // an invited hall's `btn` on the main panel (invite_card_status 2) opens WeddingJoinPanel, built from its view: it
        // clears the invitation's red flag, names the couple, and `btn_jion` asks to enter the hall
        [Fact]
        public void JoinPanelShowsTheInvitationAndEntersTheHall()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            Now();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            DB.WeddingList.Clear();
            DB.ParseAndInitCsvData("Wedding", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "Wedding.xml")));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2B_WEDDING_")) sent.Add(text); };
            var model = PluginMM.wedding.model;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            UnityEngine.GameObject go = null;
            try
            {
                int now = TimeUtils.GetServerTimeSec();
                var msg = new B2C_WEDDING_GET_ORDERINFO();
                msg.orders = new List<WeddingOrder> { Order(3, 2, 77, now + 3600, now + 5400) };
                msg.orders[0].invite_card_status = 2;
                int opcode = (int)OpCodes_S2C.B2C_WEDDING_GET_ORDERINFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_WEDDING_GET_ORDERINFO.GetPBMsgInfo(), msg, opcode)));
                var panel = new WeddingJoinPanel();
                panel.weddinginfo = model.orderlist[0];
                UnityEngine.Application.logMessageReceived += on_log;
                go = PanelView.Show("weddingjoinpanel.json", panel);
                Assert.Contains("REDFLAG_CLEAR", Assert.Single(sent));
                Assert.Contains("groom 3", PanelView.Find(go, "txt_time").GetComponent<UnityEngine.UI.Text>().text);
                PanelView.Click(go, "btn_jion");
                Assert.Contains("C2B_WEDDING_ENTRY", sent[1]);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                model.orderlist.Clear();
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // the application check panel's apply and money pages (WeddingapplylistLogicLogic, WeddingMoneyListLogic, on their
        // nodes applylist and moneylist in the panel's shipped view; the panel opens from the hall's and the wedding list's
        // path-compared ids) redraw on the model's apply-list update (their updateview was never subscribed): the server's
        // "refuse all" setting and the guests' gifts show.
        // The answer is handed on as decoded: its field names are hidden strings.
        [Fact]
        public void ApplyPageRedrawsOnTheApplyListAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it (the toggle's change asks the server)
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character(); // the logged-in role (the gift sum's half is by gender)
            var go = PanelView.Load("weddingapplycheckpanel.json");
            var root = PanelView.Find(go, "applylist");
            var money = PanelView.Find(go, "moneylist");
            var refuse_all = PanelView.Find(root, "RefuseAll").GetComponent<UnityEngine.UI.Toggle>();
            var accept_all = PanelView.Find(root, "AcceptAll");
            var gifts = money.transform.Find("moneylist").GetComponent<UnityEngine.UI.List>();
            try
            {
                root.SetActive(true); // both pages shown, as their tabs show them
                money.SetActive(true);
                PanelView.Bind(new WeddingapplylistLogicLogic(), root);
                PanelView.Bind(new WeddingMoneyListLogic(), money);
                Assert.False(refuse_all.isOn);
                Assert.Equal(0, gifts.ItemCount);
                var msg = new B2C_WEDDING_GET_APPLIES();
                msg.applies = new List<WeddingApply>();
                msg.gift = new List<WeddingGift> { new WeddingGift { role = new WeddingRole { nick = "Bob", prof = 1, gender = 1, level = 30, vip = 1 }, gold = 4 } };
                msg.all_notpermit = true;
                msg.all_permit = false;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_WEDDING_GET_APPLIES, msg));
                Assert.True(refuse_all.isOn);
                Assert.False(accept_all.activeSelf);
                Assert.Equal(1, gifts.ItemCount); // the guest's gift
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
                PluginMM.role.model.role = role;
            }
        }

        // WeddinginvitePanel (WeddingControl.showinvitepanel: the couple's invitations before the ceremony) lists the
        // friends on its friend page and the gang on its gang page: their type (which the prefab gave; both pages drew
        // the gang) set as the panel inits; the answer to its ask marks the invited friends (its redraw heard nothing)
        [Fact]
        public void InvitePanelListsFriendsOnOnePageAndTheGangOnTheOther()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var gang = PluginMM.gang.model;
            UnityEngine.GameObject go = null;
            try
            {
                PluginMM.wedding.model.my_orderinfo = new entity.WeddingOrder();
                var add = new PackFriend.B2C_ADD_FRIEND();
                add.friend = new PackFriend.FriendsData { friend_unique_key = "t1_erin", friend_gcid = 1000, friend_cid = 31, friend_nick = "Erin",
                    friend_type = (byte)entity.FriendDefs.FRIEND_TYPE_LOCAL, focus_time = 0, is_online = true, intimacy = 0 };
                PanelView.Dispatch(PackFriend.B2C_ADD_FRIEND.GetPBMsgInfo(), add, OpCodes_S2C.B2C_ADD_FRIEND);
                gang.GangMembers = new List<entity.GangMember> { new entity.GangMember { id = 41, nick = "Finn" }, new entity.GangMember { id = 42, nick = "Gus" } };
                go = PanelView.Show("weddinginvitepanel.json", new WeddinginvitePanel());
                Assert.NotNull(PanelView.Find(PanelView.Find(go, "friend"), "good_friend_31"));
                Assert.NotNull(PanelView.Find(PanelView.Find(go, "gang"), "gang_member_42"));
                var info = new PackWedding.B2C_WEDDING_INVITATION_INFO(); // the answer to the panel's ask on show
                info.invited_cids = new List<uint> { 31 };
                info.total_cardnum = 5;
                info.invite_cardnum = 4;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_WEDDING_INVITATION_INFO, info)); // as decoded (hidden field names)
                var friend_item = PanelView.Find(PanelView.Find(go, "friend"), "good_friend_31");
                Assert.Equal(Lang.GetString("s-yaoqinged"), PanelView.Find(PanelView.Find(friend_item, "button_invite"), "text").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.wedding.model.my_orderinfo = null;
                PluginMM.wedding.model.invited_cidlist = null;
                PluginMM.friend.model.OnRestart();
                gang.GangMembers = null;
                PluginApp.network = network;
            }
        }

        // the invitations' friend page asks for the friends as it inits: it lists them once the answer arrives
        [Fact]
        public void InviteFriendPageListsTheFriendsOnTheAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var gang = PluginMM.gang.model;
            UnityEngine.GameObject go = null;
            try
            {
                PluginMM.wedding.model.my_orderinfo = new entity.WeddingOrder();
                gang.GangMembers = new List<entity.GangMember>();
                go = PanelView.Show("weddinginvitepanel.json", new WeddinginvitePanel());
                var friend = PanelView.Find(go, "friend");
                Assert.Null(PanelView.Find(friend, "good_friend_31"));
                var friends = new PackFriend.B2C_GET_FRIENDS();
                friends.page_id = 1;
                friends.total_count = 1;
                friends.arr_friends = new List<PackFriend.FriendsData>();
                friends.arr_friends.Add(new PackFriend.FriendsData { friend_unique_key = "t1_erin", friend_gcid = 1000, friend_cid = 31, friend_nick = "Erin",
                    friend_type = (byte)entity.FriendDefs.FRIEND_TYPE_LOCAL, focus_time = 0, is_online = true, intimacy = 0 });
                PanelView.Dispatch(PackFriend.B2C_GET_FRIENDS.GetPBMsgInfo(), friends, OpCodes_S2C.B2C_GET_FRIENDS);
                Assert.NotNull(PanelView.Find(friend, "good_friend_31"));
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.wedding.model.my_orderinfo = null;
                PluginMM.friend.model.OnRestart();
                gang.GangMembers = null;
                PluginApp.network = network;
            }
        }

        // the join panel (a hall's invitation in the wedding list) could be left only by btn_jion, which enters the hall:
        // its code takes no close and its view lacked MyPanel2's default btn_close
        [Fact]
        public void JoinPanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            Now();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            DB.WeddingList.Clear();
            DB.ParseAndInitCsvData("Wedding", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "Wedding.xml")));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.wedding.model;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            UnityEngine.GameObject go = null;
            try
            {
                int now = TimeUtils.GetServerTimeSec();
                var msg = new B2C_WEDDING_GET_ORDERINFO();
                msg.orders = new List<WeddingOrder> { Order(3, 2, 77, now + 3600, now + 5400) };
                int opcode = (int)OpCodes_S2C.B2C_WEDDING_GET_ORDERINFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_WEDDING_GET_ORDERINFO.GetPBMsgInfo(), msg, opcode)));
                var panel = new WeddingJoinPanel();
                panel.weddinginfo = model.orderlist[0];
                go = PanelView.Show("weddingjoinpanel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
                model.orderlist.Clear();
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // in the hall, another guest's toast (M2C_WEDDING_TOAST_ALL) shows as a toast row of the action panel; its
        // `wedding_show_3` drinks back: the toast sits on the row, not on the button (its data was read from the button: a throw)
        [Fact]
        public void ActionPanelDrinksBackAnotherGuestsToast()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            Now();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2M_WEDDING_TOAST_BACK")) sent.Add(text); };
            var model = PluginMM.wedding_scene.model;
            UnityEngine.GameObject go = null;
            try
            {
                var self = new M2C_WEDDING_SELF();
                self.issend_gift = 1; self.toast_times = 1; self.firework_times = 0; self.cat_getbox_times = 0;
                int op_self = (int)OpCodes_S2C.M2C_WEDDING_SELF;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op_self, Wire.EncodeDecode(M2C_WEDDING_SELF.GetPBMsgInfo(), self, op_self)));
                go = PanelView.Show("weddingactionpanel.json", new WeddingActionPanel());
                var toast = new M2C_WEDDING_TOAST_ALL();
                toast.toast_index = 5; toast.cid = 77; toast.name = "Eve"; toast.prof = 1; toast.gender = 2;
                toast.toast_endtime = (ulong)(TimeUtils.GetServerTimeMs() + 60000);
                int op_toast = (int)OpCodes_S2C.M2C_WEDDING_TOAST_ALL;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op_toast, Wire.EncodeDecode(M2C_WEDDING_TOAST_ALL.GetPBMsgInfo(), toast, op_toast)));
                var row = PanelView.Find(go, "wedding_juBei_Item_1");
                for (int i = 0; i < 20 && !row.activeSelf; i++) Task.UpdateAll(); // the page's toast task
                Assert.True(row.activeSelf);
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "wedding_show_3");
                Assert.Single(sent);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                model.Clear();
                PluginApp.network = network;
            }
        }

        // the hall's gift panel (a role that has not sent its gift) sends the default gift itself when its minute is up,
        // once: it sent C2M_WEDDING_SEND_GIFT again every half second while the panel stayed (until the server's answer)
        [Fact]
        public void GiftPanelSendsItsDefaultGiftOnceWhenTheMinuteIsUp()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            Now();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2M_WEDDING_SEND_GIFT")) sent.Add(text); };
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("weddinggoldgiftpanel.json", new WeddingGoldGiftPanel());
                UnityEngine.Application.logMessageReceived += on_log;
                // the minute passes on the server clock the panel reads
                TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 61000, 0);
                TimeUtils.UpdateFrame();
                for (int i = 0; i < 3; i++)
                {
                    System.Threading.Thread.Sleep(550); // the panel's task waits half a second between its looks
                    Task.UpdateAll();
                }
                Assert.Single(sent);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                Now();
                PluginApp.network = network;
            }
        }
    }
}

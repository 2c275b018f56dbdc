using System.Collections.Generic;
using PackFriend;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Friends: the server's answers reach FriendModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class FriendTests
    {
        static FriendsData Friend(string key, string nick, int focus_time, bool online, int intimacy)
        {
            var f = new FriendsData();
            f.friend_unique_key = key;
            f.friend_gcid = 1000;
            f.friend_nick = nick;
            f.friend_type = (byte)entity.FriendDefs.FRIEND_TYPE_LOCAL;
            f.focus_time = focus_time;
            f.is_online = online;
            f.intimacy = intimacy;
            return f;
        }

        [Fact]
        public void NewFriendAndRequestListReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.friend.model;
            Assert.False(PluginMM.friend.isFriend("t1_bob")); // asked before the server's simple list: none
            int updates = 0, req_updates = 0;
            System.Action on_update = () => updates++;
            System.Action on_req = () => req_updates++;
            model.OnFriendUpdate += on_update;
            model.OnFriendReqUpdate += on_req;
            try
            {
                int total = model.local_totalnum;
                var add = new B2C_ADD_FRIEND();
                add.friend = Friend("t1_bob", "Bob", 0, true, 0);
                PanelView.Dispatch(B2C_ADD_FRIEND.GetPBMsgInfo(), add, OpCodes_S2C.B2C_ADD_FRIEND);
                Assert.Equal(1, updates);
                Assert.Equal(total + 1, model.local_totalnum);
                Assert.True(PluginMM.friend.isFriend("t1_bob"));
                var bob = model.getFriendInfo("t1_bob", entity.FriendDefs.FRIEND_TYPE_LOCAL);
                Assert.Equal("Bob", bob.friend_nick);
                Assert.True(bob.is_online);

                var req = new B2C_GET_FRIEND_REQUEST_LIST();
                req.arr_friend = new List<FriendsData> { Friend("t1_carol", "Carol", 0, true, 0) };
                PanelView.Dispatch(B2C_GET_FRIEND_REQUEST_LIST.GetPBMsgInfo(), req, OpCodes_S2C.B2C_GET_FRIEND_REQUEST_LIST);
                Assert.Equal(1, req_updates);
                Assert.Single(model.allreqList);
                Assert.Equal("Carol", model.allreqList[0].friend_nick);
            }
            finally
            {
                model.OnFriendUpdate -= on_update;
                model.OnFriendReqUpdate -= on_req;
            }
        }

        [Fact]
        public void FriendsSortByFocusThenOnlineThenIntimacyAndBatchDeleteRemovesThem()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.friend.model;
            foreach (var f in new[] {
                Friend("t2_a", "offline", 0, false, 50),
                Friend("t2_b", "online low", 0, true, 5),
                Friend("t2_c", "online high", 0, true, 30),
                Friend("t2_d", "focused", 100, false, 0) })
            {
                var add = new B2C_ADD_FRIEND();
                add.friend = f;
                PanelView.Dispatch(B2C_ADD_FRIEND.GetPBMsgInfo(), add, OpCodes_S2C.B2C_ADD_FRIEND);
            }
            var order = model.getFriendList(entity.FriendDefs.FRIEND_TYPE_LOCAL)
                .FindAll(x => x.friend_unique_key.StartsWith("t2_")).ConvertAll(x => x.friend_unique_key);
            Assert.Equal(new List<string> { "t2_d", "t2_c", "t2_b", "t2_a" }, order);

            var del = new B2C_FRIEND_BATCH_DEL();
            del.friend_unique_key = new List<string> { "t2_a", "t2_b", "t2_c", "t2_d" };
            PanelView.Dispatch(B2C_FRIEND_BATCH_DEL.GetPBMsgInfo(), del, OpCodes_S2C.B2C_FRIEND_BATCH_DEL);
            Assert.Empty(model.getFriendList(entity.FriendDefs.FRIEND_TYPE_LOCAL).FindAll(x => x.friend_unique_key.StartsWith("t2_")));
            Assert.False(PluginMM.friend.isFriend("t2_c"));
        }

        // the server's search answer (B2C_SEARCH_FRIEND) fills FriendSearchPanel, built from its view; with the cross-server
        // function (945) closed, a row's add button only logs `friend_err_add` and asks nothing
        [Fact]
        public void SearchAnswerListsTheRoleAndAddNeedsItsFunction()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var logs = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => logs.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                var msg = new B2C_SEARCH_FRIEND();
                msg.arr_friends = new List<FriendsData> { Friend("1001_20002", "Bob", 0, true, 0) };
                PanelView.Dispatch(B2C_SEARCH_FRIEND.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_SEARCH_FRIEND);
                var panel = new FriendSearchPanel();
                go = PanelView.Show("friendsearchpanel.json", panel);
                var row = PanelView.Find(go, "friend_item 0");
                Assert.Equal("Bob", PanelView.Find(row, "vtx_name").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(PluginMM.func_open.IsFuncOpen(945));
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(row, "btn_friend_add");
                Assert.Contains(logs, l => l.Contains("friend_err_add"));
                Assert.DoesNotContain(logs, l => l.Contains("C2B_ADD_FRIEND"));
                // the result has no close of its own: MyPanel2's default btn_close hides it
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
            }
        }

        // the friend panel's menu follows the lovers' info it asks for as it shows (its handler was never subscribed):
        // with function 147 open, the lover ring tab hides once the answer says the role is unmarried (it shows only while
        // married with a lover ring worn).
        // The answer is handed on as decoded: its field names are hidden strings.
        [Fact]
        public void FriendPanelHidesTheRingTabWhenUnmarried()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.lovers.model;
            var lovers_info = model.lovers_info;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("friendpanel.json", new FriendPanel());
                var funcs = new PackOpenFunc.M2C_OPENFUNC_BASE_INFO();
                funcs.arr_open_func = new List<PackOpenFunc.OpenFuncInfo> { new PackOpenFunc.OpenFuncInfo() };
                funcs.arr_open_func[0].open_func_id = 147;
                funcs.arr_open_func[0].condition = 1;
                PanelView.Dispatch(PackOpenFunc.M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), funcs, OpCodes_S2C.M2C_OPENFUNC_BASE_INFO);
                var ring = PanelView.Find(go, "lover_ring");
                ring.SetActive(true); // the tab as an earlier marriage left it
                var info = new PackLovers.B2C_LOVERS_GET_LOVERS_INFO();
                info.lovers_info = new PackLovers.LoversInfo();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_LOVERS_GET_LOVERS_INFO, info));
                Assert.False(ring.activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                model.lovers_info = lovers_info;
                PluginApp.network = network;
            }
        }

        // the friend panel's family and lovers tabs (its view's `jiazu` and `lovers`) show only with their functions
        // open (100 and 130): with the family's alone open the lovers tab hides as the panel shows
        [Fact]
        public void FriendPanelShowsTheFamilyAndLoversTabsByTheirFunctions()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character { level = 1 }; // the open functions' level condition
            UnityEngine.GameObject go = null;
            try
            {
                PanelView.OpenFuncs(100);
                go = PanelView.Show("friendpanel.json", new FriendPanel());
                UnityEngine.StandInLoop.Frame(0.02f); // its tab group starts: the panel sets its tabs
                Assert.True(PanelView.Find(go, "jiazu").activeSelf);
                Assert.False(PanelView.Find(go, "lovers").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.func_open.model.OnRestart();
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // the blacklist panel (FriendBlackPanel; the friend page's button that opens it only a hidden string names), built
        // from its view, redraws on the blacklist's update (its handler was never subscribed): a role the server
        // blacklists (B2C_FRIEND_BLACK_ADD) shows, and leaves once the server confirms its removal (B2C_FRIEND_BLACK_DELETE)
        [Fact]
        public void BlacklistPanelRedrawsOnAddAndDelete()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.blackfriend.model;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("friendblackpanel.json", new FriendBlackPanel());
                var empty = PanelView.Find(go, "Empty");
                Assert.True(empty.activeSelf);
                var add = new B2C_FRIEND_BLACK_ADD();
                add.data = Friend("t4_bob", "Bob", 0, true, 0);
                PanelView.Dispatch(B2C_FRIEND_BLACK_ADD.GetPBMsgInfo(), add, OpCodes_S2C.B2C_FRIEND_BLACK_ADD);
                var row = PanelView.Find(go, "black_item 0");
                Assert.Equal("Bob", PanelView.Find(row, "FriendName").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(empty.activeSelf);

                model.SendDelBlack("t4_bob");
                PanelView.Dispatch(B2C_FRIEND_BLACK_DELETE.GetPBMsgInfo(), new B2C_FRIEND_BLACK_DELETE(), OpCodes_S2C.B2C_FRIEND_BLACK_DELETE);
                Assert.True(empty.activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the bag's give list (PackageGiveListPanel; the bag's give mode that opens it needs the bag: hidden fields),
        // built from its view: showing asks for the both-way friends (C2B_FRIEND_GET_BOTH_FRIEND), and their answer
        // fills the list (its redraw was never subscribed)
        [Fact]
        public void GiveListShowsTheBothWayFriendsOnTheirAnswer()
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
                UnityEngine.Application.logMessageReceived += on_log;
                go = PanelView.Show("packagegivelistpanel.json", new PackageGiveListPanel());
                Assert.Contains(sent, x => x.Contains("C2B_FRIEND_GET_BOTH_FRIEND"));
                var empty = PanelView.Find(go, "panel2.empty");
                Assert.True(empty.activeSelf);
                var both = new B2C_FRIEND_GET_BOTH_FRIEND();
                both.both_friends = new List<FriendsData> { Friend("t5_bob", "Bob", 0, true, 12) };
                PanelView.Dispatch(B2C_FRIEND_GET_BOTH_FRIEND.GetPBMsgInfo(), both, OpCodes_S2C.B2C_FRIEND_GET_BOTH_FRIEND);
                Assert.False(empty.activeSelf);
                Assert.Equal("Bob", PanelView.Find(PanelView.Find(go, "give_item 0"), "vtx_name").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginMM.friend.model.bothfriend_list = null;
                PluginApp.network = network;
            }
        }

        // FriendInvitePanel (the friend picker a team or mine invite opens: PluginMM.friend.ShowFriendSelectPanel) lists
        // the local friends on its local page and the other server's on its remote page: their friendtype (which the
        // prefab gave; getFriendList(0) was null and the show threw) set as the panel inits; a pick hands the friend on
        [Fact]
        public void InvitePanelListsEachPagesFriendsAndHandsThePickOn()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.friend.model;
            UnityEngine.GameObject go = null;
            entity.FriendsData picked = null;
            try
            {
                var add = new B2C_ADD_FRIEND();
                add.friend = Friend("t1_dave", "Dave", 0, true, 0);
                add.friend.is_both_friends = true; // a local friend one way only cannot be invited
                PanelView.Dispatch(B2C_ADD_FRIEND.GetPBMsgInfo(), add, OpCodes_S2C.B2C_ADD_FRIEND);
                FriendInvitePanel.invite_callback = f => picked = f;
                FriendInvitePanel.invite_type = FriendInvitePanel.invite_common_type;
                go = PanelView.Show("friendinvitepanel.json", new FriendInvitePanel());
                var local = PanelView.Find(go, "local");
                var item = PanelView.Find(local, "item 0");
                Assert.Equal("Dave", PanelView.Find(item, "vtx_name").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(PanelView.Find(local, "empty").activeSelf);
                Assert.True(PanelView.Find(PanelView.Find(go, "remote"), "empty").activeSelf);
                PanelView.Click(item, "btn_invite");
                Assert.Equal("Dave", picked.friend_nick);
            }
            finally
            {
                PanelView.Hide(go);
                FriendInvitePanel.invite_callback = null;
                model.OnRestart();
                PluginApp.network = network;
            }
        }
    

        // the friend picker's pages (FriendInviteLogic) ask for their friends (C2B_GET_FRIENDS) as they show; the answer's
        // friends now list on the page (its updateview never heard OnFriendUpdate: a first opening stayed empty)
        [Fact]
        public void InvitePanelListsTheFriendsOnItsAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                FriendInvitePanel.invite_type = FriendInvitePanel.invite_common_type;
                go = PanelView.Show("friendinvitepanel.json", new FriendInvitePanel());
                var local = PanelView.Find(go, "local");
                Assert.Null(PanelView.Find(local, "item 0"));
                var friends = new B2C_GET_FRIENDS();
                friends.page_id = 1;
                friends.total_count = 1;
                friends.arr_friends = new List<FriendsData> { Friend("t1_dave", "Dave", 0, true, 0) };
                friends.arr_friends[0].is_both_friends = true;
                PanelView.Dispatch(B2C_GET_FRIENDS.GetPBMsgInfo(), friends, OpCodes_S2C.B2C_GET_FRIENDS);
                var item = PanelView.Find(local, "item 0");
                Assert.NotNull(item);
                Assert.Equal("Dave", PanelView.Find(item, "vtx_name").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.friend.model.OnRestart();
                PluginApp.network = network;
            }
        }
    

        [Fact]
        public void OnlineUpdateWithoutIntimacyKeepsTheFriendsLove()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.friend.model;
            var saved = model.allfriends;
            try
            {
                var simple = new B2C_SEND_SIMPLE_FRIEND();
                var sf = new simple_friend();
                sf.friend_unique_key = "t4_eve";
                sf.intimacy = 1500;
                simple.arr_friend = new List<simple_friend> { sf };
                PanelView.Dispatch(B2C_SEND_SIMPLE_FRIEND.GetPBMsgInfo(), simple, OpCodes_S2C.B2C_SEND_SIMPLE_FRIEND);
                var f = Friend("t4_eve", "Eve", 0, false, 0);
                f.intimacy = null; // an online change: the update carries no intimacy
                var upd = new B2C_FRIEND_UPDATE_ATTRIB();
                upd.arr_friends = new List<FriendsData> { f };
                PanelView.Dispatch(B2C_FRIEND_UPDATE_ATTRIB.GetPBMsgInfo(), upd, OpCodes_S2C.B2C_FRIEND_UPDATE_ATTRIB);
                Assert.Equal(1500, PluginMM.friend.getFriendLove("t4_eve"));
            }
            finally
            {
                model.allfriends = saved;
            }
        }

        // a gift to a friend missing from the local list (a cross-server one) takes the answer's love and redraws the
        // friends (B2C_ADD_INITMACY threw on the missing local friend)
        [Fact]
        public void GiftToAFriendOutsideTheLocalListRedrawsItsLove()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.friend.model;
            var saved = model.allfriends;
            int updates = 0;
            System.Action on_update = () => updates++;
            model.OnFriendUpdate += on_update;
            try
            {
                var sf = new simple_friend();
                sf.friend_unique_key = "t4_eve";
                sf.intimacy = 1500;
                model.allfriends = new List<simple_friend> { sf };
                model.SendFlower(1, "t4_eve", 10);
                var msg = new B2C_ADD_INITMACY();
                msg.intimacy = 1600;
                PanelView.Dispatch(B2C_ADD_INITMACY.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_ADD_INITMACY);
                Assert.Equal(1600, PluginMM.friend.getFriendLove("t4_eve"));
                Assert.Equal(1, updates);
            }
            finally
            {
                model.OnFriendUpdate -= on_update;
                model.allfriends = saved;
                PluginApp.network = network;
            }
        }

        // the check whether a role is a friend (C2B_CHECK_IS_FRIEND) names the role asked about (it was sent without it)
        [Fact]
        public void IsFriendCheckNamesTheRole()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var sent = new List<string>();
            var unwatch = PanelView.WatchSends("C2B_CHECK_IS_FRIEND", sent);
            try
            {
                PluginMM.friend.model.SendIsFriend("1001_20002");
                Assert.Contains("friend_unique_key = \"1001_20002\"", Assert.Single(sent));
            }
            finally
            {
                unwatch();
            }
        }

        // the friend search's name input (CommonInputPanel, FriendSearchPanel's search_firend_btn) could be left only by
        // searching a name: its code takes only `sure` and its view lacked MyPanel2's default btn_close
        [Fact]
        public void SearchInputClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as BaseApp's start: the shown panel hides through it
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            UnityEngine.GameObject go = null;
            try
            {
                CommonInputPanel.ShowPanel("find", "name", (name, p) => { });
                var panel = shown.Find(p => p is CommonInputPanel);
                go = PanelView.Show("commoninputpanel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
            }
        }
    }
}

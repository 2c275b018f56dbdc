extern alias server;
using System.Collections;
using System.Collections.Generic;
using PackWishingTree;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Wish tree: the server's wish tree reaches WishTreeModel through the opcode map, as the game joins it (tabs in
    // order); the tab to wish on is the first open one without a wish, and a granted wish fills its tab.
    [Collection("UnityPlayerLoop")]
    public class WishTreeTests
    {
        static WishingTreeInfo Tab(int tab_id, int open_time, int equip_id)
        {
            var t = new WishingTreeInfo();
            t.tab_id = tab_id;
            t.open_time = open_time;
            t.equip_id = equip_id;
            t.equip_num = equip_id > 0 ? 1 : 0;
            t.online = 0;
            t.need_online = 0;
            return t;
        }

        static void DispatchInfo(int now)
        {
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var msg = new M2C_WISHING_TREE_INFO();
            // tab 3 not open yet, tab 2 open and wished, tab 1 open and free
            msg.info = new List<WishingTreeInfo> { Tab(3, now + 3600, 0), Tab(2, now - 60, 21010101), Tab(1, now - 60, 0) };
            msg.award_state = 0;
            msg.equips = new Hashtable { { 21010101, 2 }, { 21020101, 5 } };
            msg.end_time = now + 86400;
            msg.online_uptime = 0;
            PanelView.Dispatch(M2C_WISHING_TREE_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_WISHING_TREE_INFO);
        }

        [Fact]
        public void ServerWishTreeReachesModelAndPicksTheTabToWishOn()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            DispatchInfo((int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            var data = PluginMM.wish_tree.model.wish_tree_data;
            Assert.Equal(new[] { 1, 2, 3 }, data.wish_tree_info_list.ConvertAll(x => x.tab_id).ToArray());
            Assert.Equal(2, data.wish_equips.Count);
            Assert.Equal(1, PluginMM.wish_tree.FindEnWishingTabId()); // tab 1: open, no wish
            Assert.Equal(3, PluginMM.wish_tree.GetNextOpenTabId());
        }

        [Fact]
        public void GrantedWishFillsItsTab()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            DispatchInfo((int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            var wished = new M2C_WISHING_TREE_WISHING();
            wished.tab_id = 1;
            wished.equip_id = 21020101;
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_WISHING_TREE_WISHING, Wire.EncodeDecode(M2C_WISHING_TREE_WISHING.GetPBMsgInfo(), wished, (int)OpCodes_S2C.M2C_WISHING_TREE_WISHING)));
            var tab = PluginMM.wish_tree.model.wish_tree_data.wish_tree_info_dic[1];
            Assert.Equal(21020101, tab.equip_id);
            Assert.Equal(5, tab.equip_num); // the number the wish equips list for it
            Assert.Equal(0, PluginMM.wish_tree.FindEnWishingTabId()); // every open tab holds a wish
        }

        // the wish tree page (WishTreeLogic, in WishTreePanel: the top menu's tree button; its view wishtreepanel.json,
        // the page's node wish_tree_logic) hides its tree until the server's wish tree comes, then shows it with the
        // reward button (its handler was never subscribed)
        [Fact]
        public void WishTreePageShowsTheServersTree()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory)); // the wish items
            PluginMM.wish_tree.model.wish_tree_data = null;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("wishtreepanel.json", new WishTreePanel());
                var main = PanelView.Find(go, "wish_tree_main");
                Assert.False(main.activeSelf);
                DispatchInfo((int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds()); // award_state 0: nothing to fetch
                Assert.True(main.activeSelf);
                Assert.False(PanelView.Find(go, "fetch_reward").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // a granted wish on the wish tree page flies its item to the tab, then ends the "wishing" texts once every open tab
        // holds a wish (the page's handler of the granted wish was never subscribed)
        [Fact]
        public void GrantedWishEndsThePagesWishing()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory));
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("wishtreepanel.json", new WishTreePanel());
                var wishing = PanelView.Find(go, "wishing_txt_1");
                wishing.SetActive(true); // wishing, as a tap on an open tab starts it
                DispatchInfo((int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds());
                var wished = new M2C_WISHING_TREE_WISHING();
                wished.tab_id = 1;
                wished.equip_id = 21020101;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_WISHING_TREE_WISHING, Wire.EncodeDecode(M2C_WISHING_TREE_WISHING.GetPBMsgInfo(), wished, (int)OpCodes_S2C.M2C_WISHING_TREE_WISHING)));
                for (int i = 0; i < 40 && wishing.activeSelf; i++) { Task.UpdateAll(); System.Threading.Thread.Sleep(50); } // the page's tasks only
                Assert.False(wishing.activeSelf); // the fly took 700 ms; no open tab is left to wish on
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the message tree panel (TreemessagePanel, its view treemessagepanel.json; it opens from a scene tap on the
        // tree, whose art is not shipped): the server's list draws the messages' tips and the answer to a left message
        // plays the sent effect on that message's tip (both handlers were never subscribed)
        [Fact]
        public void LeftMessagePlaysTheSentEffectOnItsTip()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var mine = new PackMessageTree.MessageTree();
            mine.id = 7;
            mine.nick = "Alice";
            mine.content = "hello";
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("treemessagepanel.json", new TreemessagePanel());
                var tips = PanelView.Find(go, "wenxintip");
                var other = new PackMessageTree.MessageTree();
                other.id = 3;
                other.nick = "Bob";
                other.content = "hi";
                var list = new PackMessageTree.B2C_MESSAGE_TREE_GET();
                list.lists = new List<PackMessageTree.MessageTree> { other, mine };
                int opcode = (int)OpCodes_S2C.B2C_MESSAGE_TREE_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackMessageTree.B2C_MESSAGE_TREE_GET.GetPBMsgInfo(), list, opcode)));
                Assert.Equal("hello", PanelView.Find(tips, "wenxintip2").GetComponentInChildren<UnityEngine.UI.Text>(true).text);
                var shown = new List<mygui2.MyPanel2>();
                global::Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(PanelView.Find(tips, "wenxintip2"), "btn_del"); // a tap on a message opens it
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                Assert.Contains(shown, p => p is TreemessageShowPanel);
                var left = new PackMessageTree.B2C_MESSAGE_TREE_DO_LEAVE();
                left.info = mine;
                opcode = (int)OpCodes_S2C.B2C_MESSAGE_TREE_DO_LEAVE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackMessageTree.B2C_MESSAGE_TREE_DO_LEAVE.GetPBMsgInfo(), left, opcode)));
                var effect_go = PanelView.Find(PanelView.Find(tips, "wenxintip2"), "newsend_effect");
                Assert.NotNull(effect_go.transform.Find("SimpleEffect newsend_effect")); // message 7 is the list's second
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.treemessage.model.OnRestart();
            }
        }
    }
}

extern alias server;
using System;
using System.Collections.Generic;
using PackSecretOrder;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Secret order (battle pass) / fight pass: the server's joined secret order reaches SecretOrderModel through the
    // handlers it registers in OnAppInit, as the game joins it, its six grid words kept for the order's kind (1 daily,
    // else the activity's); the fight pass info reaches FightPassModel, valid only with its function (286) open, and
    // the voucher panel's fight pass page shows it: a bought pass its days left, else the buy button.
    [Collection("UnityPlayerLoop")]
    public class SecretOrderTests
    {
        [Fact]
        public void ServerJoinedOrderFillsDailyWords()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.secretorder.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnSecretUpdate += on_update;
            try
            {
                var msg = new B2C_SECRET_ORDER_JOINED();
                msg.type = 1;
                msg.grid1 = "a";
                msg.grid2 = "b";
                msg.grid3 = "c";
                msg.grid4 = "d";
                msg.grid5 = "e";
                msg.grid6 = "f";
                int op = (int)OpCodes_S2C.B2C_SECRET_ORDER_JOINED;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(B2C_SECRET_ORDER_JOINED.GetPBMsgInfo(), msg, op)));
                Assert.Equal(1, updates);
                Assert.Equal(new[] { "a", "b", "c", "d", "e", "f" }, model.GetSecretStr(1).ToArray());
                Assert.Empty(model.GetSecretStr(2));
            }
            finally
            {
                model.OnSecretUpdate -= on_update;
                model.OnRestart();
            }
        }

        [Fact]
        public void FightPassInfoReachesModelButIsInvalidWhileFunctionClosed()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.fightpass.model;
            var msg = new PackFightPassport.M2C_FIGHT_PASSPORT_GET_INFO();
            msg.is_valid = 1;
            msg.valid_expire = 2000000000;
            msg.first_date = 20260101;
            msg.all_rewards = new List<PackFightPassport.Rewards>();
            int op = (int)OpCodes_S2C.M2C_FIGHT_PASSPORT_GET_INFO;
            Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackFightPassport.M2C_FIGHT_PASSPORT_GET_INFO.GetPBMsgInfo(), msg, op)));
            Assert.Equal(1, model.data.is_valid);
            Assert.False(PluginMM.func_open.IsFuncOpen(286));
            Assert.False(model.isvalid());
            model.data = null;
        }

        // the secret order page (OpeActivityPanel's, added under a group and a node that only hidden strings name: no view
        // holds it, so built here with the children its code looks up): the order's info it asks for as it shows (the model's OnSecretUpdate; never subscribed) redraws it:
        // the rank and the card button; so does a scratched grid (B2C_SECRET_ORDER_SCRATCH, the model's OnScrachResp)
        class SecretOrderPage : SecretOrderLogic
        {
            public void BindTo(GameObject go) { Bind1(go); }
        }

        [Fact]
        public void SecretOrderPageRedrawsOnItsInfoAndOnAScratchedGrid()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the page asks for the info as it shows
            var root = new GameObject("secretorder", typeof(RectTransform));
            var content = Child(root, "content", typeof(RectTransform));
            var input = Child(Child(content, "input", typeof(RectTransform)), "InputField", typeof(RectTransform), typeof(InputField)).GetComponent<InputField>();
            var rank = Child(content, "Text_rank", typeof(RectTransform), typeof(Text)).GetComponent<Text>();
            Child(content, "btn_complete", typeof(RectTransform), typeof(Button));
            Child(content, "Text_hint", typeof(RectTransform), typeof(Text));
            Child(content, "Text_award", typeof(RectTransform), typeof(Text));
            Child(Child(content, "Image_bg", typeof(RectTransform)), "act_time", typeof(RectTransform), typeof(Text));
            Child(Child(content, "content", typeof(RectTransform)), "list", typeof(RectTransform), typeof(UnityEngine.UI.List));
            var take = Child(Child(root, "menu", typeof(RectTransform)), "btn_card_take", typeof(RectTransform), typeof(Button));
            try
            {
                var page = new SecretOrderPage();
                page.order_type = 1;
                page.BindTo(root);
                Assert.False(content.activeSelf); // no info yet
                var info = new B2C_SECRET_ORDER_CRACKED();
                info.type = 1;
                info.rank = 0;
                info.status = 1;
                info.reward_equips = new System.Collections.Hashtable();
                info.end_time = 0;
                info.top_n = 3;
                info.can_award_num = 2;
                info.content = "abc";
                int op = (int)OpCodes_S2C.B2C_SECRET_ORDER_CRACKED;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(B2C_SECRET_ORDER_CRACKED.GetPBMsgInfo(), info, op)));
                Assert.True(content.activeSelf);
                Assert.Equal(Lang.GetString("secret_order_my_rank", 0), rank.text);
                Assert.True(take.activeSelf); // no rank: the card button
                var joined = new B2C_SECRET_ORDER_JOINED(); // the joined order's six grids, which a scratch fills
                joined.type = 1;
                joined.grid1 = joined.grid2 = joined.grid3 = joined.grid4 = joined.grid5 = joined.grid6 = "";
                op = (int)OpCodes_S2C.B2C_SECRET_ORDER_JOINED;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(B2C_SECRET_ORDER_JOINED.GetPBMsgInfo(), joined, op)));
                input.text = "typed";
                var scratch = new B2C_SECRET_ORDER_SCRATCH();
                scratch.type = 1;
                scratch.grid_num = 2;
                scratch.grid_content = "x";
                op = (int)OpCodes_S2C.B2C_SECRET_ORDER_SCRATCH;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(B2C_SECRET_ORDER_SCRATCH.GetPBMsgInfo(), scratch, op)));
                Assert.Equal("abc", input.text); // redrawn: the order's content again
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                PluginMM.secretorder.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the secret order's card panel (its shipped view; the page's `menu/btn_card_take`) asks for the joined order as it
        // shows and lists its six grids on the answer (OnSecretUpdate; never subscribed), then turns up a scratched grid
        [Fact]
        public void CardPanelListsTheGridsOfTheJoinedOrderAndTurnsUpAScratchedOne()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var panel = new SecretOrderCardPanel();
            panel.order_type = 1;
            var root = PanelView.Show("secretordercardpanel.json", panel);
            var list = PanelView.Find(root, "item_list").GetComponent<UnityEngine.UI.List>();
            try
            {
                Assert.Equal(0, list.ItemCount);
                var joined = new B2C_SECRET_ORDER_JOINED();
                joined.type = 1;
                joined.grid1 = "a";
                joined.grid2 = joined.grid3 = joined.grid4 = joined.grid5 = joined.grid6 = "";
                int op = (int)OpCodes_S2C.B2C_SECRET_ORDER_JOINED;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(B2C_SECRET_ORDER_JOINED.GetPBMsgInfo(), joined, op)));
                Assert.Equal(6, list.ItemCount);
                Assert.Equal("a", list.GetItem(0).transform.Find("item").GetComponent<Text>().text);
                Assert.False(list.GetItem(1).transform.Find("show").gameObject.activeSelf); // a hidden grid shows its back
                var scratched = new B2C_SECRET_ORDER_SCRATCH(); // a scratched grid turns up its word (onScrachResp; never subscribed)
                scratched.type = 1;
                scratched.grid_num = 2;
                scratched.grid_content = "b";
                op = (int)OpCodes_S2C.B2C_SECRET_ORDER_SCRATCH;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(B2C_SECRET_ORDER_SCRATCH.GetPBMsgInfo(), scratched, op)));
                Assert.True(list.GetItem(1).transform.Find("show").gameObject.activeSelf);
                Assert.Equal("b", list.GetItem(1).transform.Find("item").GetComponent<Text>().text);
            }
            finally
            {
                PanelView.Hide(root);
                PluginMM.secretorder.model.OnRestart();
                PluginApp.network = network;
            }
        }

        static GameObject Child(GameObject parent, string name, params Type[] comps)
        {
            var go = new GameObject(name, comps);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        static void DispatchPass(int is_valid, int valid_expire, int first_date, params PackFightPassport.Rewards[] rewards)
        {
            var msg = new PackFightPassport.M2C_FIGHT_PASSPORT_GET_INFO();
            msg.is_valid = (byte)is_valid;
            msg.valid_expire = valid_expire;
            msg.first_date = first_date;
            msg.all_rewards = new List<PackFightPassport.Rewards>(rewards);
            PanelView.Dispatch(PackFightPassport.M2C_FIGHT_PASSPORT_GET_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_FIGHT_PASSPORT_GET_INFO);
        }

        [Fact]
        public void FightPassPageShowsDaysLeftOfBoughtPassElseBuyButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the page asks for the info as it shows
            var go = PanelView.Load("voucherpanel.json"); // the fight pass page in the voucher panel's view
            go.SetActive(true); // the panel shown
            var root = PanelView.Find(go, "fightpass");
            root.SetActive(true); // as its tab shows it
            var time_txt = PanelView.Find(root, "time_txt").GetComponent<Text>();
            var tips_txt = PanelView.Find(root, "tips_txt");
            var go_btn = PanelView.Find(root, "goBtn");
            var day = PanelView.Find(go_btn, "day").GetComponent<Text>();
            try
            {
                DateTime today = TimeUtils.GetServerTimeAsDateTime();
                DispatchPass(1, int.Parse(today.AddDays(9).ToString("yyyyMMdd")), 0);
                PanelView.Bind(new FightPassLogic(), root);
                Assert.True(tips_txt.activeSelf);
                Assert.False(go_btn.activeSelf); // bought: no buy button
                Assert.Equal(Lang.GetString("fight_pre_tips"), time_txt.text);
                Assert.Equal(Lang.GetString("fight_left_day", new object[] { 10 }), tips_txt.GetComponent<Text>().text);

                DispatchPass(0, 0, int.Parse(today.AddDays(-2).ToString("yyyyMMdd"))); // the shown page redraws on the answer
                Assert.False(tips_txt.activeSelf);
                Assert.True(go_btn.activeSelf); // not bought: the buy button with the days on sale
                Assert.Equal(Lang.GetString("fight_pre_sell_day", new object[] { 3 }), day.text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.fightpass.model.data = null;
                PluginApp.network = network;
            }
        }
        // VoucherControl.ShowPanel(page) names the tab the voucher panel selects as it starts: the fight pass tab's
        // page shows (and asks for the pass info), the VIP page it replaces hides
        [Fact]
        public void VoucherPanelOpensOnTheNamedTabsPage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            MatchEggTests.LoadVipTable(); // the VIP page, shown as the panel binds, draws the VIP levels and their items
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2M_FIGHT_PASSPORT_GET_INFO")) sent.Add(text); };
            Application.logMessageReceived += on_log;
            string saved = VoucherPanel.selectID;
            VoucherPanel.selectID = VoucherPanel.FIGHT_PASS; // as VoucherControl.ShowPanel(VoucherPanel.FIGHT_PASS)
            GameObject go = null;
            try
            {
                go = PanelView.Show("voucherpanel.json", new VoucherPanel());
                Assert.False(PanelView.Find(go, "fightpass").activeSelf);
                StandInLoop.Frame(0.02f); // its tab group starts: the panel selects the tab
                Assert.True(PanelView.Find(go, "fightpass").activeSelf);
                Assert.False(PanelView.Find(go, "vip").activeSelf);
                Assert.NotEmpty(sent);
            }
            finally
            {
                Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                VoucherPanel.selectID = saved;
                PluginMM.fightpass.model.data = null;
                PluginApp.network = network;
            }
        }

        // the settings' language list and the fight pass page's rewards shared a list id: a player who closed the
        // settings and then opened the fight pass saw a language in place of each reward (the cache's freed items)
        [Fact]
        public void FightPassRewardsTakeNoItemOfTheLanguageList()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            MatchEggTests.LoadVipTable();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            string saved = VoucherPanel.selectID;
            VoucherPanel.selectID = VoucherPanel.FIGHT_PASS;
            GameObject lang = null, go = null;
            try
            {
                lang = PanelView.Show("settingpanel.json", new SettingLanguageLogic()); // the language page lists the languages
                Assert.NotNull(PanelView.Find(lang, "lang_item 0"));
                ItemCache.instance.FreeNestItems(lang); // as the closed panel's bundle unloads
                var reward = new PackFightPassport.Rewards();
                reward.equip_id = 21010101;
                reward.equip_num = 2;
                DispatchPass(0, 0, int.Parse(TimeUtils.GetServerTimeAsDateTime().ToString("yyyyMMdd")), reward);
                go = PanelView.Show("voucherpanel.json", new VoucherPanel());
                StandInLoop.Frame(0.02f); // the fight pass tab shows its page
                var name = PanelView.Find(PanelView.Find(go, "fightpass_item 0"), "item_name");
                Assert.Equal(DB.EquipBaseMap[21010101].title, name.GetComponent<Text>().text);
            }
            finally
            {
                PanelView.Hide(lang);
                PanelView.Hide(go);
                VoucherPanel.selectID = saved;
                PluginMM.fightpass.model.data = null;
                PluginApp.network = network;
            }
        }

            static void DispatchTargets(List<PackTarget.passport_target> targets, List<PackTarget.passport_target> next)
        {
            var msg = new PackTarget.M2C_PASSPORT_TARGET_INFO();
            msg.passport_targets = targets;
            msg.passport_num = 1;
            msg.next_targets = next;
            PanelView.Dispatch(PackTarget.M2C_PASSPORT_TARGET_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_PASSPORT_TARGET_INFO);
        }

        static PackTarget.passport_target Target(int id, int score, int status)
        {
            var t = new PackTarget.passport_target();
            t.id = id;
            t.score = score;
            t.status = status;
            return t;
        }

        // the fight pass page's target button opens FightPassTargetPanel: the targets of M2C_PASSPORT_TARGET_INFO,
        // the reached ones first, redrawn on the model's update; a reached target's goOk asks for its reward, a next level's
        // target only tells so
        [Fact]
        public void TargetPanelListsReachedFirstAndOnlyCurrentTargetsSendReward()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.PassportAchieveMap.Clear();
            DB.ParseAndInitCsvData("PassportAchieve", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "PassportAchieve.xml")));
            GoddessPartyTests.LoadItems(repo);
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2M_PASSPORT_TARGET_REWARD")) sent.Add(text); };
            Application.logMessageReceived += on_log;
            DispatchTargets(new List<PackTarget.passport_target> { Target(1, 1, 0), Target(2, 2, 1) }, new List<PackTarget.passport_target>());
            FightPassTargetPanel panel;
            var go = PanelView.Show("fightpasstargetpanel.json", out panel);
            try
            {
                var list = panel.FindChild<UnityEngine.UI.List>("j/list_rong");
                Assert.Equal("item_node2", list.GetItem(0).name);
                Assert.Equal("1/3", list.GetItem(1).transform.Find("time_txt").GetComponent<Text>().text);
                PanelView.Click(list.GetItem(0), "goOk");
                Assert.Single(sent);

                DispatchTargets(new List<PackTarget.passport_target>(), new List<PackTarget.passport_target> { Target(1, 3, 1) }); // redraws the open panel
                Assert.False(PanelView.Find(go, "j").activeSelf);
                PanelView.Click(panel.FindChild<UnityEngine.UI.List>("x/list_rong").GetItem(0), "goOk");
                Assert.Single(sent); // a next level's target: a tip, no request
            }
            finally
            {
                Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginMM.target.model.pass_target_list.Clear();
                PluginMM.target.model.next_pass_target_list.Clear();
                PluginApp.network = network;
            }
        }
    }
}

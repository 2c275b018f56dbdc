extern alias server;
using System.Collections.Generic;
using PackGang;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Gang (guild core): the server's gang list and the role's own gang reach GangModel through the handlers it
    // registers in OnAppInit, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class GangTests
    {
        static GangSimpleData Simple(int id, string title, ushort count, ushort max)
        {
            var g = new GangSimpleData();
            g.id = id;
            g.type = 0;
            g.title = title;
            g.level = 3;
            g.fight_capacity = 12345;
            g.master_nick = "boss" + id;
            g.member_count = count;
            g.member_max = max;
            g.is_join = 0;
            return g;
        }

        static B2C_GANG_GET_GANG_LIST Page(byte page, int total, params GangSimpleData[] gangs)
        {
            var msg = new B2C_GANG_GET_GANG_LIST();
            msg.page_id = page;
            msg.count = (ushort)gangs.Length;
            msg.is_show_all = 0;
            msg.total_count = total;
            msg.arr_gang = new List<GangSimpleData>(gangs);
            return msg;
        }

        [Fact]
        public void GangListAnswerReachesModelAndNextPageAppends()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gang.model;
            model.Ganglist.Clear();
            int updates = 0;
            Action on_update = () => updates++;
            model.OnGetGangList += on_update;
            try
            {
                int opcode = (int)OpCodes_S2C.B2C_GANG_GET_GANG_LIST;
                object decoded = Wire.EncodeDecode(B2C_GANG_GET_GANG_LIST.GetPBMsgInfo(), Page(1, 3, Simple(11, "Alpha", 5, 20), Simple(12, "Beta", 20, 20)), opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(3, model.Totalgangnum);
                Assert.Equal(1, model.CurPageId);
                Assert.Equal(new[] { "Alpha", "Beta" }, model.Ganglist.ConvertAll(g => g.title).ToArray());
                Assert.Equal(new[] { 1, 2 }, model.Ganglist.ConvertAll(g => g.index).ToArray());
                Assert.Equal("boss11", model.Ganglist[0].master_nick);
                Assert.Equal(20, model.Ganglist[1].member_max);

                // the "next" page's answer goes after what the list holds, numbered on
                decoded = Wire.EncodeDecode(B2C_GANG_GET_GANG_LIST.GetPBMsgInfo(), Page(2, 3, Simple(13, "Gamma", 1, 20)), opcode);
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(2, updates);
                Assert.Equal(2, model.CurPageId);
                Assert.Equal(new[] { 1, 2, 3 }, model.Ganglist.ConvertAll(g => g.index).ToArray());
                Assert.Equal("Gamma", model.Ganglist[2].title);
            }
            finally
            {
                model.OnGetGangList -= on_update;
                model.Ganglist.Clear();
            }
        }
        [Fact]
        public void OwnJoinApplyMarksThatGangAppliedAndFailedOneChangesNothing()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var old_role = role_model.role;
            if (role_model.role == null)
                role_model.role = new entity.Character();
            var model = PluginMM.gang.model;
            model.Ganglist.Clear();
            try
            {
                role_model.role.id = 10001;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_GANG_GET_GANG_LIST, Page(1, 2, Simple(11, "Alpha", 5, 20), Simple(12, "Beta", 5, 20))));

                var failed = new B2C_GANG_JOIN_APPLY();
                failed.gang_id = 12;
                failed.is_direct_join = 0;
                failed.is_success = 0;
                failed.cid = 10001;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_GANG_JOIN_APPLY, failed));
                Assert.Equal(new[] { 0, 0 }, model.Ganglist.ConvertAll(g => g.is_join).ToArray());

                var applied = new B2C_GANG_JOIN_APPLY();
                applied.gang_id = 11;
                applied.is_direct_join = 0;
                applied.is_success = 1;
                applied.cid = 10001;
                int opcode = (int)OpCodes_S2C.B2C_GANG_JOIN_APPLY;
                object decoded = Wire.EncodeDecode(B2C_GANG_JOIN_APPLY.GetPBMsgInfo(), applied, opcode);
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(new[] { 1, 0 }, model.Ganglist.ConvertAll(g => g.is_join).ToArray());
            }
            finally
            {
                model.Ganglist.Clear();
                role_model.role = old_role;
            }
        }

        // the members page's list: the role's own gang answer brings its members (GangMemberData's names are hidden, so
        // the message goes to the handler as NetworkControl hands it on, undecoded); the role's own record is found
        [Fact]
        public void OwnGangAnswerFillsMemberListAndRoleRecord()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var old_role = role_model.role;
            if (role_model.role == null)
                role_model.role = new entity.Character();
            var model = PluginMM.gang.model;
            try
            {
                role_model.role.id = 10001;
                var self = new GangMemberData(); self.id = 10001; self.nick = "Alice"; self.gang_job = 4; self.is_online = 1;
                var other = new GangMemberData(); other.id = 10002; other.nick = "Bob"; other.gang_job = 1; other.is_online = 0;
                var msg = new B2C_GANG_GET_SELF_GANG_INFO();
                msg.gang_cmd_free_left = 2;
                msg.gang_info = new GangData();
                msg.gang_info.id = 77;
                msg.gang_info.title = "Alpha";
                msg.gang_info.member_max = 20;
                msg.gang_info.arr_member = new List<GangMemberData> { self, other };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_GANG_GET_SELF_GANG_INFO, msg));

                Assert.Equal(77, model.GangInfo.id);
                Assert.Equal(new[] { "Alice", "Bob" }, model.GangMembers.ConvertAll(m => m.nick).ToArray());
                Assert.Equal(4, model.RoleGangInfo.gang_job);
                Assert.Equal("Bob", model.GetGangmemberById(10002).nick);
                Assert.Equal(2, model.gang_cmd_free_left);
            }
            finally
            {
                model.GangInfo = new entity.Gang();
                model.GangMembers = null;
                model.RoleGangInfo = null;
                role_model.role = old_role;
            }
        }

        // the gang creation panel names the VIP level that lets a role create a gang (VipBase func 13: level 0's
        // next_better_vip, the first level whose value allows it)
        [Fact]
        public void GangBuildPanelNamesTheVipLevelThatAllowsCreation()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            MatchEggTests.LoadVipTable();
            var go = PanelView.Show("gangbuildpanel.json", new GangBuildPanel());
            try
            {
                Assert.Equal("1", PanelView.Find(go, "jump_tips").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // The gang's level-up answer plays the hall page's level-up effect (the page's handler was never subscribed).
        [Fact]
        public void LevelUpAnswerPlaysTheHallPageEffect()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            List<entity.ShopEquip> saved;
            bool had = DB.ShopEquipDic.TryGetValue(1, out saved);
            DB.ShopEquipDic[1] = new List<entity.ShopEquip>(); // the panel's shop page (shop 1)
            GangPanel panel;
            var go = PanelView.Show("gangpanel.json", out panel);
            var hall = PanelView.Find(go, "zhudian").transform;
            try
            {
                Assert.False(BaseApp.simpleEffect.HasEffect(hall));
                var msg = new B2C_GANG_UPGRADE_LEVEL { now_level = 4, old_level = 3 };
                int opcode = (int)OpCodes_S2C.B2C_GANG_UPGRADE_LEVEL;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_GANG_UPGRADE_LEVEL.GetPBMsgInfo(), msg, opcode)));
                Assert.True(BaseApp.simpleEffect.HasEffect(hall));
            }
            finally
            {
                BaseApp.simpleEffect.ClearEffect(hall);
                PanelView.Hide(go);
                PluginApp.network = network;
                if (had) DB.ShopEquipDic[1] = saved; else DB.ShopEquipDic.Remove(1);
            }
        }

        // The hall page's member and position buttons reopen the gang view on their page and ask for the role's gang.
        [Fact]
        public void HallPageMemberButtonReopensTheGangOnItsPage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            List<entity.ShopEquip> saved;
            bool had = DB.ShopEquipDic.TryGetValue(1, out saved);
            DB.ShopEquipDic[1] = new List<entity.ShopEquip>(); // the panel's shop page (shop 1)
            var role = PluginMM.role.model.role;
            if (role == null)
                PluginMM.role.model.role = new entity.Character();
            int gang_id = PluginMM.role.model.role.gang_id;
            PluginMM.role.model.role.gang_id = 77;
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as BaseApp's start: the control shows the gang panel again
            var main_field = typeof(GangControl).GetField("m_mainGangpanel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            GangPanel panel;
            var go = PanelView.Show("gangpanel.json", out panel);
            try
            {
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(PanelView.Find(go, "zhudian"), "MemberBtn");
                Assert.Equal("GangMemberList", GangPanel.SelectPageid);
                Assert.Contains(sent, x => x.Contains("C2B_GANG_GET_SELF_GANG_INFO"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                GangPanel.SelectPageid = "zhudian";
                var shown = main_field.GetValue(PluginMM.gang) as GangPanel;
                if (shown != null)
                    shown.Hide();
                main_field.SetValue(PluginMM.gang, null);
                PanelView.Hide(go);
                PluginMM.role.model.role.gang_id = gang_id;
                PluginMM.role.model.role = role;
                PluginApp.network = network;
                if (had) DB.ShopEquipDic[1] = saved; else DB.ShopEquipDic.Remove(1);
            }
        }

        // The create panel's badge button opens GangChangeIconPanel: the badges, the current one marked; `ok` hands the
        // picked badge back.
        [Fact]
        public void BadgePanelMarksTheCurrentBadgeAndHandsBackThePick()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            if (DB.GangBadgeList.Count == 0)
                DB.ParseAndInitCsvData("GangBadge", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "GangBadge.xml")));
            int picked = 0;
            var panel = new GangChangeIconPanel();
            panel.selectid = 2;
            panel.change_callback = id => picked = id;
            var go = PanelView.Show("gangchangeiconpanel.json", panel);
            try
            {
                Assert.True(PanelView.Find(go, "item_2").transform.Find("xz").gameObject.activeSelf);
                Assert.False(PanelView.Find(go, "item_1").transform.Find("xz").gameObject.activeSelf);
                PanelView.Click(go, "ok");
                Assert.Equal(2, picked);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // GangLogPanel (its shipped view; opened from the member page's hidden tab) asks for its log and redraws on the
        // answer (its handler was never subscribed)
        [Fact]
        public void LogAnswerFillsTheShownLogPanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var panel = new GangLogPanel();
            panel.logtype = 2;
            var root = PanelView.Show("ganglogpanel.json", panel);
            var list = PanelView.Find(root, "loglist").GetComponent<UnityEngine.UI.List>();
            try
            {
                Assert.Equal(0, list.ItemCount);
                var msg = new PackGangLog.B2C_GANG_LOG_GET();
                msg.gang_log = new List<PackGangLog.GangLogInfo> { new PackGangLog.GangLogInfo { log_desc_type = 20, op_time = 1700000000, gang_title = "Alpha", op_nick = "Bob", value1 = "", value2 = "", value3 = "" } };
                int opcode = (int)OpCodes_S2C.B2C_GANG_LOG_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackGangLog.B2C_GANG_LOG_GET.GetPBMsgInfo(), msg, opcode)));
                Assert.Equal(1, list.ItemCount);
                Assert.Equal(TimeUtils.DateTimeToDisplayStr(TimeUtils.GetTimeFromStamp(1700000000)), list.GetItem(0).transform.Find("time").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(root);
                PluginApp.network = network;
            }
        }

        // the gang chat panel (its shipped view; opened by the member page's `Btn_Join`, the page the gang panel's init
        // hides): the server's count of free sends left redraws its cost (OnGangCmdFreeLeftUpdate;
        // never subscribed; the message's field is hidden, so it goes to the handler undecoded)
        [Fact]
        public void ChatPanelRedrawsItsCostOnTheFreeSendsLeft()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gang.model;
            model.gang_cmd_free_left = 0;
            var root = PanelView.Show("gangchatpanel.json", new GangChatPanel());
            var cost = PanelView.Find(root, "img_gold").GetComponent<UnityEngine.UI.Text>();
            try
            {
                string priced = cost.text; // no free send left: the price
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_GANG_CMD_FREE_LEFT, new B2C_GANG_CMD_FREE_LEFT { free_left = 3 }));
                Assert.Equal(3, model.gang_cmd_free_left);
                Assert.NotEqual(priced, cost.text);
                Assert.Contains("3", cost.text);
            }
            finally
            {
                model.gang_cmd_free_left = 0;
                PanelView.Hide(root);
            }
        }

        // the search panel (its shipped view) opened, closed and opened again as GangControl reuses it: an empty search
        // answer shows the "not found" tip once (its handler, added in each OnInit, is released in OnTerm)
        [Fact]
        public void SearchPanelReopenedTipsAnEmptyAnswerOnce()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var unbind = typeof(mygui2.UILogic).GetMethod("Unbind1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var panel = new GangSearchPanel();
            var go = PanelView.Show("gangsearchpanel.json", panel);
            unbind.Invoke(panel, null);
            PanelView.Hide(go);
            go = PanelView.Show("gangsearchpanel.json", panel);
            var notice_go = PanelView.Notice();
            var view = typeof(NoticeControl).GetField("m_noticeview", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(BaseMM.notice);
            var queue = (System.Collections.ICollection)typeof(NoticeView).GetField("m_displayQue", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view);
            try
            {
                PluginMM.gang.model.SendGetTeamList(0, false, "Zeta");
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_GANG_GET_GANG_LIST, Page(1, 0)));
                Assert.Equal(1, queue.Count);
            }
            finally
            {
                PanelView.NoticeBack(notice_go);
                PluginMM.gang.model.SendGetTeamList(1); // back to the list's answers
                unbind.Invoke(panel, null);
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // the search result's refresh button asks for page 1 again; the list that answer adds to was never emptied
        // (the openers empty it first), so each gang showed twice
        [Fact]
        public void ListRefreshAfterSearchShowsEachGangOnce()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as BaseApp's start: the control shows the list panel again
            var list_field = typeof(GangControl).GetField("m_ganglistview", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var model = PluginMM.gang.model;
            model.Ganglist.Clear();
            var go = PanelView.Show("ganglistpanel.json", new GangListPanel { SearchFlag = true });
            try
            {
                model.SendGetTeamList(1);
                PanelView.Dispatch(B2C_GANG_GET_GANG_LIST.GetPBMsgInfo(), Page(1, 1, Simple(11, "Alpha", 5, 20)), OpCodes_S2C.B2C_GANG_GET_GANG_LIST);
                PanelView.Click(go, "Button_Refresh");
                PanelView.Dispatch(B2C_GANG_GET_GANG_LIST.GetPBMsgInfo(), Page(1, 1, Simple(11, "Alpha", 5, 20)), OpCodes_S2C.B2C_GANG_GET_GANG_LIST);
                Assert.Equal(new[] { "Alpha" }, model.Ganglist.ConvertAll(g => g.title).ToArray());
            }
            finally
            {
                var shown = list_field.GetValue(PluginMM.gang) as GangListPanel;
                if (shown != null)
                    shown.Hide();
                list_field.SetValue(PluginMM.gang, null);
                PanelView.Hide(go);
                model.Ganglist.Clear();
                PluginApp.network = network;
            }
        }

        // The gang info panel (a list row's info button) sends C2B_GANG_JOIN_APPLY; the answer marks that gang applied
        // in the list and raises OnGetGangList, which the panel never heard: its applied mark stayed off until reopened.
        [Fact]
        public void InfoPanelMarksTheGangAppliedOnTheJoinAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var old_role = role_model.role;
            if (role_model.role == null)
                role_model.role = new entity.Character();
            var model = PluginMM.gang.model;
            model.Ganglist.Clear();
            UnityEngine.GameObject go = null;
            try
            {
                role_model.role.id = 10001;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_GANG_GET_GANG_LIST, Page(1, 1, Simple(11, "Alpha", 5, 20))));
                go = PanelView.Show("ganginfopanel.json", new GangInfoPanel { curindex = 1, Ganglist = model.Ganglist });
                var not_team = PanelView.Find(go, "NotTeam");
                Assert.False(not_team.activeSelf);
                var applied = new B2C_GANG_JOIN_APPLY { gang_id = 11, is_direct_join = 0, is_success = 1, cid = 10001 };
                int opcode = (int)OpCodes_S2C.B2C_GANG_JOIN_APPLY;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_GANG_JOIN_APPLY.GetPBMsgInfo(), applied, opcode)));
                Assert.True(not_team.activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                model.Ganglist.Clear();
                role_model.role = old_role;
            }
        }

        // The gang zhudian's donate panel (GangDonatemoneyPanel, its shipped view; the donate token 21011401 in EquipDJBase,
        // the gold donations' VipBase rows) sends C2B_GANG_DONATE on `btn`; the answer raises OnDoanteResp with the old and
        // new exp, which the panel never heard: its exp bar stayed as it was until reopened.
        [Fact]
        public void DonatePanelMovesItsExpBarOnTheDonateAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            MatchEggTests.LoadVipTable(); // the gold donations: vip funcs 9, 18, 19
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory));
            var gang = PluginMM.gang.model.GangInfo;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.gang.model.GangInfo = new entity.Gang { exp = 5, upgrade_exp = 100 };
            for (uint c = 35; c <= 37; c++) // the gold donations' counters
                PluginMM.counter.model.counters[c] = new PackCounters.counter { base_id = c, count = 0, now_storeup_count = 0 };
            UnityEngine.GameObject root = null;
            try
            {
                root = PanelView.Show("gangdonatemoneypanel.json", new GangDonatemoneyPanel());
                var slider = root.transform.Find("panel/cur_exp_bar/cur_exp_bar").GetComponent<UnityEngine.UI.ClipSlider>();
                Assert.Equal(0.05f, slider.Value); // the gang's exp as the panel shows
                var msg = new M2C_GANG_DONATE { donate_type = 0, donate_num = 1, real_donate_num = 1, old_exp = 50, now_exp = 60 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_GANG_DONATE, msg)); // decoded: its field names are hidden
                Assert.Equal(0.5f, slider.Value, 2); // the tween's first step: from the old exp
            }
            finally
            {
                PanelView.Hide(root);
                for (uint c = 35; c <= 37; c++)
                    PluginMM.counter.model.counters.Remove(c);
                PluginMM.gang.model.GangInfo = gang;
                PluginMM.role.model.role = role;
            }
        }

        // The equip donation's red dot (GangModel.updateMainNotify) on the gang info answer: a role that donated up to the
        // 9000 limit on this day of an earlier month may donate today (only the day of the month was compared).
        [Fact]
        public void EquipDonatedUpToTheLimitLastMonthLeavesTheRedDotOn()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var role = PluginMM.role.model.role;
            var gang = PluginMM.gang.model.GangInfo;
            var bag = PluginMM.packageControl.model.packageDic;
            PluginMM.role.model.role = new entity.Character { gang_id = 77, level = 1 };
            PluginMM.gang.model.GangInfo = new entity.Gang();
            bag[1] = new entity.ChItemPackage { equip_id = 21011401, stack_num = 1 };
            try
            {
                var open = new PackOpenFunc.M2C_OPENFUNC_BASE_INFO();
                open.arr_open_func = new List<PackOpenFunc.OpenFuncInfo> { new PackOpenFunc.OpenFuncInfo { open_func_id = 23, condition = 1 } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_OPENFUNC_BASE_INFO, Wire.EncodeDecode(
                    PackOpenFunc.M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), open, (int)OpCodes_S2C.M2C_OPENFUNC_BASE_INFO)));
                var msg = new B2C_GANG_GET_SELF_GANG_INFO();
                msg.gang_info = new GangData();
                msg.gang_info.id = 77;
                msg.gang_info.today_donate_equip_num = 9000;
                msg.gang_info.last_donate_equip_time = TimeUtils.GetServerTimeSecByDateTime(TimeUtils.GetServerTimeAsDateTime().AddMonths(-1));
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_GANG_GET_SELF_GANG_INFO, msg));
                Assert.True(PluginMM.gang.model.ZhudianNotifyFlag);
            }
            finally
            {
                bag.Remove(1);
                PluginMM.func_open.model.OnRestart();
                PluginMM.gang.model.GangInfo = gang;
                PluginMM.role.model.role = role;
                PluginMM.gang.model.updateMainNotify(); // function 23 closed: the red dot off
            }
        }

        // The gang's apply check panel (GangApplyCheckPanel, its shipped view; the member page's `Btn_CheckApply`) sends
        // C2B_GANG_APPLY_DENY_ALL on `btn_reject`; the answer clears the apply list and raises OnGangInfoUpdata, which
        // the panel never heard: the refused applicants stayed listed until reopened.
        [Fact]
        public void ApplyCheckPanelEmptiesItsListOnTheRejectAllAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gang.model;
            var gang = model.GangInfo;
            model.GangInfo = new entity.Gang();
            model.ApplyList.Add(new entity.GangJoinApply { cid = 7, nick = "bob" });
            UnityEngine.GameObject root = null;
            try
            {
                root = PanelView.Show("gangapplycheckpanel.json", new GangApplyCheckPanel());
                var list = PanelView.Find(root, "ApplyList").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(1, list.ItemCount);
                PanelView.Dispatch(B2C_GANG_APPLY_DENY_ALL.GetPBMsgInfo(), new B2C_GANG_APPLY_DENY_ALL(), OpCodes_S2C.B2C_GANG_APPLY_DENY_ALL);
                Assert.Equal(0, list.ItemCount);
            }
            finally
            {
                PanelView.Hide(root);
                model.ApplyList.Clear();
                model.GangInfo = gang;
            }
        }

        // The gang panel's member page (GangMemberLogic, its node m_members in the gang panel's view) sends
        // C2B_GANG_JIREN_APPLY on `Btn_JiRenLeader`; the answer marks the request made and raises OnGangInfoUpdata, which
        // the page never heard: its `Btn_JiRen` stayed pressable until reopened.
        [Fact]
        public void MemberPageLocksTheJirenButtonOnItsAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.Ready();
            var model = PluginMM.gang.model;
            var gang = model.GangInfo;
            model.GangInfo = new entity.Gang { enable_jiren = 1, member_max = 20 };
            model.RoleGangInfo = new entity.GangMember { gang_job = 1 };
            var members = model.GangMembers;
            model.GangMembers = new List<entity.GangMember>();
            model.haveclickjiren = false;
            var root = PanelView.Load("gangpanel.json");
            var page = PanelView.Find(root, "m_members");
            page.SetActive(true); // as the gang panel's member tab shows it
            var jiren = PanelView.Find(page, "Btn_JiRen").GetComponent<UnityEngine.UI.Button>();
            try
            {
                PanelView.Bind(new GangMemberLogic(), page);
                Assert.True(jiren.interactable);
                var msg = new B2C_GANG_JIREN_APPLY { oldleader_nick = "boss", newleader_cid = 7 };
                PanelView.Dispatch(B2C_GANG_JIREN_APPLY.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_GANG_JIREN_APPLY);
                Assert.False(jiren.interactable);
            }
            finally
            {
                PanelView.Hide(root);
                model.GangInfo = gang;
                model.RoleGangInfo = null;
                model.GangMembers = members;
                model.haveclickjiren = false;
            }
        }

        // GangInfoPanel (a listed gang's Button_Info_Bg on GangListPanel) could be left only by its btn_Cancel, which sends
        // the join request: its code takes no close and its view lacked MyPanel2's default btn_close
        [Fact]
        public void GangInfoPanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var panel = new GangInfoPanel();
            panel.Ganglist = new List<entity.Gang> { new entity.Gang { id = 11, title = "Alpha", level = 3, member_count = 5 } };
            panel.curindex = 1;
            var go = PanelView.Show("ganginfopanel.json", panel);
            try
            {
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // GangGetVipPanel (the hall page's OpenVipBage) could be left only by its `close`, which sends the VIP upgrade
        // (C2M_GANG_UPGRADE_VIP): its code takes no other close and its view lacked MyPanel2's default btn_close
        [Fact]
        public void VipPanelClosesByItsCloseButtonWithoutUpgrading()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var panel = new GangGetVipPanel();
            var go = PanelView.Show("ganggetvippanel.json", panel);
            try
            {
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }
    }
}

extern alias server;
using System;
using System.IO;
using System.Collections.Generic;
using PackPkCharm;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Charm (flowers) ranking: the PK server's activity state, the role's charm info and the charm ranking reach
    // GlobalCharmModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class CharmTests
    {
        static void SendGlobalInfo(byte status)
        {
            var global = new B2C_CHARM_GLOBAL_INFO_PK();
            global.status = status;
            global.first_nick = "";
            global.activity_charm_config_id = 1;
            PanelView.Dispatch(B2C_CHARM_GLOBAL_INFO_PK.GetPBMsgInfo(), global, OpCodes_S2C.B2C_CHARM_GLOBAL_INFO_PK);
        }

        static CharmRank Rank(int rank, string nick, int charm)
        {
            var r = new CharmRank();
            r.unique_key = "key" + rank;
            r.nick = nick;
            r.gender = 2;
            r.prof = 1;
            r.rank = rank;
            r.charm_value = charm;
            r.gcid = (ulong)(100 + rank);
            return r;
        }

        [Fact]
        public void ServerCharmStateRoleInfoAndRankingReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.global_charm.model;
            var role_model = PluginMM.role.model;
            var old_role = role_model.role;
            var role = new entity.Character();
            role.gcid = 77;
            role.gender = 2;
            role_model.role = role;
            int global_updates = 0, self_updates = 0;
            CharmRankInfo ranks = null;
            Action on_global = () => global_updates++;
            Action on_self = () => self_updates++;
            Action<CharmRankInfo> on_rank = info => ranks = info;
            model.OnGetGlobalInfoEvent += on_global;
            model.OnGetSelfInfoEvent += on_self;
            model.OnGetCharmRankEvent += on_rank;
            try
            {
                SendGlobalInfo(entity.CharmDefs.CHARM_GLOBAL_STATUS_OPENING);
                Assert.Equal(1, global_updates);
                Assert.Equal(2, model.GetGlobalStatus());
                Assert.Null(model.global_info.first_nick); // no first place yet
                Assert.True(PluginMM.global_charm.CanShowMainPanel());
                Assert.True(PluginMM.global_charm.CanJoin(false)); // a woman, the activity open, not joined

                var info = new PKB2C_CHARM_ROLE_INFO();
                info.gcid = 77;
                info.join_status = 2;
                info.charm_value = 520;
                info.unique_key = "key77";
                info.voicekey = "";
                info.voicechangetime = 0;
                info.givenum = 0;
                PanelView.Dispatch(PKB2C_CHARM_ROLE_INFO.GetPBMsgInfo(), info, OpCodes_S2C.PKB2C_CHARM_ROLE_INFO);
                Assert.Equal(1, self_updates);
                Assert.True(model.HasJoin());
                Assert.Equal(520, model.my_info.charm_value);
                Assert.False(PluginMM.global_charm.CanJoin(false)); // joined already

                var rank = new PKB2C_GET_CHARM_RANK();
                rank.from = 1;
                rank.ranks = new List<CharmRank> { Rank(1, "Rose", 999), Rank(2, "Lily", 520) };
                PanelView.Dispatch(PKB2C_GET_CHARM_RANK.GetPBMsgInfo(), rank, OpCodes_S2C.PKB2C_GET_CHARM_RANK);
                Assert.NotNull(ranks);
                Assert.Equal(1, ranks.from);
                Assert.Equal(new[] { "Rose", "Lily" }, ranks.rank_list.ConvertAll(x => x.data.nick).ToArray());
                Assert.Equal(2, ranks.rank_list[1].index);
            }
            finally
            {
                model.OnGetGlobalInfoEvent -= on_global;
                model.OnGetSelfInfoEvent -= on_self;
                model.OnGetCharmRankEvent -= on_rank;
                model.global_info = null;
                model.my_info = null;
                role_model.role = old_role;
            }
        }

        // The join answer's status 0 makes the role a joined one with its voice; another status (a refused join) leaves
        // the role as it was (not joined: the "my game" page keeps `charm` hidden, "my rank" tips NoMatch)
        [Fact]
        public void RefusedJoinAnswerLeavesTheRoleUnjoined()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.global_charm.model;
            var info = new PKB2C_CHARM_ROLE_INFO();
            info.join_status = 1;
            info.unique_key = "";
            info.voicekey = "";
            model.my_info = info;
            try
            {
                var join = new PKB2C_JOIN_CHARM_ACTIVITY();
                join.status = 1;
                join.voicekey = "v1";
                join.voicechangetime = 5;
                PanelView.Dispatch(PKB2C_JOIN_CHARM_ACTIVITY.GetPBMsgInfo(), join, OpCodes_S2C.PKB2C_JOIN_CHARM_ACTIVITY);
                Assert.False(model.HasJoin());
                Assert.Equal("", model.my_info.voicekey);
                join.status = 0;
                PanelView.Dispatch(PKB2C_JOIN_CHARM_ACTIVITY.GetPBMsgInfo(), join, OpCodes_S2C.PKB2C_JOIN_CHARM_ACTIVITY);
                Assert.True(model.HasJoin());
                Assert.Equal("v1", model.my_info.voicekey);
            }
            finally
            {
                model.my_info = null;
            }
        }

        [Fact]
        public void MainPanelAndFlowersOnlyWhileTheActivityRuns()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.global_charm.model;
            try
            {
                Assert.Equal(0, model.GetGlobalStatus()); // nothing heard from the PK server
                Assert.False(PluginMM.global_charm.CanShowMainPanel());
                SendGlobalInfo(entity.CharmDefs.CHARM_GLOBAL_STATUS_OVER);
                Assert.True(PluginMM.global_charm.CanShowMainPanel());       // the result can still be seen
                Assert.False(PluginMM.global_charm.CanShowSendFlowersPanel(false)); // but no flowers are sent
                SendGlobalInfo(entity.CharmDefs.CHARM_GLOBAL_STATUS_TMPO_CLOSED);
                Assert.False(PluginMM.global_charm.CanShowMainPanel());
            }
            finally
            {
                model.global_info = null;
            }
        }

        // The main panel opens on the tab its code picks for the role and the activity's state, and shows that tab's page
        // only (the view's toggles switch the pages, as the code leaves to its prefab): a male role while the activity
        // runs sees the ranking, not its "my game" page (whose own info page names its children by hidden strings);
        // its "send flowers" with no ranked role picked opens nothing
        [Fact]
        public void MainPanelShowsOnlyThePageOfItsTab()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.gender = 1;
            UnityEngine.GameObject go = null;
            try
            {
                SendGlobalInfo(entity.CharmDefs.CHARM_GLOBAL_STATUS_OPENING);
                go = PanelView.Show("global_charmmainpanel.json", new Global_CharmMainPanel());
                UnityEngine.StandInLoop.Frame(0.02f); // its tab group starts: the panel selects the tab
                Assert.True(PanelView.Find(go, "to_meilibang").GetComponent<UnityEngine.UI.Toggle>().isOn);
                Assert.True(PanelView.Find(go, "meilibang_logic").activeSelf);
                Assert.False(PanelView.Find(go, "my_game_logic").activeSelf);
                PanelView.Click(go, "sendflowers"); // no ranked role picked: no send-flowers panel
                Assert.Null(typeof(GlobalCharmControl).GetField("_send_flowers_panel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(PluginMM.global_charm));
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.global_charm.model.global_info = null;
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // a male role with the activity not running opens on the "my game" page: the panel asks for the role's charm
        // info as it shows, and the page shows its `charm` help once the answer says the role has joined
        [Fact]
        public void MyGamePageShowsCharmOnceTheRoleInfoAnswers()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.gender = 1;
            PluginMM.role.model.role.gcid = 78;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("global_charmmainpanel.json", new Global_CharmMainPanel());
                UnityEngine.StandInLoop.Frame(0.02f);
                Assert.True(PanelView.Find(go, "my_game_logic").activeSelf);
                Assert.False(PanelView.Find(go, "charm").activeSelf);
                var info = new PKB2C_CHARM_ROLE_INFO();
                info.gcid = 78;
                info.join_status = 2;
                info.charm_value = 0;
                info.voicechangetime = 0;
                info.givenum = 0;
                info.unique_key = "key78";
                info.voicekey = "";
                PanelView.Dispatch(PKB2C_CHARM_ROLE_INFO.GetPBMsgInfo(), info, OpCodes_S2C.PKB2C_CHARM_ROLE_INFO);
                Assert.True(PanelView.Find(go, "charm").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.global_charm.model.my_info = null;
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // The activity's NPC (NpcBase 10073, which the newcomer scene places) is the charm angel: while the activity
        // runs its talk offers the main panel's entry
        [Fact]
        public void CharmNpcOffersTheMainPanelWhileTheActivityRuns()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("NpcBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "NpcBase.xml")));
            var model = PluginMM.global_charm.model;
            try
            {
                entity.NpcBase npc = DB.NpcBaseMap[10073];
                Assert.Contains((int)NpcFunction.KeFuShiJi, npc.npc_sort_ids);
                string dialog;
                bool show_entry;
                PluginMM.global_charm.GetNpcDialigInfo(npc, out dialog, out show_entry);
                Assert.False(show_entry); // nothing heard from the PK server
                SendGlobalInfo(entity.CharmDefs.CHARM_GLOBAL_STATUS_OPENING);
                PluginMM.global_charm.GetNpcDialigInfo(npc, out dialog, out show_entry);
                Assert.True(show_entry);
            }
            finally
            {
                model.global_info = null;
            }
        }

        // a charm records page as the charm panel's page binds it: a scroll view with its list, request arrows and empty mark
        static UnityEngine.GameObject RecordsPage(mygui2.UILogic logic)
        {
            var go = new UnityEngine.GameObject("page");
            go.AddComponent<UnityEngine.UI.ScrollRect>();
            var list = new UnityEngine.GameObject("List");
            list.AddComponent<UnityEngine.UI.List>();
            list.transform.SetParent(go.transform, false);
            new UnityEngine.GameObject("item").transform.SetParent(list.transform, false); // the row prototype
            new UnityEngine.GameObject("list_anim").transform.SetParent(go.transform, false);
            var empty = new UnityEngine.GameObject("empty");
            empty.transform.SetParent(go.transform, false);
            empty.SetActive(false);
            PanelView.Bind(logic, go);
            return go;
        }

        // the charm "my news" and "my sends" pages (Global_Charm_MyGame_MyInfo_NewsView_Logic, _MySends_SendsView_Logic):
        // their handlers of the flower records were never subscribed; a records answer of type 2 now reaches the shown news
        // page (an empty one shows its `empty` mark), one of type 1 the sends page
        [Fact]
        public void FlowerRecordsReachTheNewsAndSendsPages()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var news = RecordsPage(new Global_Charm_MyGame_MyInfo_NewsView_Logic());
            var sends = RecordsPage(new Global_Charm_MyGame_MySends_SendsView_Logic());
            try
            {
                var records = new PKB2C_CHARM_FLOWER_RECORDS();
                records.type = 1;
                records.from = 1;
                records.total = 0;
                records.records = new List<CharmRecord>();
                PanelView.Dispatch(PKB2C_CHARM_FLOWER_RECORDS.GetPBMsgInfo(), records, OpCodes_S2C.PKB2C_CHARM_FLOWER_RECORDS);
                Assert.True(PanelView.Find(sends, "empty").activeSelf);
                Assert.False(PanelView.Find(news, "empty").activeSelf);
                records.type = 2;
                PanelView.Dispatch(PKB2C_CHARM_FLOWER_RECORDS.GetPBMsgInfo(), records, OpCodes_S2C.PKB2C_CHARM_FLOWER_RECORDS);
                Assert.True(PanelView.Find(news, "empty").activeSelf);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(news);
                UnityEngine.Object.DestroyImmediate(sends);
                PluginApp.network = network;
            }
        }
    
        // While the activity runs the charm NPC says the activity's line over its head every few seconds
        // (ObjBehaviour's talk tip task shows TalkTipPanel); the panel's view (talktippanel.json) shows the line
        [Fact]
        public void CharmNpcTalksOverItsHeadWhileTheActivityRuns()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("NpcBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "NpcBase.xml")));
            var shown = (System.Collections.IList)typeof(mygui2.MyPanel2).GetField("_show_panel_list", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Func<TalkTipPanel> tip = () => { foreach (object p in shown) if (p is TalkTipPanel) return (TalkTipPanel)p; return null; };
            var npc_go = new UnityEngine.GameObject("npc");
            var canvas = new UnityEngine.GameObject("TalkTipPanel canvas", typeof(UnityEngine.RectTransform));
            try
            {
                entity.NpcBase npc = DB.NpcBaseMap[10073];
                var obj = npc_go.AddComponent<ObjBehaviour>();
                typeof(ObjBehaviour).GetMethod("InitCommand", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(obj, null); // as its Init
                obj.StarTalkTip(ObjUtils.GetNpcTalkTipsHandler(npc), npc);
                Action pump = () => { UnityEngine.StandInLoop.Frame(0.05f); Task.UpdateAll(); System.Threading.Thread.Sleep(50); }; // the task waits in real time
                for (int i = 0; i < 70; i++) pump();
                Assert.Null(tip()); // nothing heard from the PK server: the NPC is silent
                SendGlobalInfo(entity.CharmDefs.CHARM_GLOBAL_STATUS_OPENING);
                for (int i = 0; i < 70 && tip() == null; i++) pump();
                Assert.NotNull(tip());

                // the view as MyPanel2's show places it: bound while inactive, then put on its canvas and shown
                var zip = new MemoryStream();
                using (var archive = new System.IO.Compression.ZipArchive(zip, System.IO.Compression.ZipArchiveMode.Create, true))
                using (var s = archive.CreateEntry("main.prefab").Open())
                {
                    byte[] json = File.ReadAllBytes(Path.Combine(repo, "003_Assets", "ui", "talktippanel.json"));
                    s.Write(json, 0, json.Length);
                }
                var bundle = UnityEngine.AssetBundle.LoadFromMemory(zip.ToArray());
                var go = UnityEngine.Object.Instantiate(bundle.LoadAsset<UnityEngine.GameObject>("main"));
                bundle.Unload(false);
                PanelView.Bind(tip(), go);
                go.transform.SetParent(canvas.transform, false);
                go.SetActive(true);
                Assert.Equal(Lang.GetString("GLOBAL_DATING_NPC_ACTIVE_TXT2"), PanelView.Find(go, "TipText").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                if (tip() != null) shown.Remove(tip());
                var npc_obj = npc_go.GetComponent<ObjBehaviour>();
                typeof(ObjBehaviour).GetMethod("ClearCommand", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(npc_obj, new object[] { true }); // as its Destroy
                UnityEngine.Object.DestroyImmediate(npc_go);
                UnityEngine.Object.DestroyImmediate(canvas);
                PluginMM.global_charm.model.global_info = null;
            }
        }

        // the send-flowers panel (the other-role menu's flower_btn, or the ranking's send) takes only the flowers' taps,
        // which send and leave it open, and its view lacked MyPanel2's default btn_close: a player could not leave it
        [Fact]
        public void SendFlowersPanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var panel = new Global_CharmSendFlowersPanel();
            panel.target = new CharmRankItem(new CharmRank { gcid = 9003, nick = "Cat", unique_key = "k9003", rank = 0, charm_value = 0, prof = 1, gender = 2 });
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("global_charmsendflowerspanel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the send-flowers panel lists the flowers (EquipDefs' three charm flowers) from the item table: the table had
        // none of them, so the panel showed no flower and a player could send none
        [Fact]
        public void SendFlowersPanelListsTheThreeFlowers()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            var panel = new Global_CharmSendFlowersPanel();
            panel.target = new CharmRankItem(new CharmRank { gcid = 9003, nick = "Cat", unique_key = "k9003", rank = 0, charm_value = 0, prof = 1, gender = 2 });
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("global_charmsendflowerspanel.json", panel);
                Assert.Equal(3, PanelView.Find(go, "item_list").GetComponent<UnityEngine.UI.List>().ItemCount);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }
}
}

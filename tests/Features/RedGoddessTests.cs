extern alias server;
using PBBase;
using PackRedGodd;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Red goddess: the server's goddess info reaches RedGoddessModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class RedGoddessTests
    {
        static RedGoddLog Log(int next_free)
        {
            var l = new RedGoddLog();
            l.today_pray_num = 2;
            l.free_pray_num_max = 1;
            l.remain_free_pray_num = 0;
            l.total_pray_num = 12;
            l.last_pray_date = 1700000000;
            l.next_free_pray_date = next_free;
            return l;
        }

        [Fact]
        public void GoddessInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.redgoddess.model;
            int updates = 0;
            global::Action on_update = () => updates++;
            model.OnGoldInfoUpdate += on_update;
            try
            {
                var msg = new M2C_CH_PET_REFRESH_GET_REDGODD_INFO();
                msg.redgodd_log = Log(1);              // the free pray came long ago
                msg.redgodd_pet_id = 1005;
                msg.redgodd_baodi_score = 300;
                int opcode = (int)OpCodes_S2C.M2C_CH_PET_REFRESH_GET_REDGODD_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CH_PET_REFRESH_GET_REDGODD_INFO.GetPBMsgInfo(), msg, opcode)));
                Assert.Equal(1, updates);
                Assert.Equal(1005, model.goddess_id);
                Assert.Equal(300, model.baodi_score);
                Assert.Equal(12, model.getLog.total_pray_num);
                Assert.Equal(1, model.getLog.next_free_pray_date);
            }
            finally
            {
                model.OnGoldInfoUpdate -= on_update;
            }
        }

        class Page : RedGoddessLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        // The operations panel's red goddess page (built in code; no view: OpeActivityPanel hangs its pages under a
        // node and loads their views by names only hidden strings hold) names the goddess the server's info brings
        // after it shows (its updateview, subscribed to OnGoldInfoUpdate).
        [Fact]
        public void PageNamesTheGoddessFromTheInfo()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("GoddessBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "GoddessBase.xml")));
            var root = PanelView.Node(null, "redgoddess");
            PanelView.Node(root, "bg").AddComponent<UnityEngine.UI.RawImage>();
            PanelView.Node(root, "bg/appear_room").AddComponent<UnityEngine.UI.RawImage>();
            foreach (string n in new[] { "bg/bottombg", "bg/reward_rank_box", "bg/appear_touch_area", "bg/god_info_box/once_button", "bg/god_info_box/ten_button" })
                PanelView.Node(root, n);
            var name = PanelView.Node(root, "bg/god_info_box/god_name").AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(root, "bg/god_info_box/get_text").AddComponent<UnityEngine.UI.Text>();
            try
            {
                PluginMM.redgoddess.model.goddess_id = 0; // no goddess before the info
                new Page().BindTo(root);
                root.SetActive(true);
                var msg = new M2C_CH_PET_REFRESH_GET_REDGODD_INFO();
                msg.redgodd_log = Log(1);
                msg.redgodd_pet_id = 101;
                msg.redgodd_baodi_score = 0;
                int opcode = (int)OpCodes_S2C.M2C_CH_PET_REFRESH_GET_REDGODD_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CH_PET_REFRESH_GET_REDGODD_INFO.GetPBMsgInfo(), msg, opcode)));
                Assert.Contains("goddess 101", name.text);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
            }
        }

        // the page's rank reward box (outside the pray time, with the toplist heard; built in code, as above) shows the
        // got mark for a fetched rank reward; the page handed the shared reward button code no reward list, so its show
        // threw
        [Fact]
        public void RankRewardBoxShowsTheGotMark()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            if (role == null)
                PluginMM.role.model.role = new entity.Character();
            var ope = PluginMM.ope_act_comm.model;
            var item = new entity.OpeActivityItem { id = 901601, activity_id = 9016, activity_item_sort_id = 2, exchange_special_cond_sort_id = 16,
                c__stime_sec = 1, c__reward_equips = new System.Collections.Generic.List<entity.EquipItem> { new entity.EquipItem { equip_id = 21010101, stack_num = 1 } } };
            ope.ope_act_bases_dic[9016] = new entity.OpeActivity { id = 9016 };
            ope.ope_act_item_bases_dic[901601] = item;
            ope.ch_act_items_dic[901601] = new PackOpeActivity.ChOpeActivityItem { activity_item_id = 901601, join_times = 1 };
            var root = PanelView.Node(null, "redgoddess");
            PanelView.Node(root, "bg").AddComponent<UnityEngine.UI.RawImage>();
            PanelView.Node(root, "bg/appear_room").AddComponent<UnityEngine.UI.RawImage>();
            foreach (string n in new[] { "bg/appear_touch_area", "bg/god_info_box/once_button", "bg/god_info_box/ten_button",
                "bg/bottombg/rank_text", "bg/bottombg/time_text", "bg/bottombg/reward_text", "bg/reward_rank_box/reward_button" })
                PanelView.Node(root, n);
            PanelView.Node(root, "bg/bottombg/head_text").AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(root, "bg/reward_rank_box/topmemberlist/item"); // the row prototype
            PanelView.Node(root, "bg/reward_rank_box/topmemberlist").AddComponent<UnityEngine.UI.List>();
            var got = PanelView.Node(root, "bg/reward_rank_box/reward_btn_root");
            got.SetActive(false);
            var model = PluginMM.redgoddess.model;
            try
            {
                model.goddess_id = 0;
                model.toplist_arr = new System.Collections.Generic.List<PackOpeActivity.EggGoldTopMember>(); // the toplist heard
                new Page().BindTo(root);
                root.SetActive(true); // as MyPanel2's show places it: OnShow draws what the model has
                Assert.True(got.activeSelf);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                model.toplist_arr = null;
                ope.ope_act_bases_dic.Remove(9016);
                ope.ope_act_item_bases_dic.Remove(901601);
                ope.ch_act_items_dic.Remove(901601);
                PluginMM.role.model.role = role;
            }
        }
    }
}

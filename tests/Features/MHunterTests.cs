extern alias server;
using System;
using System.Collections;
using System.Collections.Generic;
using PackMHunter;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Monster hunter: the server's hunter list reaches MHunterModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class MHunterTests
    {
        [Fact]
        public void ServerHunterInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.mhunter.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.MHunterItemsGetEvent += on_update;
            try
            {
                var h = new ChMHunter();
                h.act_item_id = 7;
                h.harm = 1200;
                h.killed_time = 0;
                h.killed_reward_equips = new Hashtable();
                var msg = new B2C_ACT_MONSTER_HUNTER_INFO_GET();
                msg.ch_mhunters = new List<ChMHunter> { h };
                msg.luptime = 55;
                int opcode = (int)OpCodes_S2C.B2C_ACT_MONSTER_HUNTER_INFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_ACT_MONSTER_HUNTER_INFO_GET.GetPBMsgInfo(), msg, opcode)));

                Assert.Equal(1, updates);
                Assert.True(model.is_geted_ch_mhunters_data);
                Assert.Equal(1200, model.ChMHuntersDic[7].harm);
                Assert.Same(model.ChMHuntersDic[7], model.GetChMHunterByActItemId(7));
                // a hunter the server has not sent yet is a fresh one, untouched
                Assert.Equal(0, model.GetChMHunterByActItemId(8).harm);
                Assert.False(model.ChMHuntersDic.ContainsKey(8));
            }
            finally
            {
                model.MHunterItemsGetEvent -= on_update;
                model.OnRestart(); // a restart clears what the server sent
            }
            Assert.Empty(model.ChMHuntersDic);
            Assert.False(model.is_geted_ch_mhunters_data);
        }

        // the hunter page (OpeActivityPanel's, which hangs its pages under a node and loads their views by names only
        // hidden strings hold: built with the children its code looks up) asks for the hunters as it shows and draws
        // them on the answer (MHunterItemsGetEvent; never subscribed): all killed, the logs and the last hunter's title
        [Fact]
        public void HunterPageDrawsTheHuntersOnTheAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            if (role == null)
                PluginMM.role.model.role = new entity.Character();
            var ope = PluginMM.ope_act_comm.model;
            ope.ope_act_bases_dic[9041] = new entity.OpeActivity { id = 9041 };
            ope.ope_act_item_bases_dic[904101] = new entity.OpeActivityItem { id = 904101, activity_id = 9041, title = "boss", ext_value1 = 1, ext_value2 = 10000 };
            PanelView.Ready();
            var root = PanelView.Node(null, "mhunter");
            root.SetActive(false);
            PanelView.Node(root, "view_mhunter/RawImage").AddComponent<UnityEngine.UI.RawImage>();
            PanelView.Node(root, "RawImage");
            PanelView.Node(root, "view_bottom_right");
            var title = PanelView.Node(root, "view_bottom/boss_title").AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(root, "view_bottom/process_box");
            PanelView.Node(root, "view_MHunter/btn_PreviewReward");
            PanelView.Node(root, "view_MHunter/btn_MHunterLogs");
            var logs = PanelView.Node(root, "MHunter_reward_logs");
            PanelView.Node(logs, "reward_logs").AddComponent<UnityEngine.UI.Text>();
            var page = new MHunterBarLogic();
            page.ope_act_id = 9041;
            PanelView.Bind(page, root);
            root.SetActive(true);
            try
            {
                Assert.False(logs.activeSelf); // no hunters yet
                var h = new ChMHunter();
                h.act_item_id = 904101;
                h.harm = 10000;
                h.killed_time = 5;
                h.killed_reward_equips = new Hashtable();
                var msg = new B2C_ACT_MONSTER_HUNTER_INFO_GET();
                msg.ch_mhunters = new List<ChMHunter> { h };
                msg.luptime = 1;
                int opcode = (int)OpCodes_S2C.B2C_ACT_MONSTER_HUNTER_INFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_ACT_MONSTER_HUNTER_INFO_GET.GetPBMsgInfo(), msg, opcode)));
                Assert.True(logs.activeSelf);
                Assert.Equal("boss：第1", title.text);

                // the reward logs the page asks for as it shows redraw it when they arrive (MHunterRewardBCLogUpEvent,
                // never subscribed; the message's fields are hidden: it goes to the handler undecoded)
                var log_text = PanelView.Find(logs, "reward_logs").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("", log_text.text);
                GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
                var bclogs = new B2C_ACT_MONSTER_HUNTER_BCLOG_GET();
                bclogs.reward_bclogs = new List<AttackRewardBCLog> { new AttackRewardBCLog { act_item_id = 904101, equip_id = 21010101, equip_num = 2, is_killed = 1, nick = "Bob" } };
                bclogs.luptime = 3;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_ACT_MONSTER_HUNTER_BCLOG_GET, bclogs));
                Assert.NotEqual("", log_text.text);

                // an attack's answer plays the attack and then shows its rewards (OnMHunterAttackFinishEvent; never
                // subscribed; the message's fields are hidden: it goes to the handler undecoded)
                var attack = new M2C_ACT_MONSTER_HUNTER_ATTACK();
                attack.act_item_id = 904101;
                attack.luptime = 2;
                attack.ch_mhunter = new ChMHunter { act_item_id = 904101, harm = 20000, killed_time = 0, killed_reward_equips = new Hashtable() };
                var shown = new List<mygui2.MyPanel2>();
                global::Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_ACT_MONSTER_HUNTER_ATTACK, attack));
                for (int i = 0; i < 60 && !shown.Exists(p => p is CommonRewardPanel); i++) { UnityEngine.StandInLoop.Frame(0.05f); Task.UpdateAll(); System.Threading.Thread.Sleep(50); }
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                Assert.Contains(shown, p => p is CommonRewardPanel); // after the effect and the shock, the rewards
            }
            finally
            {
                typeof(mygui2.UILogic).GetMethod("StopTask", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(page, new object[] { "AttackEffect" });
                mygui2.UIManager.HidePanel("CommonRewardPanel");
                root.SetActive(false);
                UnityEngine.Object.DestroyImmediate(root);
                ope.ope_act_bases_dic.Remove(9041);
                ope.ope_act_item_bases_dic.Remove(904101);
                PluginMM.mhunter.model.OnRestart();
                PluginApp.network = network;
                PluginMM.role.model.role = role;
            }
        }
    }
}

extern alias server;
using System.Collections.Generic;
using System.IO;
using PackTollgateBX;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Tollgate treasure monster (BX): the server's discover and attack answers reach TollgateBXModel through the opcode map.
    [Collection("UnityPlayerLoop")]
    public class TollgateBXTests
    {
        [Fact]
        public void AttackAnswerLowersTheMonsterHpAndMarksItAttacked()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.tollgate_bx.model;
            int attacked = 0;
            bool? online = null;
            Action on_attacked = () => attacked++;
            Action<bool> on_discover = is_online => online = is_online;
            model.TollgateBXAttackedEvent += on_attacked;
            model.TollgateBXDiscoverEvent += on_discover;
            try
            {
                // the login's answer (is_online_rsp): kept, no panel. The monster (TollgateBXIns) only hidden field names
                // describe, so the codec cannot carry this message: it is handed to the opcode map as the socket would
                var ins = new TollgateBXIns();
                ins.id = 7;
                ins.chapter_id = 1;
                ins.hp = 10000;
                var discover = new B2C_TOLLGATE_BX_DISCOVER();
                discover.tollgate_bx_ins = ins;
                discover.bx_expire_time = 1700000000;
                discover.is_online_rsp = true;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_TOLLGATE_BX_DISCOVER, discover));
                Assert.Equal(1700000000, model.bx_expire_time);
                Assert.Same(ins, model.tollgate_bx_ins);
                Assert.False(model.is_attacked);
                Assert.True(online);

                var attack = new B2C_TOLLGATE_BX_ATTACK();
                attack.chapter_id = 1;
                attack.harm = 2500;
                attack.is_kill = false;
                attack.bx_ins_hp = 7500;
                int opcode = (int)OpCodes_S2C.B2C_TOLLGATE_BX_ATTACK;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_TOLLGATE_BX_ATTACK.GetPBMsgInfo(), attack, opcode)));

                Assert.Equal(1, attacked);
                Assert.True(model.is_attacked);
                Assert.Equal(7500, model.tollgate_bx_ins.hp);
                Assert.Equal(2500, model.attack_finish_info.harm);
            }
            finally
            {
                model.TollgateBXAttackedEvent -= on_attacked;
                model.TollgateBXDiscoverEvent -= on_discover;
                model.OnRestart();
            }
        }

        // The result panel after an attack (TollgateBXJieSuanPanel, tollgatebxjiesuanpanel.json) lists the attack's
        // reward items; its item (name and item box) threw as the panel showed before, the view's item lacked them.
        [Fact]
        public void ResultPanelListsTheAttacksRewards()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("TollgateBXBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "TollgateBXBase.xml")));
            GoddessPartyTests.LoadItems(repo); // the reward item 21010101
            var model = PluginMM.tollgate_bx.model;
            var ins = new TollgateBXIns();
            ins.id = 7;
            ins.chapter_id = 1;
            ins.hp = 10000;
            var discover = new B2C_TOLLGATE_BX_DISCOVER();
            discover.tollgate_bx_ins = ins;
            discover.is_online_rsp = true;
            UnityEngine.GameObject go = null;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_TOLLGATE_BX_DISCOVER, discover));
                var attack = new B2C_TOLLGATE_BX_ATTACK();
                attack.chapter_id = 1;
                attack.harm = 2500;
                attack.is_kill = false;
                attack.bx_ins_hp = 7500;
                attack.reward_equips = new System.Collections.Hashtable();
                attack.reward_equips[21010101] = 2;
                PanelView.Dispatch(B2C_TOLLGATE_BX_ATTACK.GetPBMsgInfo(), attack, OpCodes_S2C.B2C_TOLLGATE_BX_ATTACK);
                go = PanelView.Show("tollgatebxjiesuanpanel.json", new TollgateBXJieSuanPanel());
                var list = PanelView.Find(go, "$theRewardprops").transform;
                var items = new List<UnityEngine.GameObject>();
                foreach (UnityEngine.Transform t in list)
                    if (t.gameObject.activeSelf)
                        items.Add(t.gameObject);
                Assert.Equal(DB.EquipBaseMap[21010101].title, Assert.Single(items).transform.Find("item_name").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                model.OnRestart();
            }
        }
    }
}

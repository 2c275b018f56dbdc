using System.Collections.Generic;
using PBBase;
using PackSlave;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Slave (arena captive): the server's slave info reaches SlaveModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class SlaveTests
    {
        static CharacterSlave Info()
        {
            var info = new CharacterSlave();
            info.character_id = 4242;
            info.nick = "Alice";
            info.slave_exp = 70;
            info.slave_type = 2;
            info.master_cid = 101;
            info.master_nick = "Bob";
            var counters = new SlaveCounterInfos();
            counters.taohao_time = 1;
            info.counters = counters;
            return info;
        }

        [Fact]
        public void ServerSlaveInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.slave.model;
            int got = 0;
            global::Action on_info = () => got++;
            model.OnGetSlaveInfo += on_info;
            try
            {
                var info = Info();
                var msg = new M2C_SLAVE_GET_SLAVE_INFO();
                msg.slave_info = info;
                int opcode = (int)OpCodes_S2C.M2C_SLAVE_GET_SLAVE_INFO;
                object decoded = Wire.EncodeDecode(M2C_SLAVE_GET_SLAVE_INFO.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, got);
                Assert.Equal("Alice", model.Slaveinfo.nick);
                Assert.Equal(70, model.Slaveinfo.slave_exp);
                Assert.Equal("Bob", model.Slaveinfo.master_nick);
                Assert.Equal(2, model.slavetype);           // a captive: its master's name shows
                Assert.Equal(1, model.couters.taohao_time);
            }
            finally
            {
                model.OnGetSlaveInfo -= on_info;
            }
        }

        // SlavePanel, bound and shown as the slave scene shows it, takes the model's events in its OnInit (before
        // its children, which only hidden strings name, stop the rest): the server's slave info and taohao answer reach
        // its handlers, which stop at the panel's visibility (its view cannot be written)
        [Fact]
        public void SlavePanelHearsTheServerAnswers()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var logs = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => logs.Add(text);
            UnityEngine.GameObject go = null;
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                go = PanelView.Show("slavepanel.json", new SlavePanel(), true); // its shipped bare root: OnInit runs (its exception logged)
                var msg = new M2C_SLAVE_GET_SLAVE_INFO();
                msg.slave_info = Info();
                int opcode = (int)OpCodes_S2C.M2C_SLAVE_GET_SLAVE_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_SLAVE_GET_SLAVE_INFO.GetPBMsgInfo(), msg, opcode)));
                Assert.Contains("updateview", logs);
                var taohao = new M2C_SLAVE_TAOHAO();
                taohao.get_shouhun = 5;
                opcode = (int)OpCodes_S2C.M2C_SLAVE_TAOHAO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_SLAVE_TAOHAO.GetPBMsgInfo(), taohao, opcode)));
                Assert.Contains("aaaaaaaaa", logs);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
            }
        }

        // SlaveGetPanel and SlaveHelpPanel (their shipped views; opened from SlavePanel's hidden click ids) ask for their
        // lists in OnInit; their handlers of the answers were never subscribed: the losers (M2C_SLAVE_GET_MY_LOSER) and
        // gang members (M2C_SLAVE_GET_GANG_MEMBER) now fill the shown panels' lists
        [Fact]
        public void GetAndHelpPanelsDrawTheAnsweredLists()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            var get = PanelView.Show("slavegetpanel.json", new SlaveGetPanel());
            var help = PanelView.Show("slavehelppanel.json", new SlaveHelpPanel());
            try
            {
                Assert.True(PanelView.Find(get, "helti_left").activeSelf); // no loser yet
                var loser = new PackSlave.SlaveLoser();
                loser.character_id = 7;
                loser.nick = "Bob";
                loser.fight_capacity = 900;
                loser.gang_title = "";
                loser.slave_type = 0;
                loser.slave_type_expire = 0;
                loser.my_time = 0;
                var losers = new M2C_SLAVE_GET_MY_LOSER();
                losers.arr_loser = new List<PackSlave.SlaveLoser> { loser };
                int opcode = (int)OpCodes_S2C.M2C_SLAVE_GET_MY_LOSER;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_SLAVE_GET_MY_LOSER.GetPBMsgInfo(), losers, opcode)));
                var rows = PanelView.Find(get, "items").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(1, rows.ItemCount);
                Assert.Equal("900", rows.GetItem(0).transform.Find("fightcapacitybg/num").GetComponent<UnityEngine.UI.ArtText>().text);
                Assert.True(PanelView.Find(get, "helti_butt").activeSelf);

                var member = new GangMemberData();
                member.id = 3;
                member.nick = "Eve";
                member.top_fight_capacity = 1200;
                var members = new M2C_SLAVE_GET_GANG_MEMBER();
                members.arr_gang_member = new List<GangMemberData> { member, new GangMemberData() { id = 4 } };
                opcode = (int)OpCodes_S2C.M2C_SLAVE_GET_GANG_MEMBER;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_SLAVE_GET_GANG_MEMBER.GetPBMsgInfo(), members, opcode)));
                rows = PanelView.Find(help, "attackList").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(2, rows.ItemCount);
                Assert.Equal("1200", rows.GetItem(0).transform.Find("txt_rank").GetComponent<UnityEngine.UI.ArtText>().text);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(get);
                UnityEngine.Object.DestroyImmediate(help);
                PluginMM.role.model.role = role;
            }
        }
    }
}

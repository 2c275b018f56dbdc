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
            var go = new UnityEngine.GameObject("slavepanel"); // its shipped view is this bare root
            go.SetActive(false);
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                typeof(mygui2.UILogic).GetMethod("Bind1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(new SlavePanel(), new object[] { go });
                go.SetActive(true); // as MyPanel2's show places it: OnInit runs (its exception logged)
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
                UnityEngine.Object.DestroyImmediate(go);
            }
        }
    }
}

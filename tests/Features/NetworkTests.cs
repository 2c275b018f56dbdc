extern alias server;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // The network's maintenance notice: the game socket's packet op 5 (its body the milliseconds left) marks the main
    // socket in maintenance, and NetworkControl then shows MaintainPanel with the seconds left, down to 0.
    // The server's punish notice shows the common alert (SimpleAlert, its view in the player's Resources).
    [Collection("UnityPlayerLoop")]
    public class NetworkTests
    {
        [Fact]
        public void MaintainNoticeShowsTheSecondsLeftDownToZero()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            UnityEngine.GameObject go = null;
            try
            {
                PluginApp.network = new Network();
                var sock = new Net.GameSocket("main", false);
                typeof(Network).GetField("_sock", flags).SetValue(PluginApp.network, sock);
                var pkg = new byte[sock.GetPacketDataOffset() + 4];
                Array.Copy(BitConverter.GetBytes((ushort)5), 0, pkg, sock.GetOpCodeOffset(), 2);
                Array.Copy(BitConverter.GetBytes(60000), 0, pkg, sock.GetPacketDataOffset(), 4);
                typeof(Net.GameSocket).GetMethod("OnPack", flags).Invoke(sock, new object[] { pkg });
                Assert.True(PluginApp.network.GetMainSockInfo().IsMaintain);

                var panel = new network.MaintainPanel();
                go = PanelView.Show("maintainpanel.json", panel);
                var text = PanelView.Find(go, "text_num").GetComponent<UnityEngine.UI.Text>();
                Assert.Contains(text.text, new[] { "59", "60" });
                sock.sock_info.MaintainEndTime = DateTime.Now.AddSeconds(-5); // past its end: 0, not below
                typeof(network.MaintainPanel).GetMethod("OnUpdate", flags).Invoke(panel, null);
                Assert.Equal("0", text.text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // the server's punish notice (B2C_CHARACTERS_FAN_WAIGUA, type 1) shows SimpleAlert over the page with its
        // message and a button that closes it (the alert's built-in view was not shipped: it showed empty, with
        // nothing to close it)
        [Fact]
        public void PunishNoticeShowsAnAlertItsButtonCloses()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as UIManager's start: the panels' stack
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            string data_dir = Environment.GetEnvironmentVariable("STANDIN_DATA_DIR");
            Environment.SetEnvironmentVariable("STANDIN_DATA_DIR", Path.Combine(repo, "001_Obdelor")); // the player's Resources
            var list = (System.Collections.Generic.List<mygui2.MyPanel2>)typeof(mygui2.MyPanel2)
                .GetField("_show_panel_list", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            SimpleAlert alert = null;
            try
            {
                var ht = new Hashtable { { "type", 1 }, { "errorcode", 5 } };
                Assert.True(OpcodeMap.DispatchMessage((uint)OpCodes_S2C.B2C_CHARACTERS_FAN_WAIGUA, true, ht));
                alert = list.OfType<SimpleAlert>().Last();
                for (int i = 0; i < 20 && !alert.Visible; i++)
                    UnityEngine.StandInLoop.Frame(0.02f);
                Assert.True(alert.Visible);
                var btn1 = PanelView.Find(alert.gameObject, "btn1");
                Assert.True(btn1.activeSelf);
                Assert.Equal("知道了", btn1.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text);
                PanelView.Click(alert.gameObject, "btn1");
                Assert.False(alert.IsShow);
            }
            finally
            {
                if (alert != null && alert.Visible)
                    alert.Hide();
                Environment.SetEnvironmentVariable("STANDIN_DATA_DIR", data_dir);
            }
        }
    }
}

/*
 * Drives the maintenance notice from a raw packet through to the countdown panel. The packet
 * buffer carries opcode 5 at the socket's opcode offset and a 4-byte body at its data offset, and
 * is fed to the socket's private OnPack. The test then reads the main socket info and
 * MaintainPanel's text. The global network is replaced by a fresh one holding this socket, and the
 * old one is put back in finally.
 */
using System;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // The network's maintenance notice: the game socket's packet op 5 (its body the milliseconds left) marks the main
    // socket in maintenance, and NetworkControl then shows MaintainPanel with the seconds left, down to 0.
    [Collection("UnityPlayerLoop")]
    public class NetworkTests
    {
        [Fact]
        public void MaintainNoticeShowsTheSecondsLeftDownToZero()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            // Private instance members are reached by reflection, both to plant the socket and to
            // call OnPack and OnUpdate.
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            UnityEngine.GameObject go = null;
            try
            {
                PluginApp.network = new Network();
                var sock = new Net.GameSocket("main", false);
                // Planting the socket makes GetMainSockInfo read the info this socket's OnPack
                // fills in.
                typeof(Network).GetField("_sock", flags).SetValue(PluginApp.network, sock);
                // The buffer is sized to the data offset plus 4 bytes for the int body.
                var pkg = new byte[sock.GetPacketDataOffset() + 4];
                Array.Copy(BitConverter.GetBytes((ushort)5), 0, pkg, sock.GetOpCodeOffset(), 2);
                // 60000 ms is 60 seconds left.
                Array.Copy(BitConverter.GetBytes(60000), 0, pkg, sock.GetPacketDataOffset(), 4);
                typeof(Net.GameSocket).GetMethod("OnPack", flags).Invoke(sock, new object[] { pkg });
                Assert.True(PluginApp.network.GetMainSockInfo().IsMaintain);

                var panel = new network.MaintainPanel();
                go = LineupView.Show("maintainpanel.json", panel);
                var text = LineupView.Find(go, "text_num").GetComponent<UnityEngine.UI.Text>();
                // Either 59 or 60 is accepted, depending on how much time passes between the
                // packet and the panel's first draw.
                Assert.Contains(text.text, new[] { "59", "60" });
                sock.sock_info.MaintainEndTime = DateTime.Now.AddSeconds(-5); // past its end: 0, not below
                // OnUpdate is called directly so the countdown is redrawn without waiting for a
                // frame.
                typeof(network.MaintainPanel).GetMethod("OnUpdate", flags).Invoke(panel, null);
                Assert.Equal("0", text.text);
            }
            finally
            {
                LineupView.Hide(go);
                PluginApp.network = network;
            }
        }
    }
}

using PackLaba;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Laba (slot machine): LabaModel registers its messages by type in OnAppInit; the laba info handed on by the
    // opcode map, as NetworkControl does, becomes the model's info and tells the panel. (The laba messages' field
    // names only hidden strings hold, so they cannot go over the wire: the decoded message is built here.)
    [Collection("UnityPlayerLoop")]
    public class LabaTests
    {
        [Fact]
        public void ServerLabaInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var msg = new M2C_LABA_GET_INFO();
            msg.total_score = 1200;
            msg.high_score = 7;
            int updated = 0;
            System.Action on_update = () => updated++;
            PluginMM.laba.model.EventUpdate += on_update;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_LABA_GET_INFO, msg));
            }
            finally
            {
                PluginMM.laba.model.EventUpdate -= on_update;
            }
            Assert.Equal(1, updated);
            Assert.Same(msg, PluginMM.laba.model.LabaInfo);
            Assert.Equal(1200L, PluginMM.laba.model.LabaInfo.total_score);
        }

        // the laba panel's help (LabaHelpPanel, its `help` click) on the children its code looks up: it opens on page 1
        // of 6 and its right button turns the page
        class HelpPanel : LabaHelpPanel
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        [Fact]
        public void HelpPanelTurnsItsPages()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var root = LineupView.Node(null, "labahelppanel");
            for (int i = 1; i <= 6; i++)
                LineupView.Node(root, "page" + i);
            var text = LineupView.Node(root, "page_text").AddComponent<UnityEngine.UI.Text>();
            LineupView.Node(root, "right_btn").AddComponent<UnityEngine.UI.Button>();
            try
            {
                new HelpPanel().BindTo(root);
                root.SetActive(true);
                Assert.Equal("1/6", text.text);
                LineupView.Click(root, "right_btn");
                Assert.Equal("2/6", text.text);
                Assert.False(LineupView.Find(root, "page1").activeSelf);
                Assert.True(LineupView.Find(root, "page2").activeSelf);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
            }
        }
    }
}

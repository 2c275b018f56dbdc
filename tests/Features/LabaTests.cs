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

        // the laba panel's help (LabaHelpPanel, its `help` click; its view labahelppanel.json): it opens on page 1 of 6
        // and its right button turns the page
        [Fact]
        public void HelpPanelTurnsItsPages()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("labahelppanel.json", new LabaHelpPanel());
                var text = PanelView.Find(go, "page_text").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("1/6", text.text);
                PanelView.Click(go, "right_btn");
                Assert.Equal("2/6", text.text);
                Assert.False(PanelView.Find(go, "page1").activeSelf);
                Assert.True(PanelView.Find(go, "page2").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }
    }
}

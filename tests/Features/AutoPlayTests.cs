using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // The auto-play button of the main UI's right side bar (ButtonBar_RightSide): in a scene whose button mode holds
    // AutoPlay (e.g. the arena) the bar shows it with its state text, read from the text found under the button.
    [Collection("UnityPlayerLoop")]
    public class AutoPlayTests
    {
        [Fact]
        public void RightSideBarShowsTheAutoPlayButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var bar = new mainui.ButtonBar_RightSide();
            var go = LineupView.Show("right_side_bar_root.json", bar);
            try
            {
                bar.SetButtonMode(MainButtonMode.AutoPlay);
                var btn = LineupView.Find(go, "btn_autoplay");
                Assert.True(btn.activeSelf);
                Assert.False(string.IsNullOrEmpty(btn.GetComponentInChildren<UnityEngine.UI.Text>().text));
            }
            finally
            {
                LineupView.Hide(go);
            }
        }
    }
}

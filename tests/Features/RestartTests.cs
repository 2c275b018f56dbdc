using System;
using UnityEngine;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // The restart after a lost connection: the disconnect panel's tap logs in again (BaseLoaderControl.Restart); while
    // the game server is still away the login fails and BaseApp.ShowLoadError's message box offers the retry.
    [Collection("UnityPlayerLoop")]
    public class RestartTests
    {
        // the message box from its view (002_Assets/ui/base_message_panel.json): the error shows, its first button retries
        [Fact]
        public void LoadErrorBoxShowsTheErrorAndItsButtonRetries()
        {
            int retries = 0;
            var panel = new BaseMessagePanel();
            panel.title = "Network Error";
            panel.content = "login game server failed!";
            panel.btn1 = "Retry";
            panel.func1 = () => retries++;
            GameObject go = PanelView.Show("../../002_Assets/ui/base_message_panel.json", panel);
            Assert.Equal("login game server failed!", go.transform.Find("intro").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal("Retry", go.transform.Find("btn_list/btn1/Text").GetComponent<UnityEngine.UI.Text>().text);
            Assert.False(go.transform.Find("btn_list/btn2").gameObject.activeSelf);
            PanelView.Click(go, "btn1");
            Assert.Equal(1, retries);
        }
    }
}

using System.Collections.Generic;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Ads (GuangGao): B2C_ADVERTISING_INFO's fields only hidden strings name, so the ad button never shows; what can be
    // driven is the SDK's ad-finished callback, which GuangGaoModel takes in OnAppInit: a watched ad (result 1) claims
    // the reward (C2B_ADVERTISING_AWARD), a skipped one (result 0) claims nothing.
    [Collection("UnityPlayerLoop")]
    public class AdsTests
    {
        [Fact]
        public void WatchedAdClaimsRewardSkippedAdDoesNot()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                BaseMM.sdk.OnDialogResult("ad_1,0", SDKControl.UnityAds_index); // as the SDK calls back
                Assert.DoesNotContain(sent, x => x.Contains("C2B_ADVERTISING_AWARD"));
                BaseMM.sdk.OnDialogResult("ad_1,1", SDKControl.UnityAds_index);
                Assert.Contains(sent, x => x.Contains("C2B_ADVERTISING_AWARD"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PluginApp.network = network;
            }
        }
    }
}

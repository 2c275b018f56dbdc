using System;
using System.Collections.Generic;
using PackSafeMode;
using UnityEngine.EventSystems;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Safe mode: the top-left bar's safe-mode button (outdoor field, level 40) opens SafeModeSetPanel; the server's
    // safe mode info reaches SafeModeModel through the handlers it registers in OnAppInit, and the panel, built from its
    // shipped view (safemodesetpanel.json), shows it and redraws on the model's update.
    [Collection("UnityPlayerLoop")]
    public class SafeModeTests
    {
        [Fact]
        public void PanelShowsTheServersModeRedrawsOnUpdateAndAModeTapSendsIt()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var scene = PluginMM.scene.model;
            var saved_base = scene.scene_base;
            scene.scene_base = new entity.SceneBase();
            scene.scene_base.scene_sort_id = 2; // the outdoor field
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                var get = new M2C_SAFE_MODE_INFO_GET();
                get.safe_mode_info = new SafeModeInfo();
                get.safe_mode_info.redname = 5;
                get.safe_mode_info.safe_mode = 1;
                get.safe_mode_info.safe_mode_cool = 0;
                get.safe_mode_info.is_rn_dead = 0;
                get.redname_restore_ltime = 0;
                PanelView.Dispatch(M2C_SAFE_MODE_INFO_GET.GetPBMsgInfo(), get, OpCodes_S2C.M2C_SAFE_MODE_INFO_GET);

                SafeModeSetPanel panel;
                go = PanelView.Show("safemodesetpanel.json", out panel);
                Assert.True(PanelView.Find(go, "safe_mode_desc_2").activeSelf);
                Assert.False(PanelView.Find(go, "safe_mode_desc_1").activeSelf);
                Assert.Equal("RedDesc", PanelView.Find(go, "redname_desc").GetComponent<UnityEngine.UI.Text>().text);

                var upd = new M2C_SAFE_MODE_INFO_UPDATE();
                upd.safe_mode_info = new SafeModeInfo();
                upd.safe_mode_info.safe_mode = 2;
                PanelView.Dispatch(M2C_SAFE_MODE_INFO_UPDATE.GetPBMsgInfo(), upd, OpCodes_S2C.M2C_SAFE_MODE_INFO_UPDATE);
                Assert.True(PanelView.Find(go, "safe_mode_desc_3").activeSelf);
                Assert.False(PanelView.Find(go, "safe_mode_desc_2").activeSelf);

                UnityEngine.Application.logMessageReceived += on_log;
                var ped = new PointerEventData(EventSystem.current);
                ped.button = PointerEventData.InputButton.Left;
                PanelView.Find(go, "toggle_start_no").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                Assert.Contains(sent, x => x.Contains("C2PKM_SAFE_MODE_SET"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                scene.scene_base = saved_base;
                PluginApp.network = network;
            }
        }

        // the outdoor field's main UI (button mode SafeMode) with the server's safe mode info: the top-left bar's
        // btn_safemode shows the mode's text, found under the button that the shared view keeps hidden till the bar shows it
        [Fact]
        public void TopLeftBarShowsTheSafeModeText()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.safe_mode.model;
            var field = typeof(SafeModeModel).GetField("_safe_mode_info", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var saved = field.GetValue(model);
            var bar = new mainui.ButtonBar_TopLeft();
            UnityEngine.GameObject go = null;
            try
            {
                var get = new M2C_SAFE_MODE_INFO_GET();
                get.safe_mode_info = new SafeModeInfo();
                get.safe_mode_info.redname = get.safe_mode_info.safe_mode_cool = get.safe_mode_info.is_rn_dead = 0;
                get.safe_mode_info.safe_mode = 1;
                get.redname_restore_ltime = 0;
                PanelView.Dispatch(M2C_SAFE_MODE_INFO_GET.GetPBMsgInfo(), get, OpCodes_S2C.M2C_SAFE_MODE_INFO_GET);
                go = PanelView.Show("top_left_bar_root.json", bar);
                bar.SetButtonMode(MainButtonMode.SafeMode);
                var btn = PanelView.Find(go, "btn_safemode");
                Assert.True(btn.activeSelf);
                Assert.Equal(Lang.GetString(mainui.StringConstantCollection.SAFE_MODE_OPEN), btn.GetComponentInChildren<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                field.SetValue(model, saved);
            }
        }
    }
}

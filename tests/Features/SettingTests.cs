extern alias server;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Settings (SettingPanel, settingpanel.json): its system page (SettingSystemLogic) saves a changed setting to the
    // server (C2B_SYS_CONFIG_SAVE), its account page (SettingAccountLogic) shows the role, its language page the langs,
    // its area page the areas.
    [Collection("UnityPlayerLoop")]
    public class SettingTests
    {
        static void Tap(GameObject root, string name)
        {
            var ped = new PointerEventData(EventSystem.current);
            ped.button = PointerEventData.InputButton.Left;
            PanelView.Find(root, name).GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
        }

        [Fact]
        public void SettingPagesShowTheRoleAndSaveAChangedSetting()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            GameObject go = null;
            var act_events = typeof(ActivationCodeModel).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var act_saved = new object[act_events.Length]; // the activation-code page subscribes in its init and never leaves
            for (int i = 0; i < act_events.Length; i++)
                act_saved[i] = act_events[i].GetValue(PluginMM.act_code.model);
            var sdk = App.sdk;
            if (sdk == null)
                App.sdk = new DefaultSdk(); // as App's start makes it
            var saved = BaseApp.config;
            if (saved == null)
                BaseApp.config = new GameObject("config").AddComponent<BaseConfig>(); // as BaseApp's start makes it
            var config = BaseApp.config;
            var loader = BaseMM.base_loader.model;
            var proxy = loader.server_proxy;
            if (proxy == null)
                loader.server_proxy = new ServerInfoProxy(); // as the login makes it (no contacts)
            bool sound = config.sound_enable;
            int vip = PluginMM.system.model.sys_config.open_vip;
            try
            {
                if (DB.AreaBaseList.Count == 0)
                {
                    string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
                    DB.ParseAndInitCsvData("AreaBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "AreaBase.xml")));
                }
                go = PanelView.Show("settingpanel.json", new SettingPanel());
                var role = PluginMM.role.model.role;
                Assert.Equal(string.Format("{0} Lv.{1}", role.nick, role.level),
                    PanelView.Find(PanelView.Find(go, "role"), "text").GetComponent<UnityEngine.UI.Text>().text);
                Assert.True(PanelView.Find(go, "items").GetComponent<UnityEngine.UI.List>().ItemCount > 1);

                // the area page (AreaLogic): the areas of AreaBase; another area shows its own languages
                Assert.Equal(2, PanelView.Find(go, "server_list").GetComponent<UnityEngine.UI.List>().ItemCount);
                Tap(go, "server/cn");
                Assert.Equal(1, PanelView.Find(go, "lang_list").GetComponent<UnityEngine.UI.List>().ItemCount);

                Application.logMessageReceived += on_log;
                Tap(go, "her2"); // how others show: the view-other group
                Assert.Equal(2, PluginMM.system.model.sys_config.other_view_type);
                Assert.Contains(sent, x => x.Contains("C2B_SYS_CONFIG_SAVE"));
                Tap(go, "Tog_EffectSound"); // the sound toggle
                Assert.Equal(!sound, config.sound_enable);
                Assert.Equal(config.sound_enable ? 1 : 0, PluginMM.system.model.sys_config.open_sound);
                // the fight shows (视频渲染) are switches of their own: fight text goes off, the other two stay on
                Tap(go, "Tog_fight_text");
                Assert.False(config.show_fight_text);
                Assert.True(config.show_fight_partical && config.show_fight_effect);
                // the VIP switch (Tog_Closemarry, in Panel_Voice) sends its character config and keeps it
                Tap(go, "Tog_Closemarry");
                Assert.Contains(sent, x => x.Contains("C2B_CHARACTER_CONFIG_SET"));
                Assert.Equal(1, PluginMM.system.model.sys_config.open_vip);
            }
            finally
            {
                Application.logMessageReceived -= on_log;
                config.sound_enable = sound;
                config.show_fight_text = true;
                PluginMM.system.model.sys_config.open_vip = vip;
                BaseApp.config = saved;
                loader.server_proxy = proxy;
                App.sdk = sdk;
                for (int i = 0; i < act_events.Length; i++)
                    act_events[i].SetValue(PluginMM.act_code.model, act_saved[i]);
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // at a relogin (OnRestart) the config the server keeps (C2B_SYS_CONFIG_SAVE) is filled from the local settings:
        // the sound one from the sound toggle, the music one from the music toggle
        [Fact]
        public void ServerSysConfigTakesSoundAndMusicFromTheirOwnSettings()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var saved = BaseApp.config;
            if (saved == null)
                BaseApp.config = new GameObject("config").AddComponent<BaseConfig>(); // as BaseApp's start makes it
            var config = BaseApp.config;
            bool sound = config.sound_enable, music = config.music_enable;
            try
            {
                config.sound_enable = false;
                config.music_enable = true;
                PluginMM.system.model.OnRestart();
                Assert.Equal(0, PluginMM.system.model.sys_config.open_sound);
                Assert.Equal(1, PluginMM.system.model.sys_config.open_music);
            }
            finally
            {
                config.sound_enable = sound;
                config.music_enable = music;
                BaseApp.config = saved;
            }
        }
    }
}

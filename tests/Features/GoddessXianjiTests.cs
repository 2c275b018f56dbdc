extern alias server;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using PackGoddess;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Goddess xianji (turning goddesses into spirit): the server's return preview reaches GoddessXianjiModel through the
    // handlers it registers in OnAppInit, as the game joins it; the xianji panel's goddess page (its shipped view)
    // shows the preview's returns as they come.
    [Collection("UnityPlayerLoop")]
    public class GoddessXianjiTests
    {
        static void DispatchPreview()
        {
            var msg = new M2C_GODDESS_GET_FREE_EQUIPS();
            msg.arr_ids = new List<int> { 1 };
            msg.fanhuan_equips = new Hashtable { { 21010101, 3 } };
            PanelView.Dispatch(M2C_GODDESS_GET_FREE_EQUIPS.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_GODDESS_GET_FREE_EQUIPS);
        }

        [Fact]
        public void ServerReturnPreviewFillsModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.goddess_xianji.model;
            int previews = 0;
            Action on_preview = () => previews++;
            model.RecvGoddessXJFanhuanEvent += on_preview;
            try
            {
                DispatchPreview();
                Assert.Equal(1, previews);
                Assert.Single(model.fanhuan_equips);
                Assert.Equal(21010101, model.fanhuan_equips[0].equip_id);
                Assert.Equal(3, model.fanhuan_equips[0].stack_num);
            }
            finally
            {
                model.RecvGoddessXJFanhuanEvent -= on_preview;
                model.OnRestart();
            }
        }

        // the xianji panel's goddess page, bound as the panel binds it
        class GoddessXianjiPage : GoddessXianjiLogic
        {
            public void BindTo(GameObject go) { Bind1(go); }
        }

        // a shipped view (003_Assets/ui/<view>.json) as the server hands it out: a bundle whose main asset is the tree
        internal static GameObject ShippedView(string repo, string view)
        {
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            using (var s = zip.CreateEntry("main.prefab").Open())
            {
                byte[] json = File.ReadAllBytes(Path.Combine(repo, "003_Assets", "ui", view + ".json"));
                s.Write(json, 0, json.Length);
            }
            var bundle = AssetBundle.LoadFromMemory(ms.ToArray());
            var go = (GameObject)UnityEngine.Object.Instantiate(bundle.mainAsset);
            bundle.Unload(false);
            return go;
        }

        [Fact]
        public void GoddessPageShowsReturnPreviewAsItComes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            PanelView.Ready(); // as BaseApp's start: bundles and the lists' item cache
            var model = PluginMM.goddess_xianji.model;
            GameObject panel = null;
            var page = new GoddessXianjiPage();
            try
            {
                panel = ShippedView(repo, "xianjimainpanel");
                page.BindTo(panel.transform.Find("goddess_xianji_logic").gameObject);
                var txt_limit = page.FindChild("fanHuan_Panel/txt_limit");
                Assert.True(txt_limit.activeSelf); // nothing chosen: no return yet
                Assert.Equal(Lang.GetString("goddess_xianji_fanhuan_full"), txt_limit.GetComponent<Text>().text);

                DispatchPreview(); // the shown page hears the preview and draws its returns
                Assert.False(txt_limit.activeSelf);
                var returns = page.FindChild<UnityEngine.UI.List>("fanHuan_Panel/FreshPanel/Viewport/Content");
                Assert.Equal(1, returns.ItemCount);
                Assert.Equal("3", returns.GetItem(0).transform.Find("PropBox/item_stack_num").GetComponent<Text>().text);
            }
            finally
            {
                page.Visible = false;
                if (panel != null)
                    UnityEngine.Object.DestroyImmediate(panel);
                model.OnRestart();
            }
        }

        // the return preview panel (GoddessXianjiFanhuanPanel, as the goddess page's btn_get_reward opens it with the
        // chosen goddesses) draws the server's preview: each row's item box carries the marks the box drawing looks up
        // by name (it threw at item_icon, so the preview showed no return)
        [Fact]
        public void ReturnPreviewPanelDrawsTheReturns()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            var model = PluginMM.goddess_xianji.model;
            GameObject go = null;
            try
            {
                go = PanelView.Show("goddessxianjifanhuanpanel.json", new GoddessXianjiFanhuanPanel());
                DispatchPreview(); // the shown panel hears the preview and draws its returns
                var row = go.transform.Find("xianji_fanhuan_item").GetChild(1);
                Assert.Equal("3", row.Find("item_icon/item_stack_num").GetComponent<Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                model.OnRestart();
            }
        }

        // the page lists each goddess of the role with the returns of its chip (goddess 101's: 21010103, 102's: 21010102)
        [Fact]
        public void GoddessPageListsEveryGoddessOfTheRole()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            GoddessTests.LoadTables();
            PanelView.Ready();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            GameObject panel = null;
            var page = new GoddessXianjiPage();
            try
            {
                GoddessTests.RecvGoddessInfo(); // goddesses 101 and 102
                panel = ShippedView(repo, "xianjimainpanel");
                page.BindTo(panel.transform.Find("goddess_xianji_logic").gameObject);
                var list = page.FindChild<UnityEngine.UI.List>("background_panel/right/frame2/ScrollView/ScrollView");
                Assert.Equal(2, list.ItemCount);
                Assert.Equal("goddess 102", page.FindChild("background_panel/right/frame2/ScrollView/ScrollView/goddess_2/goddess_name").GetComponent<Text>().text);
                // returned souls: (chips of its levels + its chip row's need_chip_num) x shouhun_num
                Assert.Equal("24", page.FindChild("background_panel/right/frame2/ScrollView/ScrollView/goddess_1/info_panel/juhun/juhun3").GetComponent<Text>().text);
                Assert.Equal("30", page.FindChild("background_panel/right/frame2/ScrollView/ScrollView/goddess_2/info_panel/juhun/juhun3").GetComponent<Text>().text);
            }
            finally
            {
                page.Visible = false;
                if (panel != null)
                    UnityEngine.Object.DestroyImmediate(panel);
                PluginMM.role.model.role = role;
            }
        }
    }
}

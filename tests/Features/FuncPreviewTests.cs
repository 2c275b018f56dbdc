extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackOpenFunc;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Function preview: the server's open functions make the first FuncOpenDetail row not yet open the main UI's
    // preview; a click on it opens FuncPreviewPanel, which lists the rows (open ones with G4000, the others with their
    // condition) and points its arrow at the preview.
    [Collection("UnityPlayerLoop")]
    public class FuncPreviewTests
    {
        [Fact]
        public void OpenFunctionsMakeTheFirstClosedRowThePreviewThePanelPointsAt()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("FuncOpenDetail", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "FuncOpenDetail.xml")));
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1;
            UnityEngine.GameObject go = null;
            try
            {
                PanelView.OpenFuncs(1, 9);
                Assert.Equal(300, PluginMM.func_preview.model.preview.id);

                go = PanelView.Show("funcpreviewpanel.json", new FuncPreviewPanel());
                var items = PanelView.Find(go, "list").GetComponent<UnityEngine.UI.List>();
                Assert.Equal("G4000", PanelView.Find(items.GetItem(0), "pre").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("level 30", PanelView.Find(items.GetItem(2), "pre").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(PanelView.Find(items.GetItem(2), "lock").activeSelf);
                Assert.True(PanelView.Find(go, "qipaoxiaotu").activeSelf);
                PanelView.Click(go, "moveTo"); // the preview is in view: moves on to the last row
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.role.model.role = role;
                PluginMM.func_open.model.OnRestart();
                DB.FuncOpenDetailList.Clear();
                PluginMM.func_preview.model.preview = null;
            }
        }

        // the main UI's preview redraws when an opened function changes the preview (UpdateUI, which nothing
        // subscribed to the model's PreviewChangeEvent): the last row opened, the box hides
        [Fact]
        public void OpenedFunctionRedrawsTheMainUIPreview()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("FuncOpenDetail", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "FuncOpenDetail.xml")));
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1;
            UnityEngine.GameObject go = null;
            try
            {
                PanelView.OpenFuncs(1, 9);
                go = PanelView.Show("func_preview_root.json", new mainui.FuncPreviewLogic());
                Assert.Equal("func 300", PanelView.Find(go, "title").GetComponent<UnityEngine.UI.Text>().text);
                PanelView.OpenFuncs(1, 9, 300);
                Assert.False(PanelView.Find(go, "box").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.role.model.role = role;
                PluginMM.func_open.model.OnRestart();
                DB.FuncOpenDetailList.Clear();
                PluginMM.func_preview.model.preview = null;
            }
        }
    }
}

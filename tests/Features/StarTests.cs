extern alias server;
using System;
using System.IO;
using PackStar;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Star (constellation): the server's star info reaches StarModel through the handlers it registers in OnAppInit, as
    // the game joins it; the constellation shown is the next place's (tables StarBase, StarDetail), the first one before
    // any place is lit, and the stars needed are the lit place's. The tollgate panel's star strong page (its shipped
    // view) shows the place to strengthen; its button asks for the strengthening.
    [Collection("UnityPlayerLoop")]
    public class StarTests
    {
        static void LoadTables()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            foreach (var t in new[] { "StarBase", "StarDetail" })
            {
                DB.ParseAndInitCsvData(t, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", t + ".xml")));
            }
        }

        static void Recv(int id, int star_num, int gx_id = 0)
        {
            var msg = new M2C_STAR_GET_INFO();
            msg.id = id;
            msg.star_num = star_num;
            msg.gx_id = gx_id;
            msg.gx_level = 0;
            PanelView.Dispatch(M2C_STAR_GET_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_STAR_GET_INFO);
        }

        [Fact]
        public void ServerStarInfoFillsModelWithNextConstellation()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var model = PluginMM.star.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnStarUpdate += on_update;
            try
            {
                Recv(0, 0);
                Assert.Equal(1001001, model.cur_starbase.id); // nothing lit: the first
                Assert.Equal(1, model.GetNeedStar());

                Recv(2, 7);
                Assert.Equal(2, updates);
                Assert.Equal(7, model.cur_starnum);
                Assert.Equal(1001002, model.cur_starbase.id); // place 3 is next
                Assert.Equal(2, model.GetNeedStar());
                Assert.Equal(10, model.GetKillForce()); // constellation 1 complete: its addi_effect's kill_force (was key "1": 0)
            }
            finally
            {
                model.OnStarUpdate -= on_update;
            }
        }

        // the tollgate panel's star strong page, bound as the panel binds it; it redraws on the star info (a strengthening
        // answers with it too)
        class StarStrongPage : StarStrongLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
            public void Close() { Unbind1(); } // as the tollgate panel's hide unbinds its pages
        }

        [Fact]
        public void StarStrongPageShowsThePlaceAndItsButtonSendsStrong()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character(); // no silver
            var sent = new System.Collections.Generic.List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject panel = null;
            var page = new StarStrongPage();
            try
            {
                Recv(0, 0, 1); // none lit, place 1 to strengthen: no button
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                panel = GoddessXianjiTests.ShippedView(repo, "tollgatemainpanel");
                page.BindTo(panel.transform.Find("starstrongLogic").gameObject);
                Assert.False(page.FindChild("BtnBox").activeSelf);
                Recv(1, 5, 1); // place 1 lit, place 1 to strengthen: the shown page redraws (OnStarUpdate)
                Assert.True(page.FindChild("BtnBox").activeSelf);
                Assert.Equal("star 1", page.FindChild<UnityEngine.UI.Text>("StarName").text);
                Assert.Equal("SilverIng100", page.FindChild<UnityEngine.UI.Text>("Cost").text);
                Assert.False(page.FindChild("AutoQiangHua").activeSelf); // too little silver: no auto strengthening

                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(panel, "SingleQiangHua");
                Assert.Contains(sent, x => x.Contains("C2M_STAR_STRONG"));

                // a refused strengthening (is_suc false; its field names only hidden strings hold: handed on as decoded)
                // tips too little silver and keeps the place to strengthen
                var notice_go = PanelView.Notice();
                try
                {
                    Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_STAR_STRONG, new M2C_STAR_STRONG { is_suc = false, gx_id = 2 }));
                    Assert.Equal(Lang.GetString("silver_not_enougth"), PanelView.Tip());
                    Assert.Equal(1, PluginMM.star.model.cur_gx_id);
                }
                finally
                {
                    PanelView.NoticeBack(notice_go);
                }
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                page.Visible = false;
                if (panel != null)
                    UnityEngine.Object.DestroyImmediate(panel);
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // the page opened a second time (the tollgate panel closed and opened again) still asks once more per answer
        // while strengthening automatically: its handlers go with the page (OnTerm)
        [Fact]
        public void ReopenedStarPageAutoStrengthensOncePerAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.silver = 100000;
            int sends = 0;
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2M_STAR_STRONG")) sends++; };
            UnityEngine.GameObject panel = null;
            var page = new StarStrongPage();
            var notice_go = PanelView.Notice();
            try
            {
                Recv(1, 5, 1);
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                panel = GoddessXianjiTests.ShippedView(repo, "tollgatemainpanel");
                var go = panel.transform.Find("starstrongLogic").gameObject;
                page.BindTo(go);
                page.Close();
                page.BindTo(go);
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(panel, "AutoQiangHua");
                Assert.Equal(1, sends);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_STAR_STRONG, new M2C_STAR_STRONG { is_suc = false }));
                Assert.Equal(2, sends); // was 3: the first opening's handler asked too
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.NoticeBack(notice_go);
                page.Close();
                if (panel != null)
                    UnityEngine.Object.DestroyImmediate(panel);
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // the star page (StarLogic, starLogic in tollgatemainpanel.json) asks to light a star as its box is tapped; the
        // answer (M2C_STAR_UPGRADE_SUC) never redrew it (onResp never heard OnStarUpResp). The constellation's box and its
        // stars are named only by hidden strings (StarBox's paths): the view leaves them out and the test adds them
        class StarPage : StarLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        [Fact]
        public void StarPageRedrawsOnTheLightAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var root = PanelView.Load("tollgatemainpanel.json");
            var go = PanelView.Find(root, "starLogic");
            var box = PanelView.Node(PanelView.Find(go, "starBox"), StarBox.PathPrefix + "1001001");
            box.AddComponent<UnityEngine.UI.Button>();
            for (int i = 1; i <= 2; i++)
            {
                PanelView.Node(box, StarBox.PathItem + i + "/" + StarBox.PathPer);
                PanelView.Node(box, StarBox.PathItem + i + "/" + StarBox.PathPoi);
            }
            var num = PanelView.Find(go, "lbl_starnum").GetComponent<UnityEngine.UI.Text>();
            var page = new StarPage();
            try
            {
                Recv(1, 5);
                page.BindTo(go);
                go.SetActive(true);
                Assert.Equal("5", num.text);
                PanelView.Click(go, StarBox.PathPrefix + "1001001"); // C2M_STAR_UPGRADE
                // its field names only hidden strings hold: handed on as decoded
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_STAR_UPGRADE_SUC, new M2C_STAR_UPGRADE_SUC { id = 1, star_num = 3 }));
                Assert.Equal("3", num.text);
            }
            finally
            {
                go.SetActive(false);
                PanelView.Hide(root);
                PluginApp.network = network;
            }
        }
    }
}

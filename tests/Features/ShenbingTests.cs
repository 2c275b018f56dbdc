extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackShenbing;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Shenbing (divine weapon): the server's weapon info reaches ShenBingModel through the handlers it registers in
    // OnAppInit, as the game joins it; a role without a divine weapon (an empty list) holds none and its listeners redraw.
    [Collection("UnityPlayerLoop")]
    public class ShenbingTests
    {
        [Fact]
        public void ServerInfoWithoutWeaponClearsModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.shenbing.model;
            int changes = 0;
            Action on_change = () => changes++;
            model.InfoChangeEvent += on_change;
            try
            {
                model.info = new ShenBingInfo();
                var msg = new PackShenbing.M2C_SHENBING_GET();
                msg.shenbing = new List<PackShenbing.shenbing_info>();
                int op = (int)OpCodes_S2C.M2C_SHENBING_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackShenbing.M2C_SHENBING_GET.GetPBMsgInfo(), msg, op)));
                Assert.Equal(1, changes);
                Assert.Null(model.info);
            }
            finally
            {
                model.InfoChangeEvent -= on_change;
                model.OnRestart();
            }
        }

        // a refused refine (M2C_SHENBING_XILIAN with an error id) tips the server's error and keeps the refine list; one
        // without takes the server's list (here none: the first place to refine is held for it)
        [Fact]
        public void RefusedRefineKeepsTheRefineList()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.shenbing.model;
            var kept = new List<xilian_info>();
            model.xilian_info = new ShenBingXiLianInfo { infos = kept };
            model.is_send_xilian = true;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            try
            {
                var msg = new M2C_SHENBING_XILIAN { sort_id = 1, err_id = 5, xilians = new List<xilian_info>() };
                PanelView.Dispatch(M2C_SHENBING_XILIAN.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_SHENBING_XILIAN);
                Assert.False(model.is_send_xilian);
                Assert.Same(kept, model.xilian_info.infos);
                msg.err_id = 0;
                PanelView.Dispatch(M2C_SHENBING_XILIAN.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_SHENBING_XILIAN);
                Assert.NotSame(kept, model.xilian_info.infos);
                Assert.Equal(-1, model.xilian_info.infos[0].sort_id);
            }
            finally
            {
                model.OnRestart();
                PluginMM.role.model.role = role;
            }
        }

        // the strong panel's shenbing page (ShenBingLogic, `shenbing` in equipstrongmainpanel.json, bound as the panel
        // binds it) on the stand-in tables ShenbingBase/ShenbingDetail: its auto inject sends the inject
        // again after each inject answer (OnInject) and stops on a failed one (OnInjectFail), and the page draws the
        // server's info (UpdateUI); none of these handlers was subscribed
        [Fact]
        public void AutoInjectGoesOnAfterEachAnswerAndStopsOnAFailure()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            foreach (string name in new[] { "ShenbingBase", "ShenbingDetail" })
                DB.ParseAndInitCsvData(name, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", name + ".xml")));
            PanelView.LoadEquipment();
            GoddessPartyTests.LoadItems(repo); // the inject item 21010101
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.prof = 1;
            int sent = 0;
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2M_SHENBING_INJECT")) sent++; };
            var go = PanelView.Load("equipstrongmainpanel.json");
            var root = PanelView.Find(go, "shenbing");
            var page = new ShenBingLogic();
            try
            {
                PanelView.Bind(page, root);
                root.SetActive(true);
                PanelView.Dispatch(M2C_SHENBING_GET.GetPBMsgInfo(), Get(), OpCodes_S2C.M2C_SHENBING_GET);
                Assert.True(PanelView.Find(root, "btn_ok").activeSelf); // element 1 at star 0
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(root, "btn_gold_buy"); // enough items: auto inject on
                Assert.False(PanelView.Find(root, "btn_ok").activeSelf);
                UnityEngine.StandInLoop.Frame(0.02f);
                UnityEngine.StandInLoop.Frame(0.6f);
                Assert.Equal(1, sent); // one inject until its answer
                var answer = new M2C_SHENBING_INJECT();
                answer.shenbing = Get().shenbing;
                answer.sort_id = 1;
                answer.element = 1;
                answer.multi = 1;
                answer.add_exp = 1;
                PanelView.Dispatch(M2C_SHENBING_INJECT.GetPBMsgInfo(), answer, OpCodes_S2C.M2C_SHENBING_INJECT);
                UnityEngine.StandInLoop.Frame(0.6f);
                Assert.Equal(2, sent);

                PanelView.Dispatch(M2C_SHENBING_INJECT_FAIL.GetPBMsgInfo(), new M2C_SHENBING_INJECT_FAIL(), OpCodes_S2C.M2C_SHENBING_INJECT_FAIL);
                Assert.True(PanelView.Find(root, "btn_ok").activeSelf); // auto inject off
                UnityEngine.StandInLoop.Frame(0.6f);
                Assert.Equal(2, sent);

                PanelView.Click(root, "btn_gold_buy"); // on again, and the shenbing awakens to level 2: auto inject stops
                var up = new M2C_SHENBING_JUEXING();
                up.sort_id = 1;
                up.shenbing = Get(2).shenbing;
                PanelView.Dispatch(M2C_SHENBING_JUEXING.GetPBMsgInfo(), up, OpCodes_S2C.M2C_SHENBING_JUEXING);
                UnityEngine.StandInLoop.Frame(0.6f);
                Assert.Equal(2, sent);

                var top = Get(2); // an inject brings its elements to their last star: the page turns to the awakening to
                top.shenbing[0].elements[0].star = 1; // level 3 and shows that row's cost
                answer.shenbing = top.shenbing;
                PanelView.Dispatch(M2C_SHENBING_INJECT.GetPBMsgInfo(), answer, OpCodes_S2C.M2C_SHENBING_INJECT);
                PanelView.Dispatch(M2C_SHENBING_GET.GetPBMsgInfo(), top, OpCodes_S2C.M2C_SHENBING_GET);
                Assert.True(PanelView.Find(root, "cost").activeSelf);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                root.SetActive(false);
                UnityEngine.Object.DestroyImmediate(go);
                PluginMM.shenbing.model.OnRestart();
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // the server's shenbing info (M2C_SHENBING_GET, which the equip bar asks for) of a role of any profession builds
        // the weapon of the role's profession from its ShenbingBase row (the stand-in table held only profession 1's, so a
        // profession 2 or 3 role's info threw in ShenBingInfo.Build)
        [Fact]
        public void ShenbingInfoBuildsForEachProfession()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            foreach (string name in new[] { "ShenbingBase", "ShenbingDetail" })
                DB.ParseAndInitCsvData(name, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", name + ".xml")));
            PanelView.LoadEquipment();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            try
            {
                foreach (int prof in new[] { 1, 2, 3 })
                {
                    PluginMM.role.model.role.prof = prof;
                    PanelView.Dispatch(M2C_SHENBING_GET.GetPBMsgInfo(), Get(), OpCodes_S2C.M2C_SHENBING_GET);
                    Assert.Equal(100100041 + 10000 * prof, PluginMM.shenbing.model.info.cur_ebase.id);
                }
            }
            finally
            {
                PluginMM.shenbing.model.OnRestart();
                PluginMM.role.model.role = role;
            }
        }

        // the strong panel's shenbing wash page (ShenBingXiLianLogic, `shenbing_xilian` in equipstrongmainpanel.json, bound
        // as the panel binds it) asks for the wash info as it inits; its left list stayed empty until reopened (UpdateUI
        // never heard XiLianInfoChangeEvent)

        [Fact]
        public void WashPageDrawsTheWashInfoOnItsAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("ShenbingBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "ShenbingBase.xml")));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.prof = 1;
            var go = PanelView.Load("equipstrongmainpanel.json");
            var root = PanelView.Find(go, "shenbing_xilian");
            var list = root.transform.Find("left/list").gameObject;
            var page = new ShenBingXiLianLogic();
            try
            {
                PanelView.Bind(page, root);
                root.SetActive(true);
                Assert.Equal(1, list.transform.childCount); // only the prototype until the answer
                var msg = new M2C_SHENBING_XILIAN_GET();
                msg.xilians = new List<xilian_info>();
                PanelView.Dispatch(M2C_SHENBING_XILIAN_GET.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_SHENBING_XILIAN_GET);
                Assert.Equal(2, list.transform.childCount); // the first weapon's wash slot
            }
            finally
            {
                root.SetActive(false);
                UnityEngine.Object.DestroyImmediate(go);
                PluginMM.shenbing.model.OnRestart();
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // the wash page's cost line (content1/haveneedNum) shows the held wash stones over the needed (ShenbingXilianBase's
        // stand-in row 1), as its colour reads them (UpdateNeedEquip wrote need/held)
        [Fact]
        public void WashPageShowsTheHeldOverTheNeededStones()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            foreach (string name in new[] { "ShenbingBase", "ShenbingXilianBase" })
                DB.ParseAndInitCsvData(name, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", name + ".xml")));
            PanelView.LoadEquipment();
            GoddessPartyTests.LoadItems(repo); // the wash stone 21010054
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.prof = 1;
            var go = PanelView.Load("equipstrongmainpanel.json");
            var root = PanelView.Find(go, "shenbing_xilian");
            var count = root.transform.Find("content1/haveneedNum").GetComponent<UnityEngine.UI.Text>();
            var page = new ShenBingXiLianLogic();
            try
            {
                PanelView.Bind(page, root);
                root.SetActive(true);
                var msg = new M2C_SHENBING_XILIAN_GET();
                msg.xilians = new List<xilian_info>();
                PanelView.Dispatch(M2C_SHENBING_XILIAN_GET.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_SHENBING_XILIAN_GET);
                root.SetActive(false);
                root.SetActive(true); // reopened: the first slot is picked
                Assert.Equal("0/5", count.text);
            }
            finally
            {
                root.SetActive(false);
                UnityEngine.Object.DestroyImmediate(go);
                PluginMM.shenbing.model.OnRestart();
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        static M2C_SHENBING_GET Get(int level = 1)
        {
            var one = new shenbing_info();
            one.sort_id = 1;
            one.level = level;
            var ele = new element_power();
            ele.element = 1;
            ele.star = 0;
            ele.exp = 0;
            one.elements = new List<element_power> { ele };
            var msg = new M2C_SHENBING_GET();
            msg.shenbing = new List<shenbing_info> { one };
            return msg;
        }
    }
}

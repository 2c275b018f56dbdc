extern alias server;
using System;
using System.Collections.Generic;
using PackGene;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Gene: the server's cross-server gene info reaches GeneModel through the handlers it registers in OnAppInit, as the
    // game joins it (the gene info itself only hidden strings name); the own genes come first, marked as the role's, then
    // the listed page of others.
    [Collection("UnityPlayerLoop")]
    public class GeneTests
    {
        static cross Cross(int id, string nick)
        {
            var c = new cross();
            c.id = id;
            c.ch_gene_id = id;
            c.gene_id = 100 + id;
            c.is_code = false;
            c.status = 1;
            c.nick = nick;
            c.gene_info = new cross_detail();
            c.gene_info.jjs = new List<int>();
            c.gene_info.quality = 2;
            c.gene_info.star = 1;
            return c;
        }

        [Fact]
        public void ServerCrossInfoAndListFillModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gene.model;
            int infos = 0;
            Action on_info = () => infos++;
            model.OnReceiveCrossInfo += on_info;
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the model then asks for the first page
            try
            {
                var info = new B2C_GENE_CROSS_GET_INFO();
                info.my_data = new List<cross> { Cross(1, "Alice") };
                info.cross_days = new List<int> { 1, 3 };
                int op = (int)OpCodes_S2C.B2C_GENE_CROSS_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(B2C_GENE_CROSS_GET_INFO.GetPBMsgInfo(), info, op)));
                Assert.Single(model.cross_list);
                Assert.True(model.cross_list[0].is_self);
                Assert.Equal(new[] { 1, 3 }, model.cross_days.ToArray());
                Assert.Equal(1, model._page_id);

                var list = new B2C_GENE_CROSS_GET_LIST();
                list.data = new List<cross> { Cross(2, "Bob") };
                list.page_id = 1;
                list.page_total_num = 1;
                op = (int)OpCodes_S2C.B2C_GENE_CROSS_GET_LIST;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(B2C_GENE_CROSS_GET_LIST.GetPBMsgInfo(), list, op)));
                Assert.Equal(1, infos);
                Assert.Equal(new[] { "Alice", "Bob" }, model.cross_list.ConvertAll(c => c.nick).ToArray());
                Assert.False(model.cross_list[1].is_self);

                // a cross answered without an error id keeps the list; a refused one (an error id) drops it and asks again
                var cr = new M2C_GENE_CROSS { ch_gene_id = 1, cross_id = 2, error_id = 0 };
                PanelView.Dispatch(M2C_GENE_CROSS.GetPBMsgInfo(), cr, OpCodes_S2C.M2C_GENE_CROSS);
                Assert.Equal(2, model.cross_list.Count);
                UnityEngine.Application.logMessageReceived += on_log;
                cr.error_id = 7;
                PanelView.Dispatch(M2C_GENE_CROSS.GetPBMsgInfo(), cr, OpCodes_S2C.M2C_GENE_CROSS);
                Assert.Empty(model.cross_list);
                Assert.Contains(sent, x => x.Contains("C2B_GENE_CROSS_GET_INFO"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                model.OnReceiveCrossInfo -= on_info;
                PluginApp.network = network;
            }
        }

        // the friend panel's gene page (GeneLogic on the view's `gene` node) asks for the cross-server gene info as it
        // shows; with no gene selected, "compound" does nothing (the page checks the list's selection first)
        [Fact]
        public void FriendPanelGenePageAsksForCrossInfo()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            PluginMM.gene.model.cross_list.Clear();
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                var zip = new System.IO.MemoryStream();
                using (var archive = new System.IO.Compression.ZipArchive(zip, System.IO.Compression.ZipArchiveMode.Create, true))
                using (var s = archive.CreateEntry("main.prefab").Open())
                {
                    byte[] json = System.IO.File.ReadAllBytes(System.IO.Path.Combine(repo, "003_Assets", "ui", "friendpanel.json"));
                    s.Write(json, 0, json.Length);
                }
                var bundle = UnityEngine.AssetBundle.LoadFromMemory(zip.ToArray());
                go = UnityEngine.Object.Instantiate(bundle.LoadAsset<UnityEngine.GameObject>("main"));
                bundle.Unload(false);
                var panel = new FriendPanel();
                PanelView.Bind(panel, go);
                Assert.Contains(sent, x => x.Contains("C2B_GENE_CROSS_GET_INFO"));

                sent.Clear();
                PanelView.Click(go, "button_compound");
                Assert.DoesNotContain(sent, x => x.Contains("GENE") || x.Contains("Exception"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                if (go != null)
                    UnityEngine.Object.DestroyImmediate(go);
                PluginApp.network = network;
            }
        }

        // a collected culture slot's reward (M2C_GENE_PEIYANG_CONFIRM) reaches GeneModel with its star and quality change
        // (GeneReward's fields 12-15, which the develop result shows)
        [Fact]
        public void DevelopRewardReachesModelWithItsStarAndQualityChange()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var reward = new GeneReward { ch_gene_id = 1, reward_type = 1, exp = 0, jjs = new List<int>(), cz_times = 0, add_fc = 0,
                old_level = 1, new_level = 1, add_star = 1, old_star = 1, new_star = 2, old_quality = 2, new_quality = 3 };
            PanelView.Dispatch(M2C_GENE_PEIYANG_CONFIRM.GetPBMsgInfo(), new M2C_GENE_PEIYANG_CONFIRM { reward = reward }, OpCodes_S2C.M2C_GENE_PEIYANG_CONFIRM);
            var got = PluginMM.gene.model._Gene_Develop_Reward.reward;
            Assert.Equal(new int?[] { 1, 2, 2, 3 }, new[] { got.old_star, got.new_star, got.old_quality, got.new_quality });
        }
    }
}

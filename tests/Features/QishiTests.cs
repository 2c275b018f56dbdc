extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackChPetTroop;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Qishi (knight): the server's pet-troop places reach qishiModel through the handlers it registers in OnAppInit, as
    // the game joins it; the places are the PetTroopBase table's rows.
    [Collection("UnityPlayerLoop")]
    public class QishiTests
    {
        [Fact]
        public void ServerTroopPlacesReachModelUpToTheTablesRows()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("PetTroopBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetTroopBase.xml")));
            var model = PluginMM.qishi.model;
            int gets = 0;
            Action on_get = () => gets++;
            model.OnGetPetTroop += on_get;
            try
            {
                // four places from the server, three rows in the table: the fourth is dropped
                var msg = new M2C_CH_PET_TROOP_GET();
                msg.troop_chpet_ids = new List<int> { 11, 0, 0, 0 };
                msg.opened_troop_id = 2;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_TROOP_GET,
                    Wire.EncodeDecode(M2C_CH_PET_TROOP_GET.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_PET_TROOP_GET)));
                Assert.Equal(1, gets);
                Assert.Equal(3, model.qishiList.Count);
                Assert.True(model.isQishiOpen(2));
                Assert.False(model.isQishiOpen(3));
                int qishiid = 0;
                Assert.True(model.isPetInTroop(11, ref qishiid));
                Assert.Equal(1, qishiid);
                Assert.Equal(20, model.GetTroopInfo(3).ch_level);
            }
            finally
            {
                model.OnGetPetTroop -= on_get;
                model.qishiList = null;
                model.opened_troop_id = 0;
            }
        }

        // The pet up-quality page's btn_help opens the assist list (qishiassistListPanel), which asks for the server's
        // assist conditions as it shows: their answer lists the places needing fewer than 999 stars, the opened ones green and the rest gray.
        [Fact]
        public void AssistListShowsThePlacesTheConditionsReach()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("PetTroopBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetTroopBase.xml")));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.qishi.model;
            UnityEngine.GameObject go = null;
            try
            {
                var troops = new M2C_CH_PET_TROOP_GET();
                troops.troop_chpet_ids = new List<int> { 0, 0, 0 };
                troops.opened_troop_id = 1;
                troops.opened_assist_troop_id = 1;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_TROOP_GET,
                    Wire.EncodeDecode(M2C_CH_PET_TROOP_GET.GetPBMsgInfo(), troops, (int)OpCodes_S2C.M2C_CH_PET_TROOP_GET)));
                var conf = new M2C_CH_PET_TROOP_ASSIST_CONF_GET();
                conf.troop_assist_fc_conds = new System.Collections.Hashtable { { 1, 5 }, { 2, 10 }, { 3, 1000 } };
                conf.tf_rate_confs = new List<TroopAssistTFRates>();
                conf.ver = 1;
                go = PanelView.Show("qishiassistlistpanel.json", new qishiassistListPanel()); // asks for the conditions
                var list = PanelView.Find(go, "qishilist").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(0, list.ItemCount);
                for (int i = 0; i < 2; i++) // the answer draws the list; a second answer draws it anew
                    Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_TROOP_ASSIST_CONF_GET,
                        Wire.EncodeDecode(M2C_CH_PET_TROOP_ASSIST_CONF_GET.GetPBMsgInfo(), conf, (int)OpCodes_S2C.M2C_CH_PET_TROOP_ASSIST_CONF_GET)));
                Assert.Equal(2, list.ItemCount); // place 3 needs 1000 stars
                Assert.Equal("10", list.GetItem(1).transform.Find("lock").GetComponent<UnityEngine.UI.Text>().text);
                Assert.NotEqual(list.GetItem(0).transform.Find("title").GetComponent<UnityEngine.UI.Text>().color,
                    list.GetItem(1).transform.Find("title").GetComponent<UnityEngine.UI.Text>().color); // opened place 1, closed place 2
            }
            finally
            {
                PanelView.Hide(go);
                model.qishiList = null;
                model.opened_troop_id = 0;
                model.opened_assist_troop_id = 0;
                model.assist_conf = null;
                PluginApp.network = network;
            }
        }

        // The assist list as the game loads it: the view's template is hidden as it loads (PrefabBundle), so the rows'
        // prototype never wakes and gets no UIState of its own; the lists' item cache takes only items carrying one (the
        // view's prototype lacked it: opened again with the conditions kept, the show threw in ItemCache.Alloc and the
        // list stayed empty)
        [Fact]
        public void AssistListFromAHiddenTemplateListsThePlaces()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("PetTroopBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetTroopBase.xml")));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.qishi.model;
            var role = PluginMM.role.model.role;
            if (role == null)
                PluginMM.role.model.role = new entity.Character(); // the logged-in role
            PanelView.Ready();
            var zip = new MemoryStream();
            using (var archive = new System.IO.Compression.ZipArchive(zip, System.IO.Compression.ZipArchiveMode.Create, true))
            using (var st = archive.CreateEntry("main.prefab").Open())
            {
                byte[] json = File.ReadAllBytes(Path.Combine(repo, "003_Assets", "ui", "qishiassistlistpanel.json"));
                st.Write(json, 0, json.Length);
            }
            var bundle = UnityEngine.AssetBundle.LoadFromMemory(zip.ToArray());
            var template = bundle.LoadAsset<UnityEngine.GameObject>("main");
            template.SetActive(false);
            var go = UnityEngine.Object.Instantiate(template);
            bundle.Unload(false);
            try
            {
                var troops = new M2C_CH_PET_TROOP_GET();
                troops.troop_chpet_ids = new List<int> { 0, 0, 0 };
                troops.opened_troop_id = 1;
                troops.opened_assist_troop_id = 1;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_TROOP_GET,
                    Wire.EncodeDecode(M2C_CH_PET_TROOP_GET.GetPBMsgInfo(), troops, (int)OpCodes_S2C.M2C_CH_PET_TROOP_GET)));
                var conf = new M2C_CH_PET_TROOP_ASSIST_CONF_GET();
                conf.troop_assist_fc_conds = new System.Collections.Hashtable { { 1, 5 }, { 2, 10 }, { 3, 1000 } };
                conf.tf_rate_confs = new List<TroopAssistTFRates>();
                conf.ver = 1;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_TROOP_ASSIST_CONF_GET,
                    Wire.EncodeDecode(M2C_CH_PET_TROOP_ASSIST_CONF_GET.GetPBMsgInfo(), conf, (int)OpCodes_S2C.M2C_CH_PET_TROOP_ASSIST_CONF_GET)));
                PanelView.Bind(new qishiassistListPanel(), go); // opened again: the kept conditions draw it as it shows
                go.SetActive(true);
                Assert.Equal(2, PanelView.Find(go, "qishilist").GetComponent<UnityEngine.UI.List>().ItemCount);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(go);
                PluginMM.role.model.role = role;
                model.qishiList = null;
                model.opened_troop_id = 0;
                model.opened_assist_troop_id = 0;
                model.assist_conf = null;
                PluginApp.network = network;
            }
        }
    }
}

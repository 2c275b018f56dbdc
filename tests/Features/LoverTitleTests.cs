extern alias server;
using System.IO;
using PackLoverTitle;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Lover title: the server's title info reaches LovertitleModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class LoverTitleTests
    {
        [Fact]
        public void ServerLoverTitleInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var lovers_info = PluginMM.lovers.model.lovers_info;
            PluginMM.lovers.model.lovers_info = new global::LoversInfo(); // the lovers' info before a lover: none
            var model = PluginMM.lovertitle.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnTitleUpdate += on_update;
            try
            {
                var msg = new B2C_LOVER_TITLE_INFO();
                msg.title_id = 701;
                msg.intimacy = 600;
                int opcode = (int)OpCodes_S2C.B2C_LOVER_TITLE_INFO;
                object decoded = Wire.EncodeDecode(B2C_LOVER_TITLE_INFO.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(701, model.title_id);
                Assert.Equal(600, model.cur_exp);
                Assert.False(model.have_canActive_title); // not married: no title to activate
            }
            finally
            {
                model.OnTitleUpdate -= on_update;
                PluginMM.lovers.model.lovers_info = lovers_info;
            }
        }

        // the panel shows the intimacy toward the next lover title as held/needed (the role holds 701; 702 needs 500)
        [Fact]
        public void PanelShowsHeldIntimacyOverTheNextTitlesNeed()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            if (DB.TitleBaseList.Count == 0)
                DB.ParseAndInitCsvData("TitleBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "TitleBase.xml")));
            var model = PluginMM.lovertitle.model;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it (showing asks for the info)
            int title_id = model.title_id, cur_exp = model.cur_exp;
            model.title_id = 701;
            model.cur_exp = 300;
            UnityEngine.GameObject go = null;
            try
            {
                go = LineupView.Show("lovertitlepanel.json", new LovertitlePanel());
                Assert.Equal("亲密度:300/500", LineupView.Find(go, "label_intimacy").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                LineupView.Hide(go);
                model.title_id = title_id;
                model.cur_exp = cur_exp;
                PluginApp.network = network;
            }
        }
    }
}

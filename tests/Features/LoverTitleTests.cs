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

        // LovertitlePanel (the lovers tab's title button), built from its view: its code takes no close, and the view
        // lacked MyPanel2's default btn_close, so the panel could not be left; it now carries it
        [Fact]
        public void TitlePanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            DB.TitlePageList.Clear();
            DB.TitleBaseList.Clear();
            foreach (string table in new[] { "TitleBase", "TitlePage" })
                DB.ParseAndInitCsvData(table, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            PluginMM.title.model.initDic();
            PluginMM.title.model.title_Dic[LovertitleModel.LOVER_TITLE_PAGEID] = DB.TitleBaseList.FindAll(x => x.page_id == LovertitleModel.LOVER_TITLE_PAGEID);
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var panel = new LovertitlePanel();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("lovertitlepanel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }
    }
}

extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackOpenFunc;
using PackTuJianNew;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Tujian (collection book): the server's collection reaches TujianModel through the handlers it registers in OnAppInit
    // (the message's field names only hidden strings hold, so it is handed to the opcode map as decoded, not through the
    // codec), over the entries of table TuJianNewBase; a dragon's entry can be activated only once the dragon is held
    // with enough stars.
    [Collection("UnityPlayerLoop")]
    public class TujianTests
    {
        static TuJianNewData Entry(int id, int level)
        {
            var d = new TuJianNewData();
            d.tujian_id = id;
            d.level = level;
            return d;
        }

        [Fact]
        public void ServerCollectionFillsModelAndDragonEntryNeedsStars()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("TuJianNewBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "TuJianNewBase.xml")));
            var model = PluginMM.tujian.model;
            model.OnRestart();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnDataUpdate += on_update;
            try
            {
                var f = new OpenFuncInfo(); // the collection function open
                f.open_func_id = FuncOpen.tagTuJian;
                f.condition = 1;
                var open = new M2C_OPENFUNC_BASE_INFO();
                open.arr_open_func = new List<OpenFuncInfo> { f };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_OPENFUNC_BASE_INFO,
                    Wire.EncodeDecode(M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), open, (int)OpCodes_S2C.M2C_OPENFUNC_BASE_INFO)));

                var msg = new M2C_TUJIAN_NEW_MAIN();
                msg.tujian_data = new List<TuJianNewData> { Entry(1, 2) };
                msg.jiban_data = new List<TuJianJiBanData>();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_TUJIAN_NEW_MAIN, msg));
                Assert.Equal(1, updates);
                Assert.Equal(2, model.tujianDic.Count);
                Assert.Equal(2, model.tujianDic[1].level);
                Assert.Equal(0, model.tujianDic[2].level);
                Assert.False(model.tujianDic[2].can_active); // dragon 1 not held

                var dragon = new PackDragon.ChDragon();
                dragon.id = 1;
                dragon.star = 1;
                PluginMM.dragon.model.UpdateDragon(dragon, false);
                model.updateAllActiveFlag();
                Assert.True(model.tujianDic[2].can_active);
            }
            finally
            {
                model.OnDataUpdate -= on_update;
                model.OnRestart();
                PluginMM.func_open.model.OnRestart();
                PluginMM.dragon.model.OnRestart();
                PluginMM.role.model.role = role;
            }
        }
    }
}

extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackOpenFunc;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Strong (power-up guide): the server's open functions reach FuncOpenModel through the opcode map, and StrongControl
    // builds the guide's groups from the levelStrong table, as the main UI's btn_bianqiang shows them (the panels'
    // children only hidden strings name).
    [Collection("UnityPlayerLoop")]
    public class StrongTests
    {
        static OpenFuncInfo Func(int id)
        {
            var f = new OpenFuncInfo();
            f.open_func_id = id;
            f.condition = 1;
            return f;
        }

        [Fact]
        public void GuideListsOnlyOpenFunctionsGroupedAndOrdered()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("levelStrong", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "levelStrong.xml")));
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1;
            try
            {
                // functions 5, 38, 69 and 85 open; 17 (the equipment row 103) is not
                var msg = new M2C_OPENFUNC_BASE_INFO();
                msg.arr_open_func = new List<OpenFuncInfo> { Func(5), Func(38), Func(69), Func(85) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_OPENFUNC_BASE_INFO,
                    Wire.EncodeDecode(M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_OPENFUNC_BASE_INFO)));
                Assert.True(PluginMM.func_open.IsFuncOpen(69));
                Assert.False(PluginMM.func_open.IsFuncOpen(17));

                PluginMM.strong.initStrongDic();
                var groups = PluginMM.strong.strongList;
                Assert.Equal(new[] { 1, 2 }, groups.ConvertAll(g => g.strongtypeid).ToArray());
                // within a group the higher order comes first
                Assert.Equal(new[] { 102, 101 }, groups[0].itemlist.ConvertAll(i => i.id).ToArray());
                Assert.Equal(new[] { 201 }, groups[1].itemlist.ConvertAll(i => i.id).ToArray());
                Assert.Same(groups[0], PluginMM.strong.strongDic[1]);
            }
            finally
            {
                PluginMM.role.model.role = role;
                PluginMM.func_open.model.OnRestart();
                PluginMM.strong.strongList.Clear();
                PluginMM.strong.strongDic.Clear();
            }
        }
    }
}

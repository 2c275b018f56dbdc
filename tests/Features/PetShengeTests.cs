extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackPetShenge;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Pet shenge (divine grid): the server's awaken and upgrade answers reach PetShengeModel through the handlers it
    // registers in OnAppInit, as the game joins it, and its listeners (the pet panel's shenge page) are told.
    [Collection("UnityPlayerLoop")]
    public class PetShengeTests
    {
        [Fact]
        public void AwakenAndUpgradeAnswersReachTheListeners()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.pet_shenge.model;
            var jihuo = new List<int>();
            var upgraded = new List<int>();
            Action<int, int, int> on_jihuo = (cpid, order_by, old) => { jihuo.Add(cpid); jihuo.Add(order_by); jihuo.Add(old); };
            Action<int> on_up = cpid => upgraded.Add(cpid);
            model.ShengeJihuoOKEvent += on_jihuo;
            model.ShengeUpgradeOKEvent += on_up;
            try
            {
                var msg = new M2C_PET_SHENGE_JIHUO();
                msg.ch_pet_id = 11;
                msg.order_by = 2;
                msg.old_dress_order_by = 1;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_PET_SHENGE_JIHUO,
                    Wire.EncodeDecode(M2C_PET_SHENGE_JIHUO.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_PET_SHENGE_JIHUO)));
                Assert.Equal(new List<int> { 11, 2, 1 }, jihuo);

                var up = new M2C_PET_SHENGE_UPGRADE();
                up.ch_pet_id = 12;
                up.order_by = 2;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_PET_SHENGE_UPGRADE,
                    Wire.EncodeDecode(M2C_PET_SHENGE_UPGRADE.GetPBMsgInfo(), up, (int)OpCodes_S2C.M2C_PET_SHENGE_UPGRADE)));
                Assert.Equal(new List<int> { 12 }, upgraded);
            }
            finally
            {
                model.ShengeJihuoOKEvent -= on_jihuo;
                model.ShengeUpgradeOKEvent -= on_up;
            }
        }

        // a pet with its shenge on (has_shenge 1) in the scene's appearance data (M2C_SCENE_GET_OBJ_APPEAR_DATA, read by
        // ObjAppearData.ReadAppearData): its nick is its worn shenge's title; the nick was made before the shenge's id
        // was read from the stream, so it kept the pet's own name
        [Fact]
        public void PetAppearanceNickIsItsShengesTitle()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var scene = new entity.SceneBase();
            scene.scene_sort_id = entity.SceneDefs.SCENE_SORT_ID_NORMAL_MCITY;
            PluginMM.scene.model.scene_base = scene;
            PluginMM.obj.InitScene(); // the scene entered, as its entry message makes it
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.PetBaseMap.Clear();
            DB.ParseAndInitCsvData("PetBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetBase.xml")));
            DB.PetShengeBaseList.Clear();
            DB.ParseAndInitCsvData("PetShengeBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetShengeBase.xml")));
            var w = new BinByteBufWriter();
            w.WriteInt(PluginMM.scene.model.scene_ins_id);
            w.WriteUShort(1);
            w.WriteInt(2001); // aoi_id
            w.WriteByte((byte)entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PET);
            w.WriteInt(0); // ctime
            w.WriteInt(1001); // base_id
            w.WriteByte(0); // no buffers
            w.WriteInt64(1000, false); // max_hp
            w.WriteInt(3); // star
            w.WriteByte(0); // jieshu
            w.WriteByte(1); // has_shenge
            w.WriteInt(11); // weapon, cloth, wing res
            w.WriteInt(12);
            w.WriteInt(13);
            w.WriteByte(2); // shenge_id_hm
            var r = new BinByteBufReader();
            r.Init(w.GetBuffer(), w.GetLength(), 0);
            var got = new List<ObjAppearData>();
            Action<List<ObjAppearData>> on_data = list => got.AddRange(list);
            PluginMM.obj.model.OnGetObjAppearDataEvent += on_data;
            try
            {
                Assert.True(OpcodeMap.DispatchMessage((uint)OpCodes_S2C.M2C_SCENE_GET_OBJ_APPEAR_DATA, r));
                var pet = Assert.IsType<PetAppearData>(Assert.Single(got));
                Assert.Equal(2, pet.shenge_id_hm);
                Assert.Equal("shenge 2", pet.nick);
            }
            finally
            {
                PluginMM.obj.model.OnGetObjAppearDataEvent -= on_data;
            }
        }
    }
}

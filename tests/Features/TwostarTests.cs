extern alias server;
using System;
using System.Collections.Generic;
using PackChPet;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Twostar (the pets' two star slots): TwostarModel has no messages of its own; it works out its red flags when the
    // pets, the equip bars or the bag change. The server's pet list reaches it through PetModel's event, and with the
    // twostar function (158) closed the six slots (bars 23..28, weapon star 1050 and amulet star 1051 per pet) carry no flag.
    [Collection("UnityPlayerLoop")]
    public class TwostarTests
    {
        [Fact]
        public void ServerPetListRecomputesTheSlotsWithTheirStarTypes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the pets' listeners ask for their own data
            var model = PluginMM.twostar.model;
            model.redflag_list = null;
            try
            {
                var msg = new M2C_CH_PET_ALLINFO_GET();
                msg.arr_ch_pet = new List<ChPetSimple>(); // no pets yet
                msg.fight_ch_pet_id = 0;
                msg.en_own_pet_num = 50;
                msg.is_en_dress_bw_red_flag = false;
                msg.is_free_ref_jitan_num = false;
                msg.chaos_num = 0;
                msg.x_pet_exp_2_1silver = 4;
                int opcode = (int)OpCodes_S2C.M2C_CH_PET_ALLINFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CH_PET_ALLINFO_GET.GetPBMsgInfo(), msg, opcode)));

                Assert.Equal(new[] { 23, 24, 25, 26, 27, 28 }, model.redflag_list.ConvertAll(x => x.order_by).ToArray());
                Assert.Equal(new[] { 1050, 1051, 1050, 1051, 1050, 1051 }, model.redflag_list.ConvertAll(x => x.start_type).ToArray());
                Assert.All(model.redflag_list, x => Assert.False(x.pet_flag || x.dress_flag || x.jinlian_flag));
            }
            finally
            {
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }
        // the pet lineup panel's twostar page (TwostarLogic, `twostar` in petzhrongmainpanel.json, bound by the lineup's
        // m_twostar; here under a tab panel of its own, as the lineup's other pages need the pets) sends C2M_CHITEM_BAR_JINGLIAN on quickInlay; the answer now drops the chosen stone and redraws the page (its red
        // dots) where OnJianlianResp never heard OnEquipBarJinglian
        class TwostarHost : MPanelSelTab
        {
            TwostarLogic m_twostar;
        }

        [Fact]
        public void InlayAnswerRedrawsThePage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            var root = PanelView.Load("petzhrongmainpanel.json", true); // the lineup's view: its twostar page under the host
            string flag = "Panel_Twostar/BtnsBg/ToggleGroup/Toggleone/Toggle/flag";
            var flags = PluginMM.twostar.model.redflag_list;
            try
            {
                var msg = new M2C_CH_PET_ALLINFO_GET();
                msg.arr_ch_pet = new List<ChPetSimple>();
                msg.fight_ch_pet_id = 0;
                msg.en_own_pet_num = 50;
                msg.is_en_dress_bw_red_flag = false;
                msg.is_free_ref_jitan_num = false;
                msg.chaos_num = 0;
                msg.x_pet_exp_2_1silver = 4;
                PanelView.Dispatch(M2C_CH_PET_ALLINFO_GET.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_CH_PET_ALLINFO_GET);
                PluginMM.twostar.model.redflag_list[0].jinlian_flag = true; // a stone to inlay in slot 23
                PanelView.Bind(new TwostarHost(), root);
                root.SetActive(true);
                PanelView.Find(root, "twostar").SetActive(true); // as its tab (pet_twostar) shows it
                Assert.True(mygui2.UILogic.HasFlag(flag));
                PluginMM.twostar.model.redflag_list[0].jinlian_flag = false; // the stone went in
                var answer = new PackChItemBar.M2C_CHITEM_BAR_JINGLIAN();
                answer.order_by = 23;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_JINGLIAN, answer)); // as decoded: its field name is hidden
                Assert.False(mygui2.UILogic.HasFlag(flag));
            }
            finally
            {
                root.SetActive(false);
                PanelView.Hide(root);
                mygui2.UILogic.RemoveFlag(flag);
                PluginMM.twostar.model.redflag_list = flags;
                PluginMM.pet.model.OnRestart();
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // the page's pet list puts a red dot on the pet whose two slots (bars 23+2j, 24+2j) have a flag; it read slots j and
        // j+1, so the third pet's (27, 28) never showed one
        [Fact]
        public void PetListDotsThePetOfTheFlaggedSlots()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            var root = PanelView.Load("petzhrongmainpanel.json", true); // the lineup's view: its twostar page under the host
            string dot = "Panel_Twostar/BtnsBg/BottomHorizontalScrollRect/PetList/item_";
            var flags = PluginMM.twostar.model.redflag_list;
            try
            {
                PluginMM.twostar.model.redflag_list = new List<TwostarRedFlaginfo>();
                for (int i = 23; i <= 28; i++)
                    PluginMM.twostar.model.redflag_list.Add(new TwostarRedFlaginfo { order_by = i, dress_flag = i == 27 });
                PanelView.Bind(new TwostarHost(), root);
                root.SetActive(true);
                PanelView.Find(root, "twostar").SetActive(true); // as its tab (pet_twostar) shows it
                Assert.True(mygui2.UILogic.HasFlag(dot + 2));
                Assert.False(mygui2.UILogic.HasFlag(dot + 1));
            }
            finally
            {
                root.SetActive(false);
                PanelView.Hide(root);
                for (int j = 0; j <= 2; j++)
                    mygui2.UILogic.RemoveFlag(dot + j);
                PluginMM.twostar.model.redflag_list = flags;
                PluginMM.role.model.role = role;
            }
        }
        // with a star stone in the bag, the pets' slots (fight pet 23/24, first heti 25/26, second heti 27/28) are flagged
        // as the heti answer sorts the pets; it flagged slots i and i+1 of pet i, so the third pet's never were
        [Fact]
        public void HetiAnswerFlagsEachPetsOwnSlots()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1; // the open functions' level condition
            PluginMM.role.model.role.prof = 1; // the stone's
            var flags = PluginMM.twostar.model.redflag_list;
            try
            {
                PanelView.OpenFuncs(158);
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                DB.ParseAndInitCsvData("EquipTowStarBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "EquipTowStarBase.xml")));
                foreach (entity.EquipTowStarBase item in DB.EquipTowStarBaseList) // mapped as DB.PostLoad_EnterGame maps them
                    if (!DB.EquipBaseMap.HasKey(item.id))
                        DB.EquipBaseMap.Add(item.id, item);
                PluginMM.packageControl.model.packageTypeDic[18] = new List<entity.ChItemPackage> { new entity.ChItemPackage { equip_id = 10500001 } }; // a stone of sort 1050
                DB.PetBaseMap.Clear();
                DB.ParseAndInitCsvData("PetBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "PetBase.xml")));
                var pets = new M2C_CH_PET_ALLINFO_GET();
                pets.arr_ch_pet = new List<ChPetSimple>();
                for (int i = 1; i <= 3; i++)
                    pets.arr_ch_pet.Add(new ChPetSimple { id = 10 + i, pet_id = 1000 + i, level = 5 });
                pets.fight_ch_pet_id = 11;
                pets.en_own_pet_num = 50;
                pets.is_en_dress_bw_red_flag = false;
                pets.is_free_ref_jitan_num = false;
                pets.chaos_num = 0;
                pets.x_pet_exp_2_1silver = 4;
                PanelView.Dispatch(M2C_CH_PET_ALLINFO_GET.GetPBMsgInfo(), pets, OpCodes_S2C.M2C_CH_PET_ALLINFO_GET);
                var other = new M2C_CH_PET_OTHER_INFO_UPDATE();
                other.heti_ch_pet_ids = new List<int> { 12, 13 };
                PanelView.Dispatch(M2C_CH_PET_OTHER_INFO_UPDATE.GetPBMsgInfo(), other, OpCodes_S2C.M2C_CH_PET_OTHER_INFO_UPDATE);
                Assert.All(PluginMM.twostar.model.redflag_list, x => Assert.True(x.pet_flag));
                Assert.True(PluginMM.twostar.model.redflag_list[4].dress_flag);
            }
            finally
            {
                PluginMM.packageControl.model.OnRestart();
                PluginMM.twostar.model.redflag_list = flags;
                PluginMM.func_open.model.OnRestart();
                PluginMM.pet.model.OnRestart();
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }
    }
}

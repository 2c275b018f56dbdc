using System.Collections;
using System.Collections.Generic;
using PBBase;
using Xunit;

namespace Tests.Protocol
{
    using Assert = Xunit.Assert;

    // The game's own PB codec (PBEncode.CPBEncode / PBDecode.CPBDecode) on the game's message classes.
    public class PBCodecTests
    {
        static byte[] Encode(CPBMessageInfo info, IPBData msg, out string err)
        {
            string txt = "";
            err = "";
            BinByteBufWriter bw = new BinByteBufWriter();
            if (!new PBEncode.CPBEncode().Encode(info, msg, ref err, ref txt, bw))
                return null;
            return bw.GetBuffer()[..bw.GetLength()];
        }

        static object Decode(CPBMessageInfo info, byte[] data, out string err)
        {
            string txt = "";
            err = "";
            int pos = 0;
            return new PBDecode.CPBDecode().Decode(info, ref pos, ref err, ref txt, data, data.Length);
        }

        [Fact]
        public void ScalarsAndStringsRoundTrip()
        {
            var msg = new PackAoi.M2C_SCENE_OBJ_APPEAR_DATA_UPDATE();
            msg.aoi_id = -123456;
            msg.aoi_type = 7;
            msg.appear_ver = 3;
            msg.max_hp = 9876543210L;
            msg.qihun_wuqi = 4000000000u;
            msg.killer_nick = "风清扬";

            byte[] data = Encode(PackAoi.M2C_SCENE_OBJ_APPEAR_DATA_UPDATE.GetPBMsgInfo(), msg, out string err);
            Assert.True(data != null, err);
            var back = (PackAoi.M2C_SCENE_OBJ_APPEAR_DATA_UPDATE)Decode(PackAoi.M2C_SCENE_OBJ_APPEAR_DATA_UPDATE.GetPBMsgInfo(), data, out err);
            Assert.True(back != null, err);

            Assert.Equal(-123456, back.aoi_id);
            Assert.Equal((byte)7, back.aoi_type);
            Assert.Equal(3, back.appear_ver);
            Assert.Equal(9876543210L, back.max_hp);
            Assert.Equal(4000000000u, back.qihun_wuqi);
            Assert.Equal("风清扬", back.killer_nick);
            Assert.Null(back.ride_horse_id);
        }

        [Fact]
        public void ListOfNestedMessagesRoundTrips()
        {
            var msg = new PackBWExchange.M2C_BW_EXCHANGE_GET_INFO();
            msg.ref_time = 1700000000;
            msg.items = new List<PackBWExchange.BWExchangeItem>();
            for (int i = 1; i <= 3; i++)
            {
                var item = new PackBWExchange.BWExchangeItem();
                item.id = i;
                item.money_type = 2;
                item.money_num = i * 100;
                item.is_exh = i % 2;
                msg.items.Add(item);
            }

            byte[] data = Encode(PackBWExchange.M2C_BW_EXCHANGE_GET_INFO.GetPBMsgInfo(), msg, out string err);
            Assert.True(data != null, err);
            var back = (PackBWExchange.M2C_BW_EXCHANGE_GET_INFO)Decode(PackBWExchange.M2C_BW_EXCHANGE_GET_INFO.GetPBMsgInfo(), data, out err);
            Assert.True(back != null, err);

            Assert.Equal(1700000000, back.ref_time);
            Assert.Equal(3, back.items.Count);
            Assert.Equal(3, back.items[2].id);
            Assert.Equal(300, back.items[2].money_num);
            Assert.Equal(0, back.items[1].is_exh);
            Assert.Null(back.items[0].need_eid);
        }

        // Field names come from the obfuscator's string table; the int hash keeps int keys and values.
        [Fact]
        public void IntHashRoundTrips()
        {
            var msg = new PackActivationCode.ActivationCodeBatch();
            msg.activation_code_sort_id = 5;
            msg.activation_prefix = "VIP";
            msg.reward_equip_nums = new Hashtable { { 1001, 2 }, { 1002, 50 } };

            byte[] data = Encode(PackActivationCode.ActivationCodeBatch.GetPBMsgInfo(), msg, out string err);
            Assert.True(data != null, err);
            var back = (PackActivationCode.ActivationCodeBatch)Decode(PackActivationCode.ActivationCodeBatch.GetPBMsgInfo(), data, out err);
            Assert.True(back != null, err);

            Assert.Equal("VIP", back.activation_prefix);
            Assert.Equal(2, back.reward_equip_nums.Count);
            Assert.Equal(50, back.reward_equip_nums[1002]);
        }

        [Fact]
        public void MissingRequiredFieldIsReported()
        {
            var msg = new PackActivationCode.ActivationCodeBatch();
            msg.activation_code_sort_id = 5;
            Assert.Null(Encode(PackActivationCode.ActivationCodeBatch.GetPBMsgInfo(), msg, out string err));
            Assert.Equal("message ActivationCodeBatch field activation_prefix has no value", err);

            // no field at all: max field id 0 and one empty flag byte
            Assert.Null(Decode(PackAoi.M2C_SCENE_OBJ_APPEAR_DATA_UPDATE.GetPBMsgInfo(), new byte[] { 0, 0 }, out err));
            Assert.Contains("缺少必须字段", err);
        }

        // Messages whose package, message and field names come through ScriptEncode.Get: the names
        // must be the property names, or the codec could not read and write the fields.
        [Fact]
        public void ScriptEncodedFieldNamesRoundTrip()
        {
            var msg = new PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG();
            msg.egg_type = 2;
            var pet = new PackPetRefresh.PetData();
            pet.id = 1001;
            pet.sort_id = 3;
            pet.nick = "小白";
            pet.res_id = 50;
            pet.quality = 4;
            pet.aptitude = 5;
            pet.shouhun_num = 7;
            msg.arr_pet = new List<PackPetRefresh.PetData> { pet };
            var log = new PackPetRefresh.HitLog();
            log.egg_type = 2;
            log.counter = 9;
            log.today_hit_num = 1;
            log.free_hit_num_max = 3;
            log.remain_free_hit_num = 2;
            log.total_hit_num = 40;
            log.hit_times = 6;
            msg.gold_egg_log = log;
            msg.auto_xianji_types = new List<int> { 1, 2 };

            CPBMessageInfo info = PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG.GetPBMsgInfo();
            Assert.Equal("PackPetRefresh", PackPetRefresh.PetData.GetPBMsgInfo().strPkgName);
            byte[] data = Encode(info, msg, out string err);
            Assert.True(data != null, err);
            var back = (PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG)Decode(info, data, out err);
            Assert.True(back != null, err);

            Assert.Equal("小白", back.arr_pet[0].nick);
            Assert.Equal((byte)5, back.arr_pet[0].aptitude);
            Assert.Null(back.arr_pet[0].is_xianji);
            Assert.Equal(40, back.gold_egg_log.total_hit_num);
            Assert.Equal(6, back.gold_egg_log.hit_times);
            Assert.Null(back.gold_egg_log.last_hit_date);
        }

        // The appearance a switch answer carries reaches the role's current appearance fields.
        [Fact]
        public void AppearSwitchAnswerCarriesTheAppearance()
        {
            var msg = new PackAppear.M2C_APPEAR_SWITCH_AVATA();
            msg.appear = new PackAppear.Appear();
            msg.appear.avatar = 30101;
            msg.appear.weaponid = 20202;

            byte[] data = Encode(PackAppear.M2C_APPEAR_SWITCH_AVATA.GetPBMsgInfo(), msg, out string err);
            Assert.True(data != null, err);
            var back = (PackAppear.M2C_APPEAR_SWITCH_AVATA)Decode(PackAppear.M2C_APPEAR_SWITCH_AVATA.GetPBMsgInfo(), data, out err);
            Assert.True(back != null, err);

            Assert.Equal(30101, back.appear.avatar);
            Assert.Equal(20202, back.appear.weaponid);
            Assert.Equal(0, back.appear.zongji);
        }

        // The roulette's field names once read like its backing fields ("_times"); they name the properties now.
        [Fact]
        public void RouletteInfoRoundTrips()
        {
            var msg = new PackLaba.roulette_info();
            msg.times = 3;
            msg.now_id = 2;
            var eq = new PackLaba.roulette_equip();
            eq.id = 2;
            eq.equip_id = 50011;
            eq.equip_num = 5;
            eq.level = 1;
            msg.all_equips = new List<PackLaba.roulette_equip> { eq };
            msg.choose_equips = new List<PackLaba.roulette_equip>();
            msg.geted_equips = new Hashtable { { 50011, 5 } };

            byte[] data = Encode(PackLaba.roulette_info.GetPBMsgInfo(), msg, out string err);
            Assert.True(data != null, err);
            var back = (PackLaba.roulette_info)Decode(PackLaba.roulette_info.GetPBMsgInfo(), data, out err);
            Assert.True(back != null, err);

            Assert.Equal(3, back.times);
            Assert.Equal(50011, back.all_equips[0].equip_id);
            Assert.Empty(back.choose_equips);
            Assert.Equal(5, back.geted_equips[50011]);
        }

        // A server message decoded by its opcode reaches the handler that a Model registered in its
        // OnAppInit: the Control creates its Model, as PluginMM's static Controls do at plugin start.
        [Fact]
        public void OpcodeMapDispatchesDecodedMessageToModelHandler()
        {
            var control = new MonstereventControl();
            control.model.OnAppInit();
            int updates = 0;
            control.model.onUpdate += () => updates++;

            var msg = new PackMonsterEvent.M2C_MONSTER_EVENT_ACT();
            msg.begin_time = 42;
            msg.end_time = 50;
            msg.award_cnt_monster = 2;
            msg.award_cnt_monster_boss = 3;
            byte[] data = Encode(PackMonsterEvent.M2C_MONSTER_EVENT_ACT.GetPBMsgInfo(), msg, out string err);

            string txt = "";
            int pos = 0;
            int opcode = (int)OpCodes_S2C.M2C_MONSTER_EVENT_ACT;
            object decoded = new PBDecode.CPBDecode().Decode(opcode, ref pos, ref err, ref txt, data, data.Length);
            Assert.True(decoded != null, err);

            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
            Assert.Equal(42, control.model.data.begin_time);
            Assert.Equal(3, control.model.data.award_cnt_monster_boss);
            Assert.Equal(1, updates);
            Assert.False(OpcodeMap.DispatchProbuf((uint)opcode + 100000, decoded));
        }
    }
}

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
            var msg = new PackFriend.B2C_SEND_SIMPLE_FRIEND();
            msg.arr_friend = new List<PackFriend.simple_friend>();
            for (int i = 1; i <= 3; i++)
            {
                var item = new PackFriend.simple_friend();
                item.friend_unique_key = "f" + i;
                item.intimacy = i * 100;
                msg.arr_friend.Add(item);
            }

            byte[] data = Encode(PackFriend.B2C_SEND_SIMPLE_FRIEND.GetPBMsgInfo(), msg, out string err);
            Assert.True(data != null, err);
            var back = (PackFriend.B2C_SEND_SIMPLE_FRIEND)Decode(PackFriend.B2C_SEND_SIMPLE_FRIEND.GetPBMsgInfo(), data, out err);
            Assert.True(back != null, err);

            Assert.Equal(3, back.arr_friend.Count);
            Assert.Equal("f3", back.arr_friend[2].friend_unique_key);
            Assert.Equal(300, back.arr_friend[2].intimacy);
            Assert.Equal(100, back.arr_friend[0].intimacy);
        }

        // The int hash keeps int keys and values.
        [Fact]
        public void IntHashRoundTrips()
        {
            var msg = new PackOpeActivity.ChReachOpeActItem();
            msg.character_id = 7;
            msg.activity_id = 3001;
            msg.activity_item_id = 5;
            msg.c__stime_sec = 1700000000;
            msg.exchange_special_cond_sort_id = 0;
            msg.exchange_cond_sort_id = 2;
            msg.value1 = 40;
            msg.reached_times = 1;
            msg.reward_equips = new Hashtable { { 1001, 2 }, { 1002, 50 } };

            byte[] data = Encode(PackOpeActivity.ChReachOpeActItem.GetPBMsgInfo(), msg, out string err);
            Assert.True(data != null, err);
            var back = (PackOpeActivity.ChReachOpeActItem)Decode(PackOpeActivity.ChReachOpeActItem.GetPBMsgInfo(), data, out err);
            Assert.True(back != null, err);

            Assert.Equal(3001, back.activity_id);
            Assert.Equal(2, back.reward_equips.Count);
            Assert.Equal(50, back.reward_equips[1002]);
        }

        [Fact]
        public void MissingRequiredFieldIsReported()
        {
            var msg = new PackTrade.C2B_TRADE_REUPLOAD_TRADE_MALL();
            msg.sale_gold = 5;
            Assert.Null(Encode(PackTrade.C2B_TRADE_REUPLOAD_TRADE_MALL.GetPBMsgInfo(), msg, out string err));
            Assert.Equal("message PackTrade.C2B_TRADE_REUPLOAD_TRADE_MALL field unique_key has no value", err);

            // no field at all: max field id 0 and one empty flag byte
            Assert.Null(Decode(PackAoi.M2C_SCENE_OBJ_APPEAR_DATA_UPDATE.GetPBMsgInfo(), new byte[] { 0, 0 }, out err));
            Assert.Contains("缺少必须字段", err);
        }

        // The dianjiang info request's session number is optional: a request without it is written and read back unset.
        [Fact]
        public void DianjiangInfoRequestWithoutSessionNumberRoundTrips()
        {
            var msg = new PackDianjiang.C2PKB_DIANJIANG_GET_INFO();
            msg.unique_key = "1001_20002";

            byte[] data = Encode(PackDianjiang.C2PKB_DIANJIANG_GET_INFO.GetPBMsgInfo(), msg, out string err);
            Assert.True(data != null, err);
            var back = (PackDianjiang.C2PKB_DIANJIANG_GET_INFO)Decode(PackDianjiang.C2PKB_DIANJIANG_GET_INFO.GetPBMsgInfo(), data, out err);
            Assert.True(back != null, err);

            Assert.Equal("1001_20002", back.unique_key);
            Assert.Null(back.serial_num);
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
        // OnAppInit: PluginMM creates its Controls at plugin start, and each Control its Model.
        [Fact]
        public void OpcodeMapDispatchesDecodedMessageToModelHandler()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var control = PluginMM.monsterevent;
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

/*
 * Carries four values of a message, each stored in a private nullable field behind a property that
 * returns the plain value. GetPBMsgInfo lazily builds the static mapping metadata on its first
 * call, registering harm, dragon_gold, level and end_time as fields 1 to 4 before
 * AddFldInfoFinished, and returns the cached instance afterwards. The first three fields use the
 * same numbers, names and types as in M2C_GANG_DRAGON_FINISH.
 */
using PBBase;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PackGangDragon
{
    public class M2C_GANG_DRAGON_HARM : IPBData
    {
        public M2C_GANG_DRAGON_HARM() { }

        private static CPBMessageInfo gs_PBMsgInfo;

        //form CPBField
        private long? _harm; // 客户端伤害记录

        public long harm
        {
            get
            {
                // Throws InvalidOperationException if harm was never assigned; the dragon_gold,
                // level and end_time getters do the same.
                return _harm.Value;
            }
            set
            {
                _harm = value;
            }
        }
        //form CPBField
        private uint? _dragon_gold; // 挑战币数量

        public uint dragon_gold
        {
            get
            {
                return _dragon_gold.Value;
            }
            set
            {
                _dragon_gold = value;
            }
        }
        //form CPBField
        private uint? _level; // 开始成就等级

        public uint level
        {
            get
            {
                return _level.Value;
            }
            set
            {
                _level = value;
            }
        }
        //form CPBField
        private uint? _end_time; // 恭喜信息结束时间

        public uint end_time
        {
            get
            {
                return _end_time.Value;
            }
            set
            {
                _end_time = value;
            }
        }
        // 静态消息映射信息
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Builds only while the static is still null, so the field list is registered once per
            // process.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGangDragon";
                gs_PBMsgInfo.strMsgName = "M2C_GANG_DRAGON_HARM";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GANG_DRAGON_HARM);
                CPBFieldInfo fi = null;
                fi = new CPBFieldInfo(1, "harm", false, false, null, typeof(long), 13, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(2, "dragon_gold", false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(3, "level", false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                // end_time is a uint like dragon_gold and level, so it passes the same code, 16.
                fi = new CPBFieldInfo(4, "end_time", false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}

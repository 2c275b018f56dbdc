/*
 * Holds six values of a message and builds, once per process, the mapping metadata that ties each
 * value to a field number, name, type and integer code. Every property wraps a private nullable
 * field, so an unassigned value can be told apart internally while callers see a plain value type.
 * GetPBMsgInfo creates the metadata on its first call, registers fields 1 to 6 in declaration
 * order and then calls AddFldInfoFinished; later calls return the same cached instance.
 */
using PBBase;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PackGangDragon
{
    public class M2C_GANG_DRAGON_FINISH : IPBData
    {
        public M2C_GANG_DRAGON_FINISH() { }
        /// <summary>
        /// Shared by all instances; it stays null until GetPBMsgInfo first runs.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        //form CPBField
        private long? _harm; // 造成伤害

        public long harm
        {
            get
            {
                // Reading harm before it has been assigned throws InvalidOperationException,
                // because Value is taken from an empty nullable; the other five getters behave the
                // same way.
                return _harm.Value;
            }
            set
            {
                _harm = value;
            }
        }
        //form CPBField
        private uint? _dragon_gold; // 奖励挑战币数量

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
        private long? _left_harm; // 剩余伤害

        public long left_harm
        {
            get
            {
                return _left_harm.Value;
            }
            set
            {
                _left_harm = value;
            }
        }
        //form CPBField
        private bool? _is_up; // 是否是突破或者成就

        public bool is_up
        {
            get
            {
                return _is_up.Value;
            }
            set
            {
                _is_up = value;
            }
        }
        //form CPBField
        private byte? _reward_radix; // 奖励倍数

        public byte reward_radix
        {
            get
            {
                return _reward_radix.Value;
            }
            set
            {
                _reward_radix = value;
            }
        }
        // 静态消息映射信息
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The null check means the build runs only once; after that the cached info is
            // returned unchanged.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGangDragon";
                gs_PBMsgInfo.strMsgName = "M2C_GANG_DRAGON_FINISH";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GANG_DRAGON_FINISH);
                CPBFieldInfo fi = null;
                // Field numbers 1 to 6 follow declaration order. The long, uint, bool and byte
                // fields each pass a different integer code: both long fields share 13 and both
                // uint fields share 16.
                fi = new CPBFieldInfo(1, "harm", false, false, null, typeof(long), 13, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(2, "dragon_gold", false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(3, "level", false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(4, "left_harm", false, false, null, typeof(long), 13, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(5, "is_up", false, false, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(6, "reward_radix", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}

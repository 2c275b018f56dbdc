/*
 * Carries four values of a message and lazily builds its mapping metadata as fields 1 to 4. Unlike
 * the other messages here, two properties, gang_battle_rank and gang_battle_add_time, expose the
 * nullable value directly, so callers get null when the field is unset instead of an exception.
 * Those same two fields are the only ones registered with the fourth constructor argument set to
 * true.
 */
using PBBase;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PackGangDragon
{
    public class M2C_GANG_DRAGON_INFO : IPBData
    {
        public M2C_GANG_DRAGON_INFO() { }
        private static CPBMessageInfo gs_PBMsgInfo;

        //form CPBField
        private uint? _battle_time; // 战斗次数

        public uint battle_time
        {
            get
            {
                // Reading battle_time or level before assignment throws InvalidOperationException,
                // because the getter takes Value of an empty nullable.
                return _battle_time.Value;
            }
            set
            {
                _battle_time = value;
            }
        }
        //form CPBField
        private uint? _level; // 击杀等级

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
        private uint? _gang_battle_rank; // 战勋排名

        public uint? gang_battle_rank
        {
            get
            {
                // Returns null when unset; check HasValue before using the rank.
                return _gang_battle_rank;
            }
            set
            {
                _gang_battle_rank = value;
            }
        }
        //form CPBField
        private uint? _gang_battle_add_time; // 战勋加成次数

        public uint? gang_battle_add_time
        {
            get
            {
                // Also nullable, so an unassigned count reads as null rather than zero.
                return _gang_battle_add_time;
            }
            set
            {
                _gang_battle_add_time = value;
            }
        }
        // 静态消息映射信息
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGangDragon";
                gs_PBMsgInfo.strMsgName = "M2C_GANG_DRAGON_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GANG_DRAGON_INFO);
                CPBFieldInfo fi = null;
                fi = new CPBFieldInfo(1, "battle_time", false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(2, "level", false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                // The true here differs from fields 1 and 2 and matches the uint? property above;
                // fields 3 and 4 are the only ones that set it.
                fi = new CPBFieldInfo(3, "gang_battle_rank", false, true, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(4, "gang_battle_add_time", false, true, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}

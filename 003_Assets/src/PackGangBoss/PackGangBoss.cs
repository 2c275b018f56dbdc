/*
 * Defines the gang boss message types: a toplist entry holding a nick and a harm total, a message
 * with no fields, and a main message carrying boss id, level, health ratio, two optional times and
 * a list of toplist entries. Each class lazily builds its CPBMessageInfo descriptor once, on the
 * first GetPBMsgInfo call, and caches it in a private static field. The main message's descriptor
 * calls GangBossToplist.GetPBMsgInfo, so the entry descriptor exists and is embedded as field 6.
 * Properties over nullable fields read .Value and throw while unset, whereas finish_time and
 * next_open_time expose int? and can read as null.
 */
using System.Collections.Generic;
namespace PackGangBoss
{
    public class GangBossToplist : PBBase.IPBData
    {
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == (PBBase.CPBMessageInfo)null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "GangBossToplist";
                gs_PBMsgInfo.strPkgName = "PackGangBoss";
                PBBase.CPBFieldInfo cPBFieldInfo;
                // nick is a string with code 20 and, like the list fields, has no Nullable
                // wrapper, so an unset nick reads as null instead of throwing.
                cPBFieldInfo = new PBBase.CPBFieldInfo(1, "nick", false, false, (PBBase.CPBMessageInfo)null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // harm is a long with code 13.
                cPBFieldInfo = new PBBase.CPBFieldInfo(2, "harm", false, false, (PBBase.CPBMessageInfo)null, typeof(long), 13, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.tpCreateMsg = typeof(GangBossToplist);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private static PBBase.CPBMessageInfo gs_PBMsgInfo = (PBBase.CPBMessageInfo)null;

        private string _nick = null;
        public string nick
        {
            get
            {
                return _nick;
            }
            set
            {
                _nick = value;
            }
        }

        /// <summary>
        /// Stays null until the setter runs; the getter unwraps it, so reading harm first throws
        /// InvalidOperationException.
        /// </summary>
        private long? _harm = null;
        //Desc:累计伤血
        public long harm
        {
            get
            {
                return _harm.Value;
            }
            set
            {
                _harm = new long? (value);
            }
        }
    }

    /// <summary>
    /// Has no fields, so its descriptor holds only the name, package and creation type; by name it
    /// pairs with B2C_GANG_BOSS_MAIN, which carries the boss state.
    /// </summary>
    public class C2B_GANG_BOSS_MAIN : PBBase.IPBData
    {
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == (PBBase.CPBMessageInfo)null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2B_GANG_BOSS_MAIN";
                gs_PBMsgInfo.strPkgName = "PackGangBoss";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_BOSS_MAIN);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private static PBBase.CPBMessageInfo gs_PBMsgInfo = (PBBase.CPBMessageInfo)null;

    }

    public class B2C_GANG_BOSS_MAIN : PBBase.IPBData
    {
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == (PBBase.CPBMessageInfo)null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "B2C_GANG_BOSS_MAIN";
                gs_PBMsgInfo.strPkgName = "PackGangBoss";
                PBBase.CPBFieldInfo cPBFieldInfo;
                cPBFieldInfo = new PBBase.CPBFieldInfo(1, "boss_id", false, false, (PBBase.CPBMessageInfo)null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new PBBase.CPBFieldInfo(2, "level", false, false, (PBBase.CPBMessageInfo)null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // hp_percent is the only float field in these descriptors and uses code 18.
                cPBFieldInfo = new PBBase.CPBFieldInfo(3, "hp_percent", false, false, (PBBase.CPBMessageInfo)null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // finish_time and next_open_time are the only scalar fields here registered with
                // the fourth flag true, and their properties return int? directly, so an unset
                // value reads as null instead of throwing.
                cPBFieldInfo = new PBBase.CPBFieldInfo(4, "finish_time", false, true, (PBBase.CPBMessageInfo)null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new PBBase.CPBFieldInfo(5, "next_open_time", false, true, (PBBase.CPBMessageInfo)null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // Field 6 is repeated: both flags true, the GangBossToplist descriptor nested,
                // List type with code 21; the entry descriptor is fetched or built here, before
                // this descriptor is finished.
                cPBFieldInfo = new PBBase.CPBFieldInfo(6, "data", true, true, GangBossToplist.GetPBMsgInfo(), typeof(List<GangBossToplist>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_BOSS_MAIN);
                // AddFldInfoFinished comes last, after every field and the creation type; new
                // fields go above it.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private static PBBase.CPBMessageInfo gs_PBMsgInfo = (PBBase.CPBMessageInfo)null;

        /// <summary>
        /// boss_id, level and hp_percent use the throw-if-unset pattern: for example, a new
        /// instance reading level before assignment throws InvalidOperationException.
        /// </summary>
        private uint? _boss_id = null;
        //Desc: BossID
        public uint boss_id
        {
            get
            {
                return _boss_id.Value;
            }
            set
            {
                _boss_id = new uint? (value);
            }
        }

        private uint? _level = null;
        //Desc:Boss当前等级
        public uint level
        {
            get
            {
                return _level.Value;
            }
            set
            {
                _level = new uint? (value);
            }
        }

        private float? _hp_percent = null;
        //Desc:Boss当前血量比例
        public float hp_percent
        {
            get
            {
                return _hp_percent.Value;
            }
            set
            {
                _hp_percent = new float? (value);
            }
        }

        /// <summary>
        /// The property passes the nullable through in both directions, so callers can read null
        /// and can also set the value back to null.
        /// </summary>
        private int? _finish_time = null;
        public int? finish_time
        {
            get
            {
                return _finish_time;
            }
            set
            {
                _finish_time = value;
            }
        }

        private int? _next_open_time = null;
        //Desc:下次开启时间
        public int? next_open_time
        {
            get
            {
                return _next_open_time;
            }
            set
            {
                _next_open_time = value;
            }
        }

        /// <summary>
        /// The list starts null and the setter keeps the given reference, so a message whose data
        /// was never set yields null, and iterating it without a check throws.
        /// </summary>
        private List<GangBossToplist> _data = null;
        //Desc:排行榜数据
        public List<GangBossToplist> data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }
    }
}

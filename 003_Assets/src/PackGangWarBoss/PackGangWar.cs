/*
 * Defines the gang-war boss protocol messages, each an IPBData whose fields sit in nullable
 * backing fields and whose schema comes from a static GetPBMsgInfo. On its first call,
 * GetPBMsgInfo builds a CPBMessageInfo and caches it in a static field. It records the package
 * name, the message name and the type to instantiate, then adds one CPBFieldInfo per field in
 * field-number order, and ends with AddFldInfoFinished. A message that holds nested messages calls
 * the nested type's GetPBMsgInfo, so building M2C_GANGWAR_BOSS_BATTLE_INFO's descriptor also
 * builds ch_top_info's. Value-type properties read their backing field through .Value, so reading
 * one before it is set throws InvalidOperationException.
 */
using System.Collections.Generic;
using PBBase;

namespace PackGangWarBoss
{
    // 帮战boss副本协议_0

    // 请求帮战boss信息协议 {MsgId:1910}
    public class B2C_GANGWAR_BOSS_GET_INFO : IPBData
    {
        public B2C_GANGWAR_BOSS_GET_INFO() { Init(); } 
        private void Init()
        {
        }
        // 请求帮战boss信息返回(需要填写按钮显示)
        private gang_boss_info _gang_war_boss; // 是否有主界面按钮的buff
        public gang_boss_info gang_war_boss { get { return _gang_war_boss; } set { _gang_war_boss = value; }}

        private bool? _is_can_join; // 是否可参与
        /// <summary>
        /// Reading is_can_join on a freshly constructed instance throws, because _is_can_join stays
        /// null until something assigns it.
        /// </summary>
        public bool is_can_join { get { return _is_can_join.Value; } set { _is_can_join = value; }}

        private static CPBMessageInfo gs_PBMsgInfo = null;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // gs_PBMsgInfo is null only before the first call. Later calls skip this block and
            // return the same cached descriptor, so all instances of the class share one.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackGangWarBoss";
                gs_PBMsgInfo.strMsgName = "B2C_GANGWAR_BOSS_GET_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANGWAR_BOSS_GET_INFO);

                // Field 1 is a nested message, so its descriptor comes from
                // gang_boss_info.GetPBMsgInfo() and its type argument matches the gang_war_boss
                // property's type. Scalar fields pass null here instead.
                CPBFieldInfo PBFieldInfo = new CPBFieldInfo(1, "gang_war_boss", false, false, gang_boss_info.GetPBMsgInfo(), typeof(gang_boss_info), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
                PBFieldInfo = new CPBFieldInfo(2, "is_can_join", false, false, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFieldInfo);

                // Ends field registration. In every descriptor in this file it comes after the
                // last AddFldInfo.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
    }

    // 请求帮战boss血量信息 {MsgId:1912}
    public class C2B_GANGWAR_BOSS_GET_HP : IPBData
    {
        public C2B_GANGWAR_BOSS_GET_HP() { Init(); } 
        private void Init()
        {
        }
        // 请求帮战boss信息协议


        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Only the message identity is recorded here. No AddFldInfo calls are made, so this
        /// descriptor registers no fields.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackGangWarBoss";
                gs_PBMsgInfo.strMsgName = "C2B_GANGWAR_BOSS_GET_HP";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANGWAR_BOSS_GET_HP);


                // With nothing added, this is called directly after the three identity
                // assignments.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
    }

    // 返回血量协议 {MsgId:1913}
    public class B2C_GANGWAR_BOSS_GET_HP : IPBData
    {
        public B2C_GANGWAR_BOSS_GET_HP() { Init(); } 
        private void Init()
        {
        }
        // boss信息返回
        private float? _hp_perc; // 剩余血量GangWarBossHPMinPercNew 最低阈值0
        /// <summary>
        /// The getter unwraps _hp_perc with .Value, so it throws if the reply never set hp_perc.
        /// </summary>
        public float hp_perc { get { return ((float)_hp_perc.Value); } set { _hp_perc = value; }}

        private static CPBMessageInfo gs_PBMsgInfo = null;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackGangWarBoss";
                gs_PBMsgInfo.strMsgName = "B2C_GANGWAR_BOSS_GET_HP";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANGWAR_BOSS_GET_HP);

                CPBFieldInfo PBFieldInfo = new CPBFieldInfo(1, "hp_perc", false, false, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
    }

    // 帮战boss报名 {MsgId:1900}
    public class C2B_GANGWAR_BOSS_ENTRY : IPBData
    {
        public C2B_GANGWAR_BOSS_ENTRY() { Init(); } 
        private void Init()
        {
        }
        // 帮战boss报名 num = 0 取消报名 num = 1 发起报名


        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// As with C2B_GANGWAR_BOSS_GET_HP, this descriptor registers no fields; the class exposes
        /// no properties to fill.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackGangWarBoss";
                gs_PBMsgInfo.strMsgName = "C2B_GANGWAR_BOSS_ENTRY";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANGWAR_BOSS_ENTRY);


                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
    }

    // 帮战人员伤害结构
    public class ch_top_info : IPBData
    {
        public ch_top_info() { Init(); } 
        private void Init()
        {
        }
        /// <summary>
        /// nick is a plain string with no nullable wrapper, so reading it unset returns null rather
        /// than throwing as rank and harm do.
        /// </summary>
        private string _nick; // nick
        public string nick { get { return _nick; } set { _nick = value; }}

        private int? _rank; // rank
        public int rank { get { return _rank.Value; } set { _rank = value; }}

        private long? _harm; // harm
        public long harm { get { return _harm.Value; } set { _harm = value; }}

        private static CPBMessageInfo gs_PBMsgInfo = null;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackGangWarBoss";
                gs_PBMsgInfo.strMsgName = "ch_top_info";
                gs_PBMsgInfo.tpCreateMsg = typeof(ch_top_info);

                // Field numbers 1 to 3 follow the declaration order nick, rank, harm, and each
                // type argument matches its property's type.
                CPBFieldInfo PBFieldInfo = new CPBFieldInfo(1, "nick", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
                PBFieldInfo = new CPBFieldInfo(2, "rank", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
                PBFieldInfo = new CPBFieldInfo(3, "harm", false, false, null, typeof(long), 13, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
    }

    // 通知客户端伤害统计信息 {MsgId:1902}
    public class M2C_GANGWAR_BOSS_BATTLE_INFO : IPBData
    {
        public M2C_GANGWAR_BOSS_BATTLE_INFO() { Init(); } 
        private void Init()
        {
            // Creating the list here means a new message starts with an empty toplist rather than
            // null, so entries can be added without a null check. The public setter can still
            // replace it, including with null.
            toplist = new List<ch_top_info>();
        }
        private uint? _end_time; // 结束时间(秒)
        /// <summary>
        /// end_time is read through .Value and throws if it was never set.
        /// </summary>
        public uint end_time { get { return _end_time.Value; } set { _end_time = value; }}

        private List<ch_top_info> _toplist; // 伤害统计top5
        public List<ch_top_info> toplist { get { return _toplist; } set { _toplist = value; }}

        private static CPBMessageInfo gs_PBMsgInfo = null;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackGangWarBoss";
                gs_PBMsgInfo.strMsgName = "M2C_GANGWAR_BOSS_BATTLE_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GANGWAR_BOSS_BATTLE_INFO);

                CPBFieldInfo PBFieldInfo = new CPBFieldInfo(1, "end_time", false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
                // Unlike the scalar fields, the list field passes true for both flags and nests
                // ch_top_info's descriptor. Calling ch_top_info.GetPBMsgInfo() here builds and
                // caches that descriptor if it does not exist yet. The type argument is the list
                // type, not the element type.
                PBFieldInfo = new CPBFieldInfo(2, "toplist", true, true, ch_top_info.GetPBMsgInfo(), typeof(List<ch_top_info>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
    }

    // 个人boss战统计
    public class boss_ch_info : IPBData
    {
        public boss_ch_info() { Init(); } 
        private void Init()
        {
        }
        private long? _harm; // 伤害
        /// <summary>
        /// harm and time_long throw on read while unset, the same as the other .Value getters.
        /// </summary>
        public long harm { get { return _harm.Value; } set { _harm = value; }}

        private int? _time_long; // 时间
        public int time_long { get { return _time_long.Value; } set { _time_long = value; }}

        private ulong? _end_time = null;
        /// <summary>
        /// end_time is the only property in this class exposed as a nullable, so reading it unset
        /// yields null instead of throwing. Its descriptor below is the only one here that passes
        /// true as the fourth argument.
        /// </summary>
        public ulong? end_time { get { return _end_time; } set { _end_time = value; }}

        private int? _rank; // rank
        /// <summary>
        /// rank is field 4 although it is declared after end_time. Its getter throws when unset.
        /// </summary>
        public int rank { get { return _rank.Value; } set { _rank = value; }}

        private static CPBMessageInfo gs_PBMsgInfo = null;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackGangWarBoss";
                gs_PBMsgInfo.strMsgName = "boss_ch_info";
                gs_PBMsgInfo.tpCreateMsg = typeof(boss_ch_info);

                CPBFieldInfo PBFieldInfo = new CPBFieldInfo(1, "harm", false, false, null, typeof(long), 13, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
                PBFieldInfo = new CPBFieldInfo(2, "time_long", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
                // ulong is registered as the field type even though the property is ulong?,
                // matching how the other fields name the underlying value type.
                PBFieldInfo = new CPBFieldInfo(3, "end_time", false, true, null, typeof(ulong), 19, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
                PBFieldInfo = new CPBFieldInfo(4, "rank", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
    }
}

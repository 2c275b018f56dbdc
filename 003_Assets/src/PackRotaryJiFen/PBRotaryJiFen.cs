/*
 * Defines the points-wheel messages around one shared entry type, RotaryJiFenDetail, which has
 * four int fields. C2M_ROTARY_JIFEN_INFO carries only an optional uptime, and
 * M2C_ROTARY_JIFEN_INFO answers with a list of entries, today's points and uptime.
 * C2M_ROTARY_JIFEN_ACTION sends one sort id, and M2C_ROTARY_JIFEN_ACTION returns a sort id, a
 * single entry and today's points. Each class builds a static descriptor once in GetPBMsgInfo,
 * adding numbered fields before AddFldInfoFinished. Both reply descriptors embed
 * RotaryJiFenDetail's cached descriptor instead of building their own.
 */
namespace PackRotaryJiFen
{
    using PBBase;
    using System.Collections.Generic;

    /// <summary>
    /// 转盘怪物
    /// </summary>
    /// <param name="sort_id">怪物编号</param>
    /// <param name="rotary_level">转盘层级</param>
    /// <param name="odds_value">转盘几率</param>
    /// <param name="cond_value">胜场条件</param>
    public class RotaryJiFenDetail : IPBData
    {
        /// <summary>
        /// Cached after the first GetPBMsgInfo call; both reply messages below embed this same
        /// instance, so it is built at most once however many descriptors refer to it.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// All four are exposed as plain int and read through .Value, so a received entry missing
        /// any one of them throws InvalidOperationException when that property is read.
        /// </summary>
        private int? _sort_id;
        private int? _rotary_level;
        private int? _odds_value;
        private int? _cond_value;

        public int cond_value
        {
            get
            {
                return this._cond_value.Value;
            }
            set
            {
                this._cond_value = (int?) value;
                return;
            }
        }

        /// <summary>
        /// Builds the entry descriptor on first use and returns the cached one after that; the four
        /// field entries are added before AddFldInfoFinished closes the list.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRotaryJiFen";
                gs_PBMsgInfo.strMsgName = "RotaryJiFenDetail";
                gs_PBMsgInfo.tpCreateMsg = typeof(RotaryJiFenDetail);
                // The leading numbers 1 to 4 follow the order of the params in the summary, not
                // the order in which the properties are declared in the class.
                CPBFieldInfo info = new CPBFieldInfo(1, "sort_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "rotary_level", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(3, "odds_value", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(4, "cond_value", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int odds_value
        {
            get
            {
                return this._odds_value.Value;
            }
            set
            {
                this._odds_value = (int?) value;
                return;
            }
        }

        public int rotary_level
        {
            get
            {
                return this._rotary_level.Value;
            }
            set
            {
                this._rotary_level = (int?) value;
                return;
            }
        }

        public int sort_id
        {
            get
            {
                return this._sort_id.Value;
            }
            set
            {
                this._sort_id = (int?) value;
                return;
            }
        }
    }
}


namespace PackRotaryJiFen
{
    using PBBase;

    /// <summary>
    /// 转盘积分
    /// </summary>
    /// <param name="uptime">更新时间戳</param>
    public class C2M_ROTARY_JIFEN_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Unlike the other ints in these messages, uptime is public as int?, so a request can
        /// leave it null and reading it never throws.
        /// </summary>
        private int? _uptime;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRotaryJiFen";
                gs_PBMsgInfo.strMsgName = "C2M_ROTARY_JIFEN_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ROTARY_JIFEN_INFO);
                // The fourth argument is true here, where the plain int fields pass false, which
                // matches the nullable property.
                CPBFieldInfo info = new CPBFieldInfo(1, "uptime", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int? uptime
        {
            get
            {
                return this._uptime;
            }
            set
            {
                this._uptime = value;
                return;
            }
        }
    }
}


namespace PackRotaryJiFen
{
    using PBBase;
    using System.Collections.Generic;

    /// <summary>
    /// 转盘积分
    /// </summary>
    /// <param name="detail">积分信息</param>
    /// <param name="jifen_today">今日已获积分</param>
    /// <param name="uptime">更新时间戳</param>
    public class M2C_ROTARY_JIFEN_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<RotaryJiFenDetail> _detail;
        private int? _jifen_today;
        private int? _uptime;

        public M2C_ROTARY_JIFEN_INFO()
        {
            // Starts detail as an empty list so a new reply is usable at once; the setter can
            // still assign null.
            List<RotaryJiFenDetail> local1 = new List<RotaryJiFenDetail>();
            this._detail = local1;
            return;
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRotaryJiFen";
                gs_PBMsgInfo.strMsgName = "M2C_ROTARY_JIFEN_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ROTARY_JIFEN_INFO);
                // Building this entry calls RotaryJiFenDetail.GetPBMsgInfo, which creates and
                // caches the nested descriptor if no earlier call has.
                CPBFieldInfo info = new CPBFieldInfo(1, "detail", true, true, RotaryJiFenDetail.GetPBMsgInfo(), typeof(List<RotaryJiFenDetail>), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "jifen_today", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // Declared the same way as uptime in the request, so this reply can also leave it
                // null.
                info = new CPBFieldInfo(3, "uptime", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<RotaryJiFenDetail> detail
        {
            get
            {
                return this._detail;
            }
            set
            {
                this._detail = value;
                return;
            }
        }

        public int jifen_today
        {
            get
            {
                return this._jifen_today.Value;
            }
            set
            {
                this._jifen_today = (int?) value;
                return;
            }
        }

        public int? uptime
        {
            get
            {
                return this._uptime;
            }
            set
            {
                this._uptime = value;
                return;
            }
        }
    }
}


namespace PackRotaryJiFen
{
    using PBBase;

    /// <summary>
    /// 转盘机器人[战斗结束后调用]
    /// </summary>
    /// <param name="sort_id">怪物编号</param>
    public class C2M_ROTARY_JIFEN_ACTION : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// The only field; it is read through .Value, so reading it before it is set throws.
        /// </summary>
        private int? _sort_id;

        public int sort_id
        {
            get
            {
                return this._sort_id.Value;
            }
            set
            {
                this._sort_id = (int?) value;
                return;
            }
        }

        /// <summary>
        /// Single-field descriptor, built once and then reused by every later call.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRotaryJiFen";
                gs_PBMsgInfo.strMsgName = "C2M_ROTARY_JIFEN_ACTION";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ROTARY_JIFEN_ACTION);
                CPBFieldInfo info = new CPBFieldInfo(1, "sort_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}


namespace PackRotaryJiFen
{
    using PBBase;

    /// <summary>
    /// 转盘机器人[战斗结束后调用]
    /// </summary>
    /// <param name="sort_id">怪物编号</param>
    /// <param name="detail">机器人信息</param>
    /// <param name="jifen_today">今日已获积分</param>
    public class M2C_ROTARY_JIFEN_ACTION : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _sort_id;
        /// <summary>
        /// One entry rather than a list; no constructor fills it, so it starts as null until it is
        /// set or filled in.
        /// </summary>
        private RotaryJiFenDetail _detail;
        /// <summary>
        /// Read through .Value, like sort_id, so reading it unset throws InvalidOperationException.
        /// </summary>
        private int? _jifen_today;

        public RotaryJiFenDetail detail
        {
            get
            {
                return this._detail;
            }
            set
            {
                this._detail = value;
                return;
            }
        }

        /// <summary>
        /// Field 2 depends on RotaryJiFenDetail's descriptor, which this method fetches or builds
        /// before it adds field 3.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRotaryJiFen";
                gs_PBMsgInfo.strMsgName = "M2C_ROTARY_JIFEN_ACTION";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ROTARY_JIFEN_ACTION);
                CPBFieldInfo info = new CPBFieldInfo(1, "sort_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // Uses the same nested descriptor and type code 0x15 as the detail list in
                // M2C_ROTARY_JIFEN_INFO, but passes false for the two leading flags where that
                // list field passes true, and it is typed as a single RotaryJiFenDetail.
                info = new CPBFieldInfo(2, "detail", false, false, RotaryJiFenDetail.GetPBMsgInfo(), typeof(RotaryJiFenDetail), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(3, "jifen_today", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Mirrors jifen_today in M2C_ROTARY_JIFEN_INFO: it is stored as int? but exposed as int.
        /// </summary>
        public int jifen_today
        {
            get
            {
                return this._jifen_today.Value;
            }
            set
            {
                this._jifen_today = (int?) value;
                return;
            }
        }

        public int sort_id
        {
            get
            {
                return this._sort_id.Value;
            }
            set
            {
                this._sort_id = (int?) value;
                return;
            }
        }
    }
}

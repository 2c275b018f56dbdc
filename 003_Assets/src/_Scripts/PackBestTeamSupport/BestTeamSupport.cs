/*
 * Declares the support-log messages: one log entry type, a request and response for fetching
 * entries, and a request carrying jie, level_key and top_n. The response holds a list of
 * BestTeamSupportLog entries, and its schema embeds BestTeamSupportLog's schema through a nested
 * GetPBMsgInfo call. Every class stores values in private fields, with int? backing fields read
 * back as 0 when null. Each class also exposes a static GetPBMsgInfo that builds a CPBMessageInfo
 * on first use and caches it in a static field. A schema's message name, package, field numbers
 * and names must stay aligned with the class and its numbered backing-field comments, because they
 * are written out by hand in each method.
 */
using PBBase;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackBestTeamSupport
{
    #region BestTeamSupportLog

    /// <summary>
    /// Entry with four int32 fields and one string, registered as fields 1 to 5 in the order the
    /// properties are declared.
    /// </summary>
    public class BestTeamSupportLog : IPBData
    {
        #region 属性和成员
        /// <summary>
        /// Cached schema, null until the first GetPBMsgInfo call; this static is separate from the
        /// identically named field in every other class.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;

        //level_key:int = 1 [default = 0]
        private int? _level_key = 0;

        public int level_key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A null field reads as 0, the same value the field starts with, so an entry that
                // was never set and one set to 0 look alike to callers.
                return (_level_key == null ? (int)0 : (int)_level_key);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _level_key = value;
            }
        }

        //top_n:int = 2 [default = 0]
        private int? _top_n = 0;

        public int top_n
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (_top_n == null ? (int)0 : (int)_top_n);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _top_n = value;
            }
        }

        //title:string = 3 [default = ""]
        private string _title = "";

        public string title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _title;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _title = value;
            }
        }

        //silver:int = 4 [default = 0]
        private int? _silver = 0;

        public int silver
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (_silver == null ? (int)0 : (int)_silver);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _silver = value;
            }
        }

        //is_win:int = 5 [default = 0]
        private int? _is_win = 0;

        public int is_win
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // is_win is carried as an int32 rather than a bool, so any int value round-trips
                // unchanged and an unset entry reads 0.
                return (_is_win == null ? (int)0 : (int)_is_win);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _is_win = value;
            }
        }

        #endregion

        #region 构造函数

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BestTeamSupportLog()
        {
        }

        #endregion

        #region 获得PB对象信息

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Every call after the first returns the schema cached here without rebuilding it.
            if (gs_PBMsgInfo != null)
                return gs_PBMsgInfo;

            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "BestTeamSupportLog";
            gs_PBMsgInfo.strPkgName = "PackBestTeamSupport";
            gs_PBMsgInfo.tpCreateMsg = typeof(BestTeamSupportLog);
            CPBFieldInfo kFldInfo;

            // Registration order follows field numbers 1 to 5; each call passes false, false and
            // null, as every scalar field in this file does.
            kFldInfo = new CPBFieldInfo(1, "level_key", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(kFldInfo);

            kFldInfo = new CPBFieldInfo(2, "top_n", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(kFldInfo);

            kFldInfo = new CPBFieldInfo(3, "title", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(kFldInfo);

            kFldInfo = new CPBFieldInfo(4, "silver", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(kFldInfo);

            kFldInfo = new CPBFieldInfo(5, "is_win", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(kFldInfo);

            // Closes registration for this schema; new fields belong above this call.
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }
        #endregion
    }

    #endregion

    #region C2B_BEST_TEAM_SUPPORT_LOG_GET

    /// <summary>
    /// Request with a single int field, jie, registered as field number 1.
    /// </summary>
    public class C2B_BEST_TEAM_SUPPORT_LOG_GET : IPBData
    {
        #region 属性和成员
        private static CPBMessageInfo gs_PBMsgInfo = null;

        //jie:int = 1 [default = 0]
        private int? _jie = 0;

        public int jie
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns 0 for a null field, matching the default stated in the comment above the
                // backing field.
                return (_jie == null ? (int)0 : (int)_jie);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _jie = value;
            }
        }

        #endregion

        #region 构造函数

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_BEST_TEAM_SUPPORT_LOG_GET()
        {
        }

        #endregion

        #region 获得PB对象信息

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The cached schema is reused on later calls, so this request's field list is built
            // only once.
            if (gs_PBMsgInfo != null)
                return gs_PBMsgInfo;

            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "C2B_BEST_TEAM_SUPPORT_LOG_GET";
            gs_PBMsgInfo.strPkgName = "PackBestTeamSupport";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2B_BEST_TEAM_SUPPORT_LOG_GET);
            CPBFieldInfo kFldInfo;

            kFldInfo = new CPBFieldInfo(1, "jie", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(kFldInfo);

            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }

        #endregion
    }

    #endregion

    #region B2C_BEST_TEAM_SUPPORT_LOG_GET

    /// <summary>
    /// Response whose logs list starts empty rather than null, so a freshly constructed message can
    /// be iterated or appended to directly.
    /// </summary>
    public class B2C_BEST_TEAM_SUPPORT_LOG_GET : IPBData
    {
        #region 属性和成员
        private static CPBMessageInfo gs_PBMsgInfo = null;

        //logs:BestTeamSupportLog = 1 [default = <ARRAY>]
        private List<BestTeamSupportLog> _logs = new List<BestTeamSupportLog>();

        /// <summary>
        /// The setter stores the given list reference without copying, and nothing here stops a
        /// null list from being assigned.
        /// </summary>
        public List<BestTeamSupportLog> logs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _logs;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _logs = value;
            }
        }

        #endregion

        #region 构造函数

        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_BEST_TEAM_SUPPORT_LOG_GET()
        {
        }

        #endregion

        #region 获得PB对象信息

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo != null)
                return gs_PBMsgInfo;

            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "B2C_BEST_TEAM_SUPPORT_LOG_GET";
            gs_PBMsgInfo.strPkgName = "PackBestTeamSupport";
            gs_PBMsgInfo.tpCreateMsg = typeof(B2C_BEST_TEAM_SUPPORT_LOG_GET);
            CPBFieldInfo kFldInfo;

            // Calling BestTeamSupportLog.GetPBMsgInfo here means fetching this response's schema
            // also builds or reuses the entry schema; the true, true flags and PBDT_MESSAGE mark
            // the field the same way as the other repeated message field.
            kFldInfo = new CPBFieldInfo(1, "logs", true, true, BestTeamSupportLog.GetPBMsgInfo(), typeof(List<BestTeamSupportLog>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(kFldInfo);

            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }

        #endregion
    }

    #endregion

    #region C2B_BEST_TEAM_SUPPORT_GET

    /// <summary>
    /// Request with jie, level_key and top_n. level_key and top_n are fields 2 and 3 here but 1 and
    /// 2 in BestTeamSupportLog, so field numbers are per message, not per name.
    /// </summary>
    public class C2B_BEST_TEAM_SUPPORT_GET : IPBData
    {
        #region 属性和成员
        private static CPBMessageInfo gs_PBMsgInfo = null;

        //jie:int = 1 [default = 0]
        private int? _jie = 0;

        public int jie
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A null backing field reads as 0, so an unset jie and an explicit 0 cannot be
                // told apart through this property.
                return (_jie == null ? (int)0 : (int)_jie);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _jie = value;
            }
        }

        //level_key:int = 2 [default = 0]
        private int? _level_key = 0;

        public int level_key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (_level_key == null ? (int)0 : (int)_level_key);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _level_key = value;
            }
        }

        //top_n:int = 3 [default = 0]
        private int? _top_n = 0;

        public int top_n
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (_top_n == null ? (int)0 : (int)_top_n);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _top_n = value;
            }
        }

        #endregion

        #region 构造函数

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_BEST_TEAM_SUPPORT_GET()
        {
        }

        #endregion

        #region 获得PB对象信息

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Returns the cached schema after the first call; the registrations below run once.
            if (gs_PBMsgInfo != null)
                return gs_PBMsgInfo;

            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "C2B_BEST_TEAM_SUPPORT_GET";
            gs_PBMsgInfo.strPkgName = "PackBestTeamSupport";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2B_BEST_TEAM_SUPPORT_GET);
            CPBFieldInfo kFldInfo;

            // Fields are registered in number order 1, 2, 3, and each number matches its
            // backing-field comment.
            kFldInfo = new CPBFieldInfo(1, "jie", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(kFldInfo);

            kFldInfo = new CPBFieldInfo(2, "level_key", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(kFldInfo);

            kFldInfo = new CPBFieldInfo(3, "top_n", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(kFldInfo);

            // Closes registration after the third field; any added field must be registered above
            // this call.
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }

        #endregion
    }

    #endregion
}

/*
 * Describes one message and holds its values. On its first call, GetPBMsgInfo builds a shared
 * CPBMessageInfo listing six numbered fields, and the instance properties carry the values for
 * those fields. The three int fields use nullable backing storage whose getters read .Value, the
 * two strings start null, and killer_gcid exposes its nullable long as it is. Field numbers 1 to 6
 * follow the order of the properties below.
 */
using System;
using PBBase;

namespace PackNotice
{
    public class B2C_NOTICE_KILL_NOTICE : PBBase.IPBData
    {
        /// <summary>
        /// Shared by every instance; null until the first GetPBMsgInfo call fills it, and reused on
        /// every call after that.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // The package argument here is the same one B2C_NOTICE_NOTICE passes, so both
                // messages report the same package.
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134162);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134296);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_NOTICE_KILL_NOTICE);

                CPBFieldInfo fldInfo;
                // Field 1 gets the same name argument as field 1 of B2C_NOTICE_NOTICE; fields 1 to
                // 3 share one set of flags and code, all typed int.
                fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20172), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62454), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134344), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134370), false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Fields 5 and 6 differ from fields 1 to 4 in their fourth constructor argument,
                // which is true here.
                fldInfo = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134386), false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134402), false, true, null, typeof(long), 13, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Called once, after the last AddFldInfo, so the field list is closed before the
                // description is cached and returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private int? _sort_id;

        public int sort_id
        {
            get
            {
                // Reading before any assignment throws InvalidOperationException, because the
                // nullable backing field starts null; count and killer_camp behave the same way.
                return _sort_id.Value;
            }
            set
            {
                _sort_id = value;
            }
        }

        private int? _count;

        public int count
        {
            get
            {
                return _count.Value;
            }
            set
            {
                _count = value;
            }
        }

        private int? _killer_camp;

        public int killer_camp
        {
            get
            {
                return _killer_camp.Value;
            }
            set
            {
                _killer_camp = value;
            }
        }

        private string _killer = default(string);

        public string killer
        {
            get
            {
                return _killer;
            }
            set
            {
                _killer = value;
            }
        }

        private string _killed = default(string);

        public string killed
        {
            get
            {
                return _killed;
            }
            set
            {
                _killed = value;
            }
        }

        /// <summary>
        /// Unlike the int fields, the nullable type is exposed directly, so callers read null when
        /// no value was set.
        /// </summary>
        private Int64? _killer_gcid;

        public Int64? killer_gcid
        {
            get
            {
                return _killer_gcid;
            }
            set
            {
                _killer_gcid = value;
            }
        }
    }
}

/*
 * Three message classes for a fireworks activity are defined here: a request with no fields, a
 * status reply with seven fields, and a fire request carrying two ints. They follow the same
 * pattern, in which GetPBMsgInfo fills a per-class static CPBMessageInfo on its first call and
 * returns it afterwards. All three pass the same package-name argument and differ in the message
 * name and the fields they register. Scalar values sit in nullable backing fields. Most properties
 * unwrap them with .Value and throw when a value is absent, while des_id returns the nullable as
 * it is. The list property returns its stored reference, which may be null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using JLSGUbWRWlHBPFk832;
using mVjiDBJbRPt2wl7USA;
using PBBase;

namespace PackFireworksActivity
{
    /*烟花盛会活动活动*/

    public class C2B_FIREWORKS_ACTIVITY_INFO: IPBData
    {
        /// <summary>
        /// This class holds only the cached metadata and no per-instance values.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_FIREWORKS_ACTIVITY_INFO() => UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75620);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75666);
                gs_PBMsgInfo.tpCreateMsg = typeof (C2B_FIREWORKS_ACTIVITY_INFO);
                // AddFldInfoFinished is called with no AddFldInfo calls before it, so this message
                // is described with an empty field list.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }

    /*活动情况*/
    public class B2C_FIREWORKS_ACTIVITY_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Each scalar is nullable so that an absent value is not mistaken for false or 0 while the
        /// object is being filled.
        /// </summary>
        private bool? _is_over;
        private int? _cur_score;
        private int? _need_score;
        private List<int> _baoxiang_ids;
        private int? _des_id;
        private int? _begin_time;
        private int? _end_time;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_FIREWORKS_ACTIVITY_INFO() => UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75620);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75724);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FIREWORKS_ACTIVITY_INFO);
                // Fields are numbered 1 to 7 in the same order as the backing fields above. Each
                // scalar passes false, false, null, its type, a numeric code and two false flags.
                fldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75782), false, false, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(68770), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75800), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Field 4 is a repeated list of ints. It passes true, true like the other list
                // fields, but it passes null for nested metadata because its elements are plain
                // ints, and it uses 12, the same numeric argument as the int scalars.
                fldInfo = new CPBFieldInfo(4, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75824), true, true, null, typeof(List<int>), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Field 5 is the only field here with the flag pair false, true. Its property
                // below is int?, so a missing value comes back as null instead of throwing.
                fldInfo = new CPBFieldInfo(5, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75852), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(6, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17676), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(7, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16142), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public bool is_over
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading is_over when it was never set throws InvalidOperationException, because
                // .Value is used and no presence check is exposed.
                return _is_over.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _is_over = value;
            }
        }

        public int cur_score
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _cur_score.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _cur_score = value;
            }
        }

        public int need_score
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _need_score.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _need_score = value;
            }
        }

        public List<int> baoxiang_ids
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This returns the stored list reference as it is, which is null when the field
                // was never set, so callers should check before iterating.
                return _baoxiang_ids;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _baoxiang_ids = value;
            }
        }

        public int? des_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Unlike the other scalars, the nullable is returned without unwrapping, so
                // callers must handle null themselves.
                return _des_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _des_id = value;
            }
        }

        public int begin_time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This throws like the other unwrapped getters when the value is absent;
                // begin_time and end_time are plain ints with no range check.
                return _begin_time.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _begin_time = value;
            }
        }

        public int end_time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _end_time.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _end_time = value;
            }
        }
    }

    /*放烟花*/

    public class C2M_FIREWORKS_ACTIVITY_FIRE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Both request values are nullable, and each must be set before its getter is read.
        /// </summary>
        private int? _itemid;
        private int? _itemnum;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_FIREWORKS_ACTIVITY_FIRE() => UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75620);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75868);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_FIREWORKS_ACTIVITY_FIRE);
                // Two int fields, numbered 1 and 2, are registered with the same scalar arguments
                // used for the ints in the status message.
                fldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39072), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39790), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int itemid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading itemid before it is assigned throws InvalidOperationException, because
                // the getter calls .Value.
                return _itemid.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _itemid = value;
            }
        }

        public int itemnum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This throws in the same way when itemnum is unset; the setter accepts any int,
                // including 0 and negative values.
                return _itemnum.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _itemnum = value;
            }
        }
    }
}

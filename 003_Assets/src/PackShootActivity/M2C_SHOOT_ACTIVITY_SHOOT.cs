/*
 * Defines a message object with three optional ints, an optional bool and a nested
 * M2C_SHOOT_ACTIVITY_INFO, plus a lazily built CPBMessageInfo listing five field entries numbered
 * 1 to 5. The first three entries repeat those of C2M_SHOOT_ACTIVITY_SHOOT. Entry 5 embeds the
 * descriptor returned by M2C_SHOOT_ACTIVITY_INFO.GetPBMsgInfo, which is called while this
 * descriptor is built. Value-type properties read through .Value and throw when unset, while
 * next_shoot is a plain reference.
 */
namespace PackShootActivity
{
    using JLSGUbWRWlHBPFk832;
    using mVjiDBJbRPt2wl7USA;
    using PBBase;
    using System.Runtime.CompilerServices;

    public class M2C_SHOOT_ACTIVITY_SHOOT : IPBData
    {
        private int? _bullet_type;
        private int? _distance;
        private int? _id;
        /// <summary>
        /// Null until is_hit is assigned, so an unset flag can be told apart from an assigned
        /// false.
        /// </summary>
        private bool? _is_hit;
        /// <summary>
        /// This is a reference field, so it starts as null and needs no nullable wrapper. The
        /// constructor creates no instance for it.
        /// </summary>
        private M2C_SHOOT_ACTIVITY_INFO _next_shoot;
        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_SHOOT_ACTIVITY_SHOOT()
        {
            UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(166326);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(166596);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHOOT_ACTIVITY_SHOOT);
                CPBFieldInfo item = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(166570), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(131518), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Field 4 is the only entry here declared with typeof(bool), matching the bool?
                // backing field.
                item = new CPBFieldInfo(4, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(166648), false, false, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Unlike entries 1 to 4, this one passes true as its fourth argument and the
                // nested type's descriptor in place of null, which ties field 5 to
                // M2C_SHOOT_ACTIVITY_INFO. The nested GetPBMsgInfo call runs only during this
                // type's first GetPBMsgInfo.
                item = new CPBFieldInfo(5, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(166664), false, true, M2C_SHOOT_ACTIVITY_INFO.GetPBMsgInfo(), typeof(M2C_SHOOT_ACTIVITY_INFO), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int bullet_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._bullet_type.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._bullet_type = new int?(value);
            }
        }

        public int distance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._distance.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._distance = new int?(value);
            }
        }

        public int id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._id = new int?(value);
            }
        }

        public bool is_hit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when is_hit was never set, unlike next_shoot,
                // which returns null.
                return this._is_hit.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._is_hit = new bool?(value);
            }
        }

        public M2C_SHOOT_ACTIVITY_INFO next_shoot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null when nothing was assigned, so code reading a fresh instance gets
                // null rather than an exception.
                return this._next_shoot;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._next_shoot = value;
            }
        }
    }
}

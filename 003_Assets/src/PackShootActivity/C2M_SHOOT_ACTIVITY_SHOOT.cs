/*
 * Defines a message object with three optional ints, bullet_type, distance and id, plus a lazily
 * built CPBMessageInfo that lists three int field entries numbered 1 to 3. GetPBMsgInfo fills the
 * shared descriptor on its first call and returns the same instance afterwards. Each property
 * wraps a nullable backing field, so a value reads back only after it has been set.
 */
namespace PackShootActivity
{
    using JLSGUbWRWlHBPFk832;
    using mVjiDBJbRPt2wl7USA;
    using PBBase;
    using System.Runtime.CompilerServices;

    public class C2M_SHOOT_ACTIVITY_SHOOT : IPBData
    {
        /// <summary>
        /// Each backing field stays null until its setter runs, because the constructor assigns
        /// none of them.
        /// </summary>
        private int? _bullet_type;
        private int? _distance;
        private int? _id;
        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_SHOOT_ACTIVITY_SHOOT()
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
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(166518);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHOOT_ACTIVITY_SHOOT);
                // Entries are added in field-number order 1, 2, 3 and only then closed with
                // AddFldInfoFinished. Fields 1 to 3 of M2C_SHOOT_ACTIVITY_SHOOT use the same
                // number, name argument and type.
                CPBFieldInfo item = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(166570), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(131518), false, false, null, typeof(int), 12, false, false);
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
                // Like distance and id, this throws InvalidOperationException if it is read before
                // any assignment.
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
    }
}

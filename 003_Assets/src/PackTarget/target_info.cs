/*
 * Describes target_info as three int fields numbered 1 to 3, each held as int? so that "never set"
 * differs from 0. GetPBMsgInfo registers the fields in number order and then calls
 * AddFldInfoFinished. It caches the result for reuse, including by target and M2C_TARGET_UPDATE,
 * which embed this message.
 */
namespace PackTarget
{
    using System.Runtime.CompilerServices;

    public class target_info : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Each of the three backing fields stays null until its property setter is called.
        /// </summary>
        private int? _id;
        private int? _status;
        private int? _value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public target_info()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(173264);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(173288);
                gs_PBMsgInfo.tpCreateMsg = typeof(target_info);
                // All three fields share the same arguments (int type, code 12, every flag false)
                // and differ only in number and name key.
                PBBase.CPBFieldInfo item = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16704), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16736), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Called only after field 3 is added, so the finished description holds all three
                // fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Reading id before any assignment throws InvalidOperationException from Nullable.Value.
        /// Setting 0 stores a present zero, not "unset".
        /// </summary>
        public int id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._id = new int?(value); }
        }

        /// <summary>
        /// Same rule as id: status must be assigned before it is read, or the getter throws.
        /// </summary>
        public int status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._status.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._status = new int?(value); }
        }

        /// <summary>
        /// The property name value matches the setter's implicit parameter, but it stays
        /// unambiguous because the backing field is reached through this._value.
        /// </summary>
        public int value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._value.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._value = new int?(value); }
        }
    }
}

/*
 * Describes a target message: an int at field 1 and a list of target_info entries at field 2.
 * GetPBMsgInfo calls target_info.GetPBMsgInfo while registering field 2, so the child's metadata
 * is cached first. Scalar storage is nullable, so an unset value can be told apart from zero.
 */
namespace PackTarget
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class target : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Stays null until the peerage setter runs. The getter relies on this to detect a missing
        /// value.
        /// </summary>
        private int? _peerage;
        private List<target_info> _next_targets;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public target()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(173264);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(166364);
                gs_PBMsgInfo.tpCreateMsg = typeof(target);
                // Field 1 is registered as typeof(int) with no nested message info, even though
                // the backing store is int?.
                PBBase.CPBFieldInfo item = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(173314), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Field 2 passes true for the two flags that are false on field 1, and its type is
                // List<target_info>.
                item = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(173332), true, true, target_info.GetPBMsgInfo(), typeof(List<target_info>), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// The getter reads _peerage.Value, which throws InvalidOperationException if peerage was
        /// never set. The setter wraps the int, so assigning 0 still counts as set.
        /// </summary>
        public int peerage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._peerage.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._peerage = new int?(value); }
        }

        /// <summary>
        /// The list is returned as stored, so callers that change it change this object's contents.
        /// It is null until assigned.
        /// </summary>
        public List<target_info> next_targets
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._next_targets; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._next_targets = value; }
        }
    }
}

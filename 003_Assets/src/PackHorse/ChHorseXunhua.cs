/*
 * Describes a message that pairs an id with two lists: levels, a list of bytes, and exps, a list
 * of ints. GetPBMsgInfo fills the static CPBMessageInfo once, registering field 1 as an int and
 * fields 2 and 3 as list types before AddFldInfoFinished, and reuses it afterwards. The properties
 * store and return list references directly, so each list is shared with whoever set it or read
 * it.
 */
using PBBase;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackHorse
{
    public class ChHorseXunhua : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        private int? _id;

        private List<byte> _levels;

        private List<int> _exps;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChHorseXunhua()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110652);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(111034);
                gs_PBMsgInfo.tpCreateMsg = typeof(ChHorseXunhua);
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // Fields 2 and 3 are the only ones here with true as the third argument, and both
                // carry a List type. The byte list passes 14 where every int field passes 12.
                cPBFieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(111064), true, true, null, typeof(List<byte>), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(111080), true, true, null, typeof(List<int>), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when id has not been set.
                return _id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _id = value;
            }
        }

        public List<byte> levels
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Hands out the stored list itself, so adding to it changes this message. Returns
                // null if no list has been assigned.
                return _levels;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _levels = value;
            }
        }

        public List<int> exps
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _exps;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Keeps the caller's list without copying it.
                _exps = value;
            }
        }
    }
}

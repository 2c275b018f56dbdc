/*
 * Describes a three-field message holding an id and two optional counters. GetPBMsgInfo builds the
 * shared CPBMessageInfo on its first call, registers fields numbered 1 to 3 in order, closes the
 * list with AddFldInfoFinished, and returns the same object on later calls. Each property reads
 * and writes a nullable backing field that starts out null.
 */
using PBBase;
using System.Runtime.CompilerServices;

namespace PackHorse
{
    public class ChHorseSimple : IPBData
    {
        /// <summary>
        /// Shared by all instances. It stays null until the first GetPBMsgInfo call fills it.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        private int? _id;

        private int? _fight_capacity;

        private int? _eat_fruit_num;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChHorseSimple()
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
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110978);
                gs_PBMsgInfo.tpCreateMsg = typeof(ChHorseSimple);
                // Field 1 is the only field here with false as its fourth argument, which matches
                // the id property exposing a plain int rather than an int?.
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22600), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110910), false, true, null, typeof(int), 12, false, false);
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
                // Value throws InvalidOperationException if id was never set, for example on a
                // freshly created instance.
                return _id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _id = value;
            }
        }

        public int? fight_capacity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Null means no value was stored, and the getter passes that null through instead
                // of throwing.
                return _fight_capacity;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _fight_capacity = value;
            }
        }

        public int? eat_fruit_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _eat_fruit_num;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _eat_fruit_num = value;
            }
        }
    }
}

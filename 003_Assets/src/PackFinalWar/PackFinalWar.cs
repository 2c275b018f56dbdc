/*
 * Three message classes for the PBBase serializer are defined here, and each one implements
 * IPBData. Each class keeps its values in private backing fields and has a static GetPBMsgInfo
 * method. That method builds a CPBMessageInfo on its first call, caches it, and returns it on
 * every later call. The metadata records a package name, a message name, the type to create and
 * each numbered field. Two of the messages carry one repeated field whose element metadata comes
 * from the element type's own GetPBMsgInfo. The third message stores two ints as int?, so an
 * absent value can be told apart from zero.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using JLSGUbWRWlHBPFk832;
using mVjiDBJbRPt2wl7USA;
using PBBase;

namespace PackFinalWar
{
    public class PKM2C_FINALWAR_TOP5_SCORE : IPBData
    {
        /// <summary>
        /// Each class caches its metadata in its own static field, which stays null until the first
        /// GetPBMsgInfo call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// This stays null until assigned, and the getter hands out the same list reference, so
        /// changes a caller makes to the list are seen by this message.
        /// </summary>
        private List<FinalWarRoleScore> _top5score;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_FINALWAR_TOP5_SCORE() => UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fldInfo;
            // The metadata is built only when the cache is empty, so every call after the first
            // returns the same CPBMessageInfo instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(74980);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75438);
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_FINALWAR_TOP5_SCORE);
                // This is field 1, a repeated list. FinalWarRoleScore.GetPBMsgInfo() is called
                // here, so the element's description is built or fetched from its own cache before
                // this message is finished.
                fldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75492), true, true, FinalWarRoleScore.GetPBMsgInfo(), typeof(List<FinalWarRoleScore>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // This call follows every AddFldInfo call, so a new field must be added above it,
                // numbered 2.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<FinalWarRoleScore> top5score
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _top5score;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _top5score = value;
            }
        }
    }

    public class PKM2C_FINALWAR_SELF_SCORE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Both values are held as int?, which leaves them null when absent rather than 0.
        /// </summary>
        private int? _rank;
        private int? _score;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_FINALWAR_SELF_SCORE() => UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(74980);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75514);
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_FINALWAR_SELF_SCORE);
                // Two int fields, numbered 1 and 2, are registered with the same arguments, one
                // for each of the two int? backing fields.
                fldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15158), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int rank
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The getter calls .Value, which throws InvalidOperationException if rank was
                // never set; the class has no member that tests whether it is present.
                return _rank.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _rank = value;
            }
        }

        public int score
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The getter throws in the same way as rank when score was never set.
                return _score.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _score = value;
            }
        }
    }

    public class PKM2C_FINALWAR_END_RANKS : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<FinalWarEndRankInfo> _ranks;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_FINALWAR_END_RANKS() => UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(74980);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75568);
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_FINALWAR_END_RANKS);
                // This follows the same repeated-field pattern as the top-5 message, with
                // FinalWarEndRankInfo supplying the element metadata.
                fldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39618), true, true, FinalWarEndRankInfo.GetPBMsgInfo(), typeof(List<FinalWarEndRankInfo>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<FinalWarEndRankInfo> ranks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ranks;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ranks = value;
            }
        }
    }
}

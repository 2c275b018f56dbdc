/*
 * Describes a message type whose single field, numbered 1, is a repeated list of counter entries.
 * GetPBMsgInfo builds the static descriptor once and links in the descriptor returned by
 * counter.GetPBMsgInfo. The counters property stores whatever list is assigned, null included.
 */
using System.Collections.Generic;
using PBBase;
using PackDailyTask;
using System.Runtime.CompilerServices;
namespace PackCounters
{
    public class M2C_COUNTER_UPDATE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_COUNTER_UPDATE()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo stPBFldInfo;
            // The descriptor is built on the first call only, and later calls return the cached
            // instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_COUNTER_UPDATE);
                gs_PBMsgInfo.strMsgName = "M2C_COUNTER_UPDATE";
                gs_PBMsgInfo.strPkgName = "PackCounters";
                stPBFldInfo = new CPBFieldInfo(1, "counters", true, true, counter.GetPBMsgInfo(), typeof(System.Collections.Generic.List<counter>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);

                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return (gs_PBMsgInfo);
        }
        /// <summary>
        /// Starts null, and nothing here creates an empty list, so callers must check for null
        /// before iterating.
        /// </summary>
        private List<counter> _counters;
        public List<counter> counters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _counters;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _counters = value;
            }
        }
    }
}

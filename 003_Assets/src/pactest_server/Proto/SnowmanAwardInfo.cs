/*
 * Describes one reward tier: a step id plus a list of DayAwardInfo entries. GetPBMsgInfo builds
 * the descriptor once and caches it. For field 2 it calls DayAwardInfo.GetPBMsgInfo(), so the
 * nested layout is obtained while this one is being built. step_id can be read only after it is
 * assigned, while equips reads as null when unset.
 */
using System;
using System.Collections.Generic;
using PBBase;
using System.Runtime.CompilerServices;
namespace PackChristmas
{
    ///<summary>
    ///雪人活动每日奖励
    ///</summary>
         public class SnowmanAwardInfo : IPBData
    {
        #region IPBData Members

        private static CPBMessageInfo gs_PBMsgInfo = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChristmas";
                gs_PBMsgInfo.strMsgName = "SnowmanAwardInfo";
                gs_PBMsgInfo.tpCreateMsg = typeof(SnowmanAwardInfo);
            CPBFieldInfo FldInfo_step_id_1007 = new CPBFieldInfo(1, "step_id", false, false, null, 
                                 typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(FldInfo_step_id_1007);
            // SnowmanRankAwardInfo declares its equips field the same way, with the same flags,
            // nested descriptor call and List<DayAwardInfo> type.
            CPBFieldInfo FldInfo_equips_1008 = new CPBFieldInfo(2, "equips", true, true, DayAwardInfo.GetPBMsgInfo(), 
                                 typeof(System.Collections.Generic.List<DayAwardInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(FldInfo_equips_1008);
            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion
        
        #region 成员_step_id
        /// <summary>
        /// Nullable storage: reading step_id before it is set throws InvalidOperationException.
        /// </summary>
        private int? _step_id;
        public int step_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
get {return this._step_id.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
set{this._step_id = value;}
        }
        #endregion
        
        #region 成员_equips
        /// <summary>
        /// The setter keeps the caller's list reference without copying it, so later changes made
        /// through either reference show up in both.
        /// </summary>
        private List<DayAwardInfo> _equips;
        public List<DayAwardInfo> equips
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
get {return this._equips;}
            [MethodImpl(MethodImplOptions.NoInlining)]
set{this._equips = value;}
        }
        #endregion
        
    }
}

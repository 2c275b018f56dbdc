/*
 * Describes a reward bracket for a range of ranks: rank_begin, rank_end and the DayAwardInfo
 * entries for that range. GetPBMsgInfo builds the descriptor once, adding fields in tag order 1 to
 * 3, then calls AddFldInfoFinished and caches the result. Field 3 uses the nested DayAwardInfo
 * descriptor. The two bounds are stored exactly as given, with no check on their order.
 */
using System;
using System.Collections.Generic;
using PBBase;
using System.Runtime.CompilerServices;
namespace PackChristmas
{
    ///<summary>
    ///雪人每日排行奖励
    ///</summary>
         public class SnowmanRankAwardInfo : IPBData
    {
        #region IPBData Members

        private static CPBMessageInfo gs_PBMsgInfo = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo()
        {
            // The nested DayAwardInfo descriptor is requested inside this block, so it is fetched
            // only when this message's descriptor is first built.
            if(gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChristmas";
                gs_PBMsgInfo.strMsgName = "SnowmanRankAwardInfo";
                gs_PBMsgInfo.tpCreateMsg = typeof(SnowmanRankAwardInfo);
            // rank_begin and rank_end are both plain INT32 fields with tags 1 and 2, registered
            // before equips so the tag order stays ascending.
            CPBFieldInfo FldInfo_rank_begin_1009 = new CPBFieldInfo(1, "rank_begin", false, false, null, 
                                 typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(FldInfo_rank_begin_1009);
            CPBFieldInfo FldInfo_rank_end_1010 = new CPBFieldInfo(2, "rank_end", false, false, null, 
                                 typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(FldInfo_rank_end_1010);
            CPBFieldInfo FldInfo_equips_1011 = new CPBFieldInfo(3, "equips", true, true, DayAwardInfo.GetPBMsgInfo(), 
                                 typeof(System.Collections.Generic.List<DayAwardInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(FldInfo_equips_1011);
            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion
        
        #region 成员_rank_begin
        /// <summary>
        /// rank_begin and rank_end are both nullable, and each throws InvalidOperationException if
        /// read before it is set, so assign both when you build a bracket.
        /// </summary>
        private int? _rank_begin;
        public int rank_begin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
get {return this._rank_begin.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
set{this._rank_begin = value;}
        }
        #endregion
        
        #region 成员_rank_end
        private int? _rank_end;
        public int rank_end
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
get {return this._rank_end.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
set{this._rank_end = value;}
        }
        #endregion
        
        #region 成员_equips
        /// <summary>
        /// When unset this reads as null, and the setter stores the caller's list reference as is
        /// instead of copying it.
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

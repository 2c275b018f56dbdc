/*
 * Describes a ranking reply: a list of SnowmanRankInfo rows plus the caller's own score and rank.
 * GetPBMsgInfo builds the descriptor on its first call and caches it. Field 1 embeds the result of
 * SnowmanRankInfo.GetPBMsgInfo(), so that first call also gets the row layout. The three fields
 * are added in tag order before AddFldInfoFinished.
 */
using System;
using System.Collections.Generic;
using PBBase;
using System.Runtime.CompilerServices;
namespace PackChristmas
{
         public class B2C_CHRISTMAS_SNOWMAN_RANK : IPBData
    {
        #region IPBData Members

        private static CPBMessageInfo gs_PBMsgInfo = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChristmas";
                gs_PBMsgInfo.strMsgName = "B2C_CHRISTMAS_SNOWMAN_RANK";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHRISTMAS_SNOWMAN_RANK);
            // This list field passes true for both flags and the row descriptor, with
            // List<SnowmanRankInfo> as its CLR type and PBDT_MESSAGE as its data type. The scalar
            // fields below pass false, false and null instead.
            CPBFieldInfo FldInfo_rank_detail_1004 = new CPBFieldInfo(1, "rank_detail", true, true, SnowmanRankInfo.GetPBMsgInfo(), 
                                 typeof(System.Collections.Generic.List<SnowmanRankInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(FldInfo_rank_detail_1004);
            CPBFieldInfo FldInfo_score_my_1005 = new CPBFieldInfo(2, "score_my", false, false, null, 
                                 typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(FldInfo_score_my_1005);
            CPBFieldInfo FldInfo_my_rank_1006 = new CPBFieldInfo(3, "my_rank", false, false, null, 
                                 typeof(Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(FldInfo_my_rank_1006);
            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion
        
        #region 成员_rank_detail
        /// <summary>
        /// Plain reference: when unset it reads as null, not as an empty list, so check it before
        /// iterating.
        /// </summary>
        private List<SnowmanRankInfo> _rank_detail;
        public List<SnowmanRankInfo> rank_detail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
get {return this._rank_detail;}
            [MethodImpl(MethodImplOptions.NoInlining)]
set{this._rank_detail = value;}
        }
        #endregion
        
        #region 成员_score_my
        /// <summary>
        /// score_my and my_rank both use nullable storage, so reading either one before it is
        /// assigned throws InvalidOperationException.
        /// </summary>
        private int? _score_my;
        public int score_my
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
get {return this._score_my.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
set{this._score_my = value;}
        }
        #endregion
        
        #region 成员_my_rank
        private byte? _my_rank;
        public byte my_rank
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
get {return this._my_rank.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
set{this._my_rank = value;}
        }
        #endregion
        
    }
}

/*
 * Describes one ranking entry with five values (rank, nick, score, prof, gcid) and a shared static
 * descriptor that maps each value to a field number, name, CLR type and wire data type.
 * GetPBMsgInfo builds that descriptor on its first call and returns the same instance afterwards.
 * The numeric values are held in nullable backing fields, so a value that was never set throws
 * when read instead of returning zero.
 */
using System;
using PBBase;
using System.Runtime.CompilerServices;
namespace PackChristmas
{
         public class SnowmanRankInfo : IPBData
    {
        #region IPBData Members

        /// <summary>
        /// Shared by every instance; it stays null until the first GetPBMsgInfo call fills it, and
        /// that descriptor is reused from then on.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only when the cache is empty, so the field registrations
            // below run once per process.
            if(gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChristmas";
                gs_PBMsgInfo.strMsgName = "SnowmanRankInfo";
                gs_PBMsgInfo.tpCreateMsg = typeof(SnowmanRankInfo);
            // Each CPBFieldInfo pairs a field number with a name, a CLR type and a wire type; for
            // example, field 1 "rank" is a Byte sent as PBDT_UINT8.
            CPBFieldInfo FldInfo_rank_999 = new CPBFieldInfo(1, "rank", false, false, null, 
                                 typeof(Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(FldInfo_rank_999);
            CPBFieldInfo FldInfo_nick_1000 = new CPBFieldInfo(2, "nick", false, false, null, 
                                 typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(FldInfo_nick_1000);
            CPBFieldInfo FldInfo_score_1001 = new CPBFieldInfo(3, "score", false, false, null, 
                                 typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(FldInfo_score_1001);
            CPBFieldInfo FldInfo_prof_1002 = new CPBFieldInfo(4, "prof", false, false, null, 
                                 typeof(Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(FldInfo_prof_1002);
            CPBFieldInfo FldInfo_gcid_1003 = new CPBFieldInfo(5, "gcid", false, false, null, 
                                 typeof(UInt64), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
            gs_PBMsgInfo.AddFldInfo(FldInfo_gcid_1003);
            // Called after all five fields have been added, closing the registration sequence.
            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion
        
        #region 成员_rank
        /// <summary>
        /// The getter reads .Value, so reading rank before any assignment throws
        /// InvalidOperationException.
        /// </summary>
        private byte? _rank;
        public byte rank
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
get {return this._rank.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
set{this._rank = value;}
        }
        #endregion
        
        #region 成员_nick
        /// <summary>
        /// Unlike the numeric members, nick has no nullable wrapper and simply reads as null when
        /// unset.
        /// </summary>
        private string _nick;
        public string nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
get {return this._nick;}
            [MethodImpl(MethodImplOptions.NoInlining)]
set{this._nick = value;}
        }
        #endregion
        
        #region 成员_score
        /// <summary>
        /// Reading score while it is unset throws, because the getter reads .Value on an empty
        /// int?.
        /// </summary>
        private int? _score;
        public int score
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
get {return this._score.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
set{this._score = value;}
        }
        #endregion
        
        #region 成员_prof
        private byte? _prof;
        public byte prof
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
get {return this._prof.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
set{this._prof = value;}
        }
        #endregion
        
        #region 成员_gcid
        /// <summary>
        /// gcid behaves like the other numeric members: reading it before it is set throws.
        /// </summary>
        private ulong? _gcid;
        public ulong gcid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
get {return this._gcid.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
set{this._gcid = value;}
        }
        #endregion
        
    }
}

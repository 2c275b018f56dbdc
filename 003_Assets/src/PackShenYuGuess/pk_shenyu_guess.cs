/*
 * Defines four message classes. Each keeps its values in private fields behind properties. On the
 * first call of its static GetPBMsgInfo, each builds a CPBMessageInfo naming its package, its
 * message and its numbered fields. ShenYuGuessMy nests a list of ShenYuGuessDetail, so building
 * its descriptor also builds the detail descriptor. Value-type fields are stored as nullable, so
 * an unset field stays null rather than zero, and reading its property throws.
 * C2B_SHENYU_GUESS_ALL_INFO carries no fields at all.
 */
using PBBase;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
namespace PackShenYuGuess
{
    public class ShenYuGuessHot : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShenYuGuessHot()
        {
        }
        /// <summary>
        /// Builds the descriptor once and caches it in gs_PBMsgInfo, so later calls skip the block
        /// and return the same instance. Fields are added in ascending number order (1 rank, 2
        /// ch_nick, 3 total_silver), and AddFldInfoFinished runs only after the last one. A new
        /// field therefore belongs before that call, with the next unused number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Reused for each field in turn; each instance is handed to AddFldInfo before the
            // variable is overwritten.
            CPBFieldInfo fldInfo_;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShenYuGuess";
                gs_PBMsgInfo.strMsgName = "ShenYuGuessHot";
                gs_PBMsgInfo.tpCreateMsg = typeof(ShenYuGuessHot);
                // The name string matches the property name, and the type given is the property's
                // type (byte), not the byte? backing field.
                fldInfo_ = new CPBFieldInfo(1, "rank", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo_);
                fldInfo_ = new CPBFieldInfo(2, "ch_nick", false, false, null, typeof(string), 20, false,
                    false);
                gs_PBMsgInfo.AddFldInfo(fldInfo_);
                fldInfo_ = new CPBFieldInfo(3, "total_silver", false, false, null, typeof(long), 13, false,
                    false);
                gs_PBMsgInfo.AddFldInfo(fldInfo_);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Reads _rank.Value, so on an instance where rank was never assigned the getter throws
        /// InvalidOperationException rather than returning 0.
        /// </summary>
        public byte rank
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _rank.Value; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._rank = value; }
        }

        /// <summary>
        /// Unlike rank, an unset ch_nick just reads back as null.
        /// </summary>
        public string ch_nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._ch_nick; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._ch_nick = value; }
        }

        /// <summary>
        /// Same nullable pattern as rank: reading total_silver throws until it is assigned.
        /// </summary>
        public long total_silver
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._total_silver.Value; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._total_silver = value; }
        }
        /// <summary>
        /// Shared by all instances of the class; it stays null until the first GetPBMsgInfo call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        private byte? _rank;
        private string _ch_nick;
        private long? _total_silver;
    }
    /// <summary>
    /// Same shape as ShenYuGuessHot, except that field 3 is the string unique_key instead of
    /// total_silver; ShenYuGuessMy holds a list of these.
    /// </summary>
    public class ShenYuGuessDetail : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShenYuGuessDetail()
        {
        }
        /// <summary>
        /// Called directly or from ShenYuGuessMy.GetPBMsgInfo; both callers get the same cached
        /// instance, so the descriptor is built only once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fldInfo_;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShenYuGuess";
                gs_PBMsgInfo.strMsgName = "ShenYuGuessDetail";
                gs_PBMsgInfo.tpCreateMsg = typeof(ShenYuGuessDetail);
                fldInfo_ = new CPBFieldInfo(1, "rank", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo_);
                fldInfo_ = new CPBFieldInfo(2, "ch_nick", false, false, null, typeof(string), 20, false,
                    false);
                gs_PBMsgInfo.AddFldInfo(fldInfo_);
                fldInfo_ = new CPBFieldInfo(3, "unique_key", false, false, null, typeof(string), 20, false,
                    false);
                gs_PBMsgInfo.AddFldInfo(fldInfo_);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public byte rank
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _rank.Value; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._rank = value; }
        }

        public string ch_nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._ch_nick; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._ch_nick = value; }
        }

        public string unique_key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._unique_key; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._unique_key = value; }
        }
        private static CPBMessageInfo gs_PBMsgInfo;
        private byte? _rank;
        private string _ch_nick;
        private string _unique_key;
    }
    /// <summary>
    /// Combines a list of ShenYuGuessDetail entries with two scalar fields, silver and state.
    /// </summary>
    public class ShenYuGuessMy : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShenYuGuessMy()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fldInfo_;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShenYuGuess";
                gs_PBMsgInfo.strMsgName = "ShenYuGuessMy";
                gs_PBMsgInfo.tpCreateMsg = typeof(ShenYuGuessMy);
                // Field 1 is a list and passes true for both flags, plus an element descriptor.
                // ShenYuGuessDetail.GetPBMsgInfo() is evaluated as an argument before this
                // constructor runs, so the detail descriptor has already reached
                // AddFldInfoFinished when it is attached here.
                fldInfo_ = new CPBFieldInfo(1, "my_guess_detail", true, true, ShenYuGuessDetail.GetPBMsgInfo(),
                    typeof(List<ShenYuGuessDetail>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo_);
                fldInfo_ = new CPBFieldInfo(2, "silver", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo_);
                fldInfo_ = new CPBFieldInfo(3, "state", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo_);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        /// <summary>
        /// No list is created by default: my_guess_detail reads null until one is assigned, and
        /// iterating it unassigned throws NullReferenceException.
        /// </summary>
        public List<ShenYuGuessDetail> my_guess_detail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _my_guess_detail;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _my_guess_detail = value;
            }
        }

        /// <summary>
        /// Throws InvalidOperationException on read until silver is assigned, because _silver
        /// starts as null.
        /// </summary>
        public int silver
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _silver.Value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _silver = value;
            }
        }

        /// <summary>
        /// Same rule as silver: state has no default value, and reading it before assignment
        /// throws.
        /// </summary>
        public byte state
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _state.Value; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._state = value; }
        }
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<ShenYuGuessDetail> _my_guess_detail;
        private int? _silver;
        private byte? _state;
    }
    /// <summary>
    /// Has no fields, so its descriptor carries only the package name, message name and type.
    /// </summary>
    public class C2B_SHENYU_GUESS_ALL_INFO : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_SHENYU_GUESS_ALL_INFO()
        {
        }
        /// <summary>
        /// Unlike the other classes, it declares no fldInfo_ and adds no fields, yet it still calls
        /// AddFldInfoFinished before returning the descriptor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShenYuGuess";
                gs_PBMsgInfo.strMsgName = "C2B_SHENYU_GUESS_ALL_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SHENYU_GUESS_ALL_INFO);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
    }
}

/*
 * Declares message classes for the PackGangBattleJuesai package, each pairing a static field
 * descriptor with typed properties. GetPBMsgInfo builds its class's descriptor on the first call,
 * registering every field with its number, name, CLR type and PBBase data type before calling
 * AddFldInfoFinished, and returns the cached object on later calls. Value-type properties keep
 * nullable backing fields, so reading one that was never assigned throws
 * InvalidOperationException, while unassigned strings and lists read as null. M2C_GANG_JUESAI_INFO
 * holds a list of camp_info entries, and building its descriptor also calls camp_info's
 * GetPBMsgInfo.
 */
using System.Collections.Generic;
namespace PackGangBattleJuesai
{
    /// <summary>
    /// Field numbers 1 to 6 here match those of ch_result, which reuses the same numbers, names and
    /// types and adds fields 7 and 8 after them.
    /// </summary>
    public class ch_rank : PBBase.IPBData
    {
        #region P2B to PB
        /// <summary>
        /// Cached descriptor shared by all ch_rank instances; it is null until the first
        /// GetPBMsgInfo call and is never reset afterwards.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds; gs_PBMsgInfo is assigned before its fields are added, so
            // the null check fails from then on and later calls go straight to the return.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PBBase.CPBFieldInfo stFldInfo;
                // tpCreateMsg records the concrete class, and the package and message names
                // identify this message; strPkgName is the same literal in every class of this
                // namespace.
                gs_PBMsgInfo.tpCreateMsg = typeof(ch_rank);
                gs_PBMsgInfo.strPkgName = @"PackGangBattleJuesai";
                gs_PBMsgInfo.strMsgName = @"ch_rank";
                // Each field is registered with its number, a name matching the property, two
                // false flags, a null nested descriptor, the property's CLR type, its data type
                // cast to int and two more false flags; field 1 is a 64-bit unsigned value
                // matching the ulong gcid property.
                stFldInfo = new PBBase.CPBFieldInfo(1, @"gcid", false, false, null, typeof(ulong), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                // Strings are registered as PBDT_STRING; nick keeps a plain string backing field,
                // so it reads as null when unassigned rather than throwing.
                stFldInfo = new PBBase.CPBFieldInfo(2, @"nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new PBBase.CPBFieldInfo(3, @"rank", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new PBBase.CPBFieldInfo(4, @"score", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new PBBase.CPBFieldInfo(5, @"rob_score", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new PBBase.CPBFieldInfo(6, @"kill_score", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                // Called once, after all six fields are added; the finished descriptor is then
                // returned unchanged on every later call.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

#region Properties
        /// <summary>
        /// Nullable so the object can tell a gcid that was never assigned from one assigned zero,
        /// while the public property exposes a plain ulong.
        /// </summary>
        private System.Nullable<ulong> _gcid;
        public ulong gcid
    {
            get
            {
                // Reading .Value on an unassigned Nullable throws InvalidOperationException, so
                // gcid must be set before it is read; the same holds for every value-type property
                // in this file.
                return _gcid.Value;
            }
            set
            {
                _gcid = value;
            }
        }
        private string _nick;
        public string nick
    {
            get
            {
                return _nick;
            }
            set
            {
                _nick = value;
            }
        }
        private System.Nullable<uint> _rank;
        public uint rank
    {
            get
            {
                return _rank.Value;
            }
            set
            {
                _rank = value;
            }
        }
        private System.Nullable<uint> _score;
        public uint score
    {
            get
            {
                return _score.Value;
            }
            set
            {
                _score = value;
            }
        }
        private System.Nullable<uint> _rob_score;
        public uint rob_score
    {
            get
            {
                return _rob_score.Value;
            }
            set
            {
                _rob_score = value;
            }
        }
        private System.Nullable<uint> _kill_score;
        public uint kill_score
    {
            get
            {
                return _kill_score.Value;
            }
            set
            {
                _kill_score = value;
            }
        }
        #endregion
    }
    /// <summary>
    /// Carries the same first six fields as ch_rank with identical numbers and types, plus
    /// gang_title as field 7 and prof as field 8, and keeps its own cached descriptor separate from
    /// ch_rank's.
    /// </summary>
    public class ch_result : PBBase.IPBData
    {
        #region P2B to PB
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PBBase.CPBFieldInfo stFldInfo;
                gs_PBMsgInfo.tpCreateMsg = typeof(ch_result);
                gs_PBMsgInfo.strPkgName = @"PackGangBattleJuesai";
                gs_PBMsgInfo.strMsgName = @"ch_result";
                stFldInfo = new PBBase.CPBFieldInfo(1, @"gcid", false, false, null, typeof(ulong), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new PBBase.CPBFieldInfo(2, @"nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new PBBase.CPBFieldInfo(3, @"rank", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new PBBase.CPBFieldInfo(4, @"score", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new PBBase.CPBFieldInfo(5, @"rob_score", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new PBBase.CPBFieldInfo(6, @"kill_score", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                // gang_title is a string, so like nick it has no nullable wrapper and reads as
                // null when unassigned.
                stFldInfo = new PBBase.CPBFieldInfo(7, @"gang_title", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                // prof is the only signed field in this file, registered as PBDT_INT32 with CLR
                // type int, so negative values can be held.
                stFldInfo = new PBBase.CPBFieldInfo(8, @"prof", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

#region Properties
        private System.Nullable<ulong> _gcid;
        public ulong gcid
    {
            get
            {
                return _gcid.Value;
            }
            set
            {
                _gcid = value;
            }
        }
        private string _nick;
        public string nick
    {
            get
            {
                return _nick;
            }
            set
            {
                _nick = value;
            }
        }
        private System.Nullable<uint> _rank;
        public uint rank
    {
            get
            {
                return _rank.Value;
            }
            set
            {
                _rank = value;
            }
        }
        private System.Nullable<uint> _score;
        public uint score
    {
            get
            {
                return _score.Value;
            }
            set
            {
                _score = value;
            }
        }
        private System.Nullable<uint> _rob_score;
        public uint rob_score
    {
            get
            {
                return _rob_score.Value;
            }
            set
            {
                _rob_score = value;
            }
        }
        private System.Nullable<uint> _kill_score;
        public uint kill_score
    {
            get
            {
                return _kill_score.Value;
            }
            set
            {
                _kill_score = value;
            }
        }
        private string _gang_title;
        public string gang_title
    {
            get
            {
                return _gang_title;
            }
            set
            {
                _gang_title = value;
            }
        }
        /// <summary>
        /// Nullable int backing prof; reading prof before any assignment throws, even though 0
        /// would be a valid value.
        /// </summary>
        private System.Nullable<int> _prof;
        public int prof
    {
            get
            {
                return _prof.Value;
            }
            set
            {
                _prof = value;
            }
        }
        #endregion
    }
    /// <summary>
    /// Three uint fields, camp, score and rank, numbered 1 to 3; numbers belong to each message, so
    /// score and rank being 2 and 3 here differs from the 4 and 3 they use in ch_rank.
    /// </summary>
    public class M2C_GANG_JUESAI_CH_INFO : PBBase.IPBData
    {
        #region P2B to PB
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PBBase.CPBFieldInfo stFldInfo;
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GANG_JUESAI_CH_INFO);
                gs_PBMsgInfo.strPkgName = @"PackGangBattleJuesai";
                gs_PBMsgInfo.strMsgName = @"M2C_GANG_JUESAI_CH_INFO";
                stFldInfo = new PBBase.CPBFieldInfo(1, @"camp", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new PBBase.CPBFieldInfo(2, @"score", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new PBBase.CPBFieldInfo(3, @"rank", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

#region Properties
        private System.Nullable<uint> _camp;
        public uint camp
    {
            get
            {
                return _camp.Value;
            }
            set
            {
                _camp = value;
            }
        }
        private System.Nullable<uint> _score;
        public uint score
    {
            get
            {
                return _score.Value;
            }
            set
            {
                _score = value;
            }
        }
        private System.Nullable<uint> _rank;
        public uint rank
    {
            get
            {
                return _rank.Value;
            }
            set
            {
                _rank = value;
            }
        }
        #endregion
    }
    /// <summary>
    /// The only class here with a list of nested messages; building its descriptor calls
    /// camp_info.GetPBMsgInfo, so camp_info's descriptor exists before this one is finished.
    /// </summary>
    public class M2C_GANG_JUESAI_INFO : PBBase.IPBData
    {
        #region P2B to PB
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PBBase.CPBFieldInfo stFldInfo;
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GANG_JUESAI_INFO);
                gs_PBMsgInfo.strPkgName = @"PackGangBattleJuesai";
                gs_PBMsgInfo.strMsgName = @"M2C_GANG_JUESAI_INFO";
                // The three times are plain uint fields 1 to 3; the code stores them as given and
                // does no check on their order.
                stFldInfo = new PBBase.CPBFieldInfo(1, @"prepare_time", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new PBBase.CPBFieldInfo(2, @"start_time", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new PBBase.CPBFieldInfo(3, @"end_time", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                // Unlike the scalar fields, camps passes true for both leading flags, camp_info's
                // descriptor in place of null, a List<camp_info> CLR type and PBDT_MESSAGE, which
                // is how a list of nested messages is described here.
                stFldInfo = new PBBase.CPBFieldInfo(4, @"camps", true, true, camp_info.GetPBMsgInfo(), typeof(System.Collections.Generic.List<camp_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

#region Properties
        private System.Nullable<uint> _prepare_time;
        public uint prepare_time
    {
            get
            {
                return _prepare_time.Value;
            }
            set
            {
                _prepare_time = value;
            }
        }
        private System.Nullable<uint> _start_time;
        public uint start_time
    {
            get
            {
                return _start_time.Value;
            }
            set
            {
                _start_time = value;
            }
        }
        private System.Nullable<uint> _end_time;
        public uint end_time
    {
            get
            {
                return _end_time.Value;
            }
            set
            {
                _end_time = value;
            }
        }
        /// <summary>
        /// Not initialized, so camps is null until a list is assigned; entries can only be added
        /// after a list has been set.
        /// </summary>
        private System.Collections.Generic.List<camp_info> _camps;
        /// <summary>
        /// The getter and setter pass the list reference itself, so changes made to a list read
        /// from camps show up in this message.
        /// </summary>
        public System.Collections.Generic.List<camp_info> camps
    {
            get
            {
                return _camps;
            }
            set
            {
                _camps = value;
            }
        }
        #endregion
    }
}

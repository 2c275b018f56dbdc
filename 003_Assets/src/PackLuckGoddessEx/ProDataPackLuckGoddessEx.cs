/*
 * Declares the messages for two exchanges, a field-less request with a reply carrying a list of
 * RewardedInfo entries, and a request carrying bout_id and times whose reply echoes them with
 * three more ints. Each class lazily builds one static CPBMessageInfo that records the package
 * name, the message name, the type to instantiate and the numbered fields, and that is handed to
 * the PBBase machinery. Field values sit in nullable backing fields, so an unset field stays
 * distinct from zero. Every int getter reads .Value, so reading a field that was never assigned
 * throws InvalidOperationException instead of returning 0.
 */
using System.Collections.Generic;
using PBBase;
namespace PackLuckGoddessEx
{
    /// <summary>
    /// 请求领取累计奖励
    /// </summary>
    public class C2B_OPEACT_LUCK_GODDESS_EX_REWARD_GET: IPBData
    {
        /// <summary>
        /// Static, so one descriptor serves every instance of this type, and it stays null until
        /// the first GetPBMsgInfo call.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo;
        
    	/// <summary>
    	/// The constructor sets nothing, so a new instance carries no field values at all.
    	/// </summary>
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2B_OPEACT_LUCK_GODDESS_EX_REWARD_GET() {}
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Builds the descriptor only on the first call, and each later call returns that same
            // cached object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackLuckGoddessEx";
                gs_PBMsgInfo.strMsgName = "C2B_OPEACT_LUCK_GODDESS_EX_REWARD_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_OPEACT_LUCK_GODDESS_EX_REWARD_GET);
                // No AddFldInfo call comes before this, so the descriptor for this request lists
                // zero fields and the message is only its name and type.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }

    /// <summary>
    /// 领取累计奖励回复
    /// </summary>
    public class B2C_OPEACT_LUCK_GODDESS_EX_REWARD_GET: IPBData
    {
        /// <summary>
        /// Cache for this reply's descriptor, separate from the request's cache even though the
        /// package name is the same.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Reference to the list, which stays null until something assigns it.
        /// </summary>
        private List<RewardedInfo> _rewarded_infos;

    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public B2C_OPEACT_LUCK_GODDESS_EX_REWARD_GET() {}
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackLuckGoddessEx";
                gs_PBMsgInfo.strMsgName = "B2C_OPEACT_LUCK_GODDESS_EX_REWARD_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPEACT_LUCK_GODDESS_EX_REWARD_GET);
                // Declares field 1 as a list of RewardedInfo, and calling
                // RewardedInfo.GetPBMsgInfo here means the element descriptor exists before this
                // descriptor is finished.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "rewarded_infos", true, true, RewardedInfo.GetPBMsgInfo(), typeof(List<RewardedInfo>), 21, false, false));
                // Called after the single field is added, matching the add-then-finish order used
                // by every descriptor here.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// 已领取奖励(不重复)
        /// </summary>
        public List<RewardedInfo> rewarded_infos
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Hands back the stored list itself rather than a copy, so edits by the caller
                // change this message, and the result is null if no list was ever set.
                return _rewarded_infos;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Stores the caller's list reference as given, and null is accepted.
                _rewarded_infos = value;
            }
        }
        
    }

    /// <summary>
    /// 请求许愿
    /// </summary>
    public class C2B_OPEACT_LUCK_GODDESS_EX_XUYUAN: IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Nullable so that an unset round id can be told apart from round 0.
        /// </summary>
        private int? _bout_id;
        private int? _times;

    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2B_OPEACT_LUCK_GODDESS_EX_XUYUAN() {}
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackLuckGoddessEx";
                gs_PBMsgInfo.strMsgName = "C2B_OPEACT_LUCK_GODDESS_EX_XUYUAN";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_OPEACT_LUCK_GODDESS_EX_XUYUAN);
                // Field numbers 1 and 2 here match the numbers the reply uses for the same two
                // names.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "bout_id", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "times", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// 投的轮
        /// </summary>
        public int bout_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when bout_id was never assigned, so it must be
                // set before it is read.
                return _bout_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _bout_id = value;
            }
        }
        /// <summary>
        /// 投掷道具数
        /// </summary>
        public int times
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Same rule as bout_id, so reading times before assigning it throws.
                return _times.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _times = value;
            }
        }
        
    }

    /// <summary>
    /// 请求许愿回复
    /// </summary>
    public class B2C_OPEACT_LUCK_GODDESS_EX_XUYUAN: IPBData
    {
        /// <summary>
        /// Reply descriptor cache, built the same lazy way as the request's.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo;
        private int? _bout_id;
        private int? _times;
        /// <summary>
        /// The five reply fields are nullable ints, each unset until assigned.
        /// </summary>
        private int? _baoji_multi;
        private int? _exp;
        private int? _add_exp;

    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public B2C_OPEACT_LUCK_GODDESS_EX_XUYUAN() {}
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackLuckGoddessEx";
                gs_PBMsgInfo.strMsgName = "B2C_OPEACT_LUCK_GODDESS_EX_XUYUAN";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPEACT_LUCK_GODDESS_EX_XUYUAN);
                // Fields 1 to 5 are registered in declaration order, all with the same int
                // arguments, and the first two repeat the request's numbering.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "bout_id", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "times", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "baoji_multi", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, "exp", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, "add_exp", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// 投的轮
        /// </summary>
        public int bout_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _bout_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _bout_id = value;
            }
        }
        /// <summary>
        /// 投掷道具数
        /// </summary>
        public int times
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _times.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _times = value;
            }
        }
        /// <summary>
        /// 暴击后总倍数
        /// </summary>
        public int baoji_multi
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Throws when the reply never set the multiplier, so a multiplier of 0 and an
                // absent one are not the same.
                return _baoji_multi.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _baoji_multi = value;
            }
        }
        /// <summary>
        /// 当前累计经验值
        /// </summary>
        public int exp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Holds the running total, while add_exp holds only this call's increase, and each
                // is set on its own with nothing here deriving one from the other.
                return _exp.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _exp = value;
            }
        }
        /// <summary>
        /// 新增加经验值
        /// </summary>
        public int add_exp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // As with the other getters, an unset add_exp throws instead of reading as 0.
                return _add_exp.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _add_exp = value;
            }
        }
        
    }
}

/*
 * Declares two messages, piggy for one day's entry with a day number, a gold amount and a claimed
 * flag, and LuckyCat, which holds a start time, two gold counters, a price and a list of piggy
 * entries. Each class builds its CPBMessageInfo once on first request and caches it in a static
 * field. LuckyCat's descriptor embeds piggy's by calling piggy.GetPBMsgInfo while it is being
 * built. Scalar values sit in nullable backing fields, so a getter throws when its field was never
 * assigned, while the list getter just returns null.
 */
using System.Collections.Generic;
using PBBase;
namespace PackLuckyCat
{
    /// <summary>
    /// 猪
    /// </summary>
    public class piggy: IPBData
    {
        /// <summary>
        /// Shared descriptor cache for piggy, and LuckyCat's builder also triggers its creation.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo;
        private int? _day;
        private int? _gold_num;
        /// <summary>
        /// A nullable bool, so "not yet claimed" (false) and "not set" (null) are distinct states.
        /// </summary>
        private bool? _is_reward;

    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public piggy() {}
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackLuckyCat";
                gs_PBMsgInfo.strMsgName = "piggy";
                gs_PBMsgInfo.tpCreateMsg = typeof(piggy);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "day", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "gold_num", false, false, null, typeof(int), 12, false, false));
                // The bool field takes a different type argument from the int fields but has the
                // same shape otherwise.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "is_reward", false, false, null, typeof(bool), 17, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// 天数
        /// </summary>
        public int day
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if day was never set.
                return _day.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _day = value;
            }
        }
        /// <summary>
        /// 奖励的元宝数
        /// </summary>
        public int gold_num
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _gold_num.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _gold_num = value;
            }
        }
        /// <summary>
        /// 是否已领，true为已领，false未领
        /// </summary>
        public bool is_reward
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reading an unset is_reward throws rather than returning false, so only
                // assign-then-read is valid.
                return _is_reward.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _is_reward = value;
            }
        }
        
    }

    /// <summary>
    /// 幸运猫--存钱罐
    /// </summary>
    public class LuckyCat: IPBData
    {
        /// <summary>
        /// Cache for LuckyCat's descriptor, filled on the first GetPBMsgInfo call.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// The only unsigned field in this file, so negative start times cannot be stored.
        /// </summary>
        private uint? _start_time;
        private int? _unuse_cgold;
        /// <summary>
        /// List reference, null until assigned.
        /// </summary>
        private List<piggy> _piggys;
        private int? _price;
        private int? _total_cgold;

    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LuckyCat() {}
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackLuckyCat";
                gs_PBMsgInfo.strMsgName = "LuckyCat";
                gs_PBMsgInfo.tpCreateMsg = typeof(LuckyCat);
                // The uint field is registered with typeof(uint) and its own type argument, unlike
                // the int fields below it.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "start_time", false, false, null, typeof(uint), 16, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "unuse_cgold", false, false, null, typeof(int), 12, false, false));
                // Field 3 embeds piggy's descriptor, so piggy's cache is filled first even when
                // piggy.GetPBMsgInfo was never called directly.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "piggys", true, true, piggy.GetPBMsgInfo(), typeof(List<piggy>), 21, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, "price", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, "total_cgold", false, false, null, typeof(int), 12, false, false));
                // Called only after all five fields are added, keeping the same add-then-finish
                // order.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public uint start_time
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Throws if start_time is unset.
                return _start_time.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _start_time = value;
            }
        }
        /// <summary>
        /// 还可以使用多少cgold
        /// </summary>
        public int unuse_cgold
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The getter does not relate unuse_cgold to total_cgold, and each must be assigned
                // on its own.
                return _unuse_cgold.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _unuse_cgold = value;
            }
        }
        /// <summary>
        /// 猪
        /// </summary>
        public List<piggy> piggys
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Returns the stored list itself, so edits by the caller reach the message, and
                // the result is null when nothing was assigned.
                return _piggys;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Keeps the caller's reference, without copying it.
                _piggys = value;
            }
        }
        /// <summary>
        /// 道具的档次价格
        /// </summary>
        public int price
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Throws if price was never assigned.
                return _price.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _price = value;
            }
        }
        /// <summary>
        /// 累计使用cgold
        /// </summary>
        public int total_cgold
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Same throw-on-unset rule as the other scalar getters.
                return _total_cgold.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _total_cgold = value;
            }
        }
        
    }
}

/*
 * Defines four message classes in the PackOpeActivity namespace, each implementing IPBData. Each
 * class describes its wire layout through a static, lazily built CPBMessageInfo that pairs a field
 * number and name with a CLR type. Values are stored in private nullable fields, so an instance
 * can tell an unset field from a zero one. VoucherTopMember is the row type:
 * B2C_OPE_ACTIVITY_VOUCHER_TOPLIST_GET carries a list of them and pulls in their metadata while
 * building its own. The other two classes each carry a single integer.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackOpeActivity
{
    /// <summary>
    /// Holds one row of the voucher top list, which is read as the element type of
    /// B2C_OPE_ACTIVITY_VOUCHER_TOPLIST_GET.voucher_toplist.
    /// </summary>
    public class VoucherTopMember : IPBData
    {
        /// <summary>
        /// Built once by GetPBMsgInfo and then shared by every instance of this class; it stays
        /// null until the first call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Every value-type field is nullable so "never set" stays separate from 0; the int, byte
        /// and uint properties below unwrap these with .Value.
        /// </summary>
        private int? _id;
        private string _nick;
        private int? _prof;
        private string _gang_title;
        private int? _gang_type;
        private int? _level;
        private byte? _rank;
        private uint? _pid;
        private int? _total_gold;
        private int? _oldrank;
        private int? _gang_badge_id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VoucherTopMember()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Reassigned for each field; it only carries the descriptor from its constructor to
            // AddFldInfo.
            CPBFieldInfo objCPBFieldInfo = null;
            // Lazy build: only the first call fills the table, and later calls return the cached
            // object unchanged.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GameProtocols";
                gs_PBMsgInfo.strMsgName = "VoucherTopMember";
                // Stores the concrete type so the metadata can refer back to the class it
                // describes.
                gs_PBMsgInfo.tpCreateMsg = typeof(VoucherTopMember);
                // Field numbers follow their own order (id 1, gang_title 2, level 3, nick 4, prof
                // 11), not the order of the private fields above. Keep number, name and type in
                // step with the other side of the message.
                objCPBFieldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objCPBFieldInfo);
                objCPBFieldInfo = new CPBFieldInfo(2, "gang_title", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(objCPBFieldInfo);
                objCPBFieldInfo = new CPBFieldInfo(3, "level", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objCPBFieldInfo);
                objCPBFieldInfo = new CPBFieldInfo(4, "nick", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(objCPBFieldInfo);
                objCPBFieldInfo = new CPBFieldInfo(5, "gang_type", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objCPBFieldInfo);
                objCPBFieldInfo = new CPBFieldInfo(6, "total_gold", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objCPBFieldInfo);
                objCPBFieldInfo = new CPBFieldInfo(7, "rank", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(objCPBFieldInfo);
                objCPBFieldInfo = new CPBFieldInfo(8, "pid", false, false, null, typeof(uint), 0x10, false, false);
                gs_PBMsgInfo.AddFldInfo(objCPBFieldInfo);
                objCPBFieldInfo = new CPBFieldInfo(9, "oldrank", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objCPBFieldInfo);
                // gang_badge_id and prof are the only two fields here whose fourth constructor
                // argument is true; fields 1 to 9 pass false.
                objCPBFieldInfo = new CPBFieldInfo(10, "gang_badge_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objCPBFieldInfo);
                objCPBFieldInfo = new CPBFieldInfo(11, "prof", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objCPBFieldInfo);
                // Called after all AddFldInfo calls, so fields added after this line would not
                // take part in that finishing step.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            // Returns the same instance on every call after the first.
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Reading id before it has been set throws InvalidOperationException, because the getter
        /// unwraps the Nullable with .Value. The same holds for prof, gang_type, level, rank, pid
        /// and total_gold.
        /// </summary>
        public int id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._id = new int?(value);
            }
        }

        /// <summary>
        /// Reference-type properties need no unwrapping; an unset nick or gang_title simply reads
        /// as null.
        /// </summary>
        public string nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._nick;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._nick = value;
            }
        }

        /// <summary>
        /// prof is exposed as a plain int even though it shares the fourth-argument-true flag with
        /// gang_badge_id. Callers must know it was set before reading it.
        /// </summary>
        public int prof
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._prof.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._prof = new int?(value);
            }
        }

        public string gang_title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._gang_title;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._gang_title = value;
            }
        }

        public int gang_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._gang_type.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._gang_type = new int?(value);
            }
        }

        public int level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._level.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._level = new int?(value);
            }
        }

        /// <summary>
        /// rank is stored as a byte, so assigning it takes a value from 0 to 255, and it is
        /// described with typeof(byte) at field 7.
        /// </summary>
        public byte rank
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._rank.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._rank = new byte?(value);
            }
        }

        public uint pid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._pid.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._pid = new uint?(value);
            }
        }

        public int total_gold
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._total_gold.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._total_gold = new int?(value);
            }
        }

        /// <summary>
        /// oldrank is exposed as int? rather than unwrapped, so callers can test it for null
        /// without risking an exception.
        /// </summary>
        public int? oldrank
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._oldrank;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._oldrank = value;
            }
        }

        /// <summary>
        /// Like oldrank, the nullable is passed through as is; a null here means the value was
        /// never assigned.
        /// </summary>
        public int? gang_badge_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._gang_badge_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._gang_badge_id = value;
            }
        }
    }

    /// <summary>
    /// Carries one integer, last_updated; the class has its own static metadata cache, separate
    /// from every other class here.
    /// </summary>
    public class C2B_OPE_ACTIVITY_VOUCHER_TOPLIST_GET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Left null until assigned; reading last_updated before that throws
        /// InvalidOperationException.
        /// </summary>
        private int? _last_updated;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_OPE_ACTIVITY_VOUCHER_TOPLIST_GET()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo objCPBFieldInfo = null;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GameProtocols";
                gs_PBMsgInfo.strMsgName = "C2B_OPE_ACTIVITY_VOUCHER_TOPLIST_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_OPE_ACTIVITY_VOUCHER_TOPLIST_GET);
                // Only field 1 is registered, so this message's table holds a single entry.
                objCPBFieldInfo = new CPBFieldInfo(1, "last_updated", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objCPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int last_updated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._last_updated.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._last_updated = new int?(value);
            }
        }
    }

    /// <summary>
    /// Pairs last_updated with a list of VoucherTopMember rows, so its metadata depends on
    /// VoucherTopMember's.
    /// </summary>
    public class B2C_OPE_ACTIVITY_VOUCHER_TOPLIST_GET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _last_updated;
        /// <summary>
        /// Not created in the constructor, so voucher_toplist reads as null until something assigns
        /// a list.
        /// </summary>
        private List<VoucherTopMember> _voucher_toplist;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_OPE_ACTIVITY_VOUCHER_TOPLIST_GET()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo objCPBFieldInfo = null;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GameProtocols";
                gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_VOUCHER_TOPLIST_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_VOUCHER_TOPLIST_GET);
                objCPBFieldInfo = new CPBFieldInfo(1, "last_updated", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objCPBFieldInfo);
                // Calling VoucherTopMember.GetPBMsgInfo() here builds the row metadata first, if
                // it does not exist yet, and hands it over as the element description. The first
                // two booleans are true only on this field, the single list-typed field in the
                // file.
                objCPBFieldInfo = new CPBFieldInfo(2, "voucher_toplist", true, true, VoucherTopMember.GetPBMsgInfo(), typeof(List<VoucherTopMember>), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(objCPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int last_updated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._last_updated.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._last_updated = new int?(value);
            }
        }

        /// <summary>
        /// Returns and stores the list reference itself, so edits to the returned list change this
        /// message's content.
        /// </summary>
        public List<VoucherTopMember> voucher_toplist
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._voucher_toplist;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._voucher_toplist = value;
            }
        }
    }

    /// <summary>
    /// Carries a single integer, vtop_my_total, under field number 1.
    /// </summary>
    public class B2C_OPE_ACTIVITY_VTOP_MY_TOTAL_GOLD : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _vtop_my_total;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_OPE_ACTIVITY_VTOP_MY_TOTAL_GOLD()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo objCPBFieldInfo = null;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GameProtocols";
                gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_VTOP_MY_TOTAL_GOLD";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_VTOP_MY_TOTAL_GOLD);
                objCPBFieldInfo = new CPBFieldInfo(1, "vtop_my_total", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objCPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int vtop_my_total
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if vtop_my_total has not been set, since the
                // getter unwraps with .Value.
                return this._vtop_my_total.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._vtop_my_total = new int?(value);
            }
        }
    }
}

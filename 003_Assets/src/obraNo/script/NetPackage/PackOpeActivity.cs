/*
 * Defines message classes for operating-activity data, each implementing IPBData with typed
 * properties over nullable backing fields. On its first GetPBMsgInfo call, each class builds one
 * static CPBMessageInfo. That object records the type to create, the message and package names,
 * and each field's number, name, element type and byte code, and is then sealed with
 * AddFldInfoFinished. Later calls return the cached object. The list response embeds
 * ConsumeTopMember entries, so while its descriptor is being built it asks ConsumeTopMember for
 * that class's descriptor. Value-type properties read through .Value, so reading a field that was
 * never set throws.
 */
using System;
using System.Collections.Generic;
using PBBase;
using UnityEngine;
namespace PackOpeActivity
{
    /// <summary>
    /// Holds two integers, a total and a rank, described as fields 1 and 2 with the Int32 type and
    /// byte code 12.
    /// </summary>
    public class B2C_OPE_ACTIVITY_GOLD_EGG_TOP_MY_TOTAL_SCORE : IPBData
    {
        public B2C_OPE_ACTIVITY_GOLD_EGG_TOP_MY_TOTAL_SCORE() { }
        /// <summary>
        /// The getter returns _goldegg_top_my_total.Value, which throws InvalidOperationException
        /// when nothing has been assigned; the setter stores any int, including 0.
        /// </summary>
        public int goldegg_top_my_total { set { this._goldegg_top_my_total = value; } get { return this._goldegg_top_my_total.Value; } }
        public int rank { set { this._rank = value; } get { return this._rank.Value; } }
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Builds the descriptor only when gs_PBMsgInfo is null, so field info is added once per
        /// type and every caller shares the same object.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo FldInfo;
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_GOLD_EGG_TOP_MY_TOTAL_SCORE);
                gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_GOLD_EGG_TOP_MY_TOTAL_SCORE";
                gs_PBMsgInfo.strPkgName = "PackOpeActivity";
                FldInfo = new CPBFieldInfo(1, "goldegg_top_my_total", false, false, null, typeof(Int32), (byte)12);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(2, "rank", false, false, null, typeof(Int32), (byte)12);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                // Marks the field list complete; any new field must be added with AddFldInfo
                // before this call.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Null marks a field not yet assigned; the public int property hides that by calling
        /// .Value.
        /// </summary>
        private Nullable<Int32> _goldegg_top_my_total;
        private Nullable<Int32> _rank;
    }
    /// <summary>
    /// One ranked entry in the consume list, carried inside
    /// B2C_OPE_ACTIVITY_CONSUME_TOPLIST_GET.consume_toplist.
    /// </summary>
    public class ConsumeTopMember : IPBData
    {
        public ConsumeTopMember() { }
        public int id { set { this._id = value; } get { return this._id.Value; } }
        public string nick { set { this._nick = value; } get { return this._nick; } }
        public int prof { set { this._prof = value; } get { return this._prof.Value; } }
        public string gang_title { set { this._gang_title = value; } get { return this._gang_title; } }
        public int gang_type { set { this._gang_type = value; } get { return this._gang_type.Value; } }
        /// <summary>
        /// rank is a byte, so values run from 0 to 255, and its descriptor uses Byte with code 14
        /// rather than Int32 with 12.
        /// </summary>
        public byte rank { set { this._rank = value; } get { return this._rank.Value; } }
        public int total_gold { set { this._total_gold = value; } get { return this._total_gold.Value; } }
        /// <summary>
        /// oldrank and gang_badge_id expose the Nullable directly, so reading them when unset gives
        /// null instead of throwing; their descriptors pass true as the second flag, unlike the
        /// other fields in this class.
        /// </summary>
        public Nullable<Int32> oldrank { set { this._oldrank = value; } get { return this._oldrank; } }
        public Nullable<Int32> gang_badge_id { set { this._gang_badge_id = value; } get { return this._gang_badge_id; } }
        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo FldInfo;
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(ConsumeTopMember);
                gs_PBMsgInfo.strMsgName = "ConsumeTopMember";
                gs_PBMsgInfo.strPkgName = "PackOpeActivity";
                FldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(Int32), (byte)12);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(2, "nick", false, false, null, typeof(String), (byte)20);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(3, "prof", false, false, null, typeof(Int32), (byte)12);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(4, "gang_title", false, false, null, typeof(String), (byte)20);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(5, "gang_type", false, false, null, typeof(Int32), (byte)12);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                // Field numbers jump from 5 to 7 and from 7 to 9, so numbers come from this list
                // and not from position; a new field needs a number not already used here.
                FldInfo = new CPBFieldInfo(7, "rank", false, false, null, typeof(Byte), (byte)14);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(9, "total_gold", false, false, null, typeof(Int32), (byte)12);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(10, "oldrank", false, true, null, typeof(Int32), (byte)12);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(11, "gang_badge_id", false, true, null, typeof(Int32), (byte)12);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private Nullable<Int32> _id;
        private string _nick;
        private Nullable<Int32> _prof;
        private string _gang_title;
        private Nullable<Int32> _gang_type;
        private Nullable<byte> _rank;
        private Nullable<Int32> _total_gold;
        private Nullable<Int32> _oldrank;
        private Nullable<Int32> _gang_badge_id;
    }
    /// <summary>
    /// Request carrying one integer, last_updated, as field 1.
    /// </summary>
    public class C2B_OPE_ACTIVITY_CONSUME_TOPLIST_GET : IPBData
    {
        public C2B_OPE_ACTIVITY_CONSUME_TOPLIST_GET() { }
        /// <summary>
        /// Like the other value-type properties, reading this before assigning it throws.
        /// </summary>
        public int last_updated { set { this._last_updated = value; } get { return this._last_updated.Value; } }
        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo FldInfo;
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_OPE_ACTIVITY_CONSUME_TOPLIST_GET);
                gs_PBMsgInfo.strMsgName = "C2B_OPE_ACTIVITY_CONSUME_TOPLIST_GET";
                gs_PBMsgInfo.strPkgName = "PackOpeActivity";
                FldInfo = new CPBFieldInfo(1, "last_updated", false, false, null, typeof(Int32), (byte)12);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private Nullable<Int32> _last_updated;
    }
    /// <summary>
    /// Response holding a list of ConsumeTopMember entries plus three integers.
    /// </summary>
    public class B2C_OPE_ACTIVITY_CONSUME_TOPLIST_GET : IPBData
    {
        public B2C_OPE_ACTIVITY_CONSUME_TOPLIST_GET() { }
        public int last_updated { set { this._last_updated = value; } get { return this._last_updated.Value; } }
        /// <summary>
        /// The list is stored by reference; it stays null until assigned, and the getter then
        /// returns null rather than an empty list.
        /// </summary>
        public List<ConsumeTopMember> consume_toplist { set { this._consume_toplist = value; } get { return this._consume_toplist; } }
        public int toplist_max_rank { set { this._toplist_max_rank = value; } get { return this._toplist_max_rank.Value; } }
        public int up_interval { set { this._up_interval = value; } get { return this._up_interval.Value; } }
        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo FldInfo;
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_CONSUME_TOPLIST_GET);
                gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_CONSUME_TOPLIST_GET";
                gs_PBMsgInfo.strPkgName = "PackOpeActivity";
                FldInfo = new CPBFieldInfo(1, "last_updated", false, false, null, typeof(Int32), (byte)12);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                // The list field sets both flags true, passes ConsumeTopMember's descriptor as the
                // element description and uses code 21; calling ConsumeTopMember.GetPBMsgInfo()
                // here builds that descriptor first if it does not exist yet.
                FldInfo = new CPBFieldInfo(2, "consume_toplist", true, true, ConsumeTopMember.GetPBMsgInfo(), typeof(List<ConsumeTopMember>), (byte)21);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(3, "toplist_max_rank", false, false, null, typeof(Int32), (byte)12);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(4, "up_interval", false, false, null, typeof(Int32), (byte)12);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private Nullable<Int32> _last_updated;
        private List<ConsumeTopMember> _consume_toplist;
        private Nullable<Int32> _toplist_max_rank;
        private Nullable<Int32> _up_interval;
    }
    /// <summary>
    /// Single-integer message holding ctop_my_total as field 1.
    /// </summary>
    public class B2C_OPE_ACTIVITY_CTOP_MY_TOTAL_GOLD : IPBData
    {
        public B2C_OPE_ACTIVITY_CTOP_MY_TOTAL_GOLD() { }
        public int ctop_my_total { set { this._ctop_my_total = value; } get { return this._ctop_my_total.Value; } }
        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo FldInfo;
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_CTOP_MY_TOTAL_GOLD);
                gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_CTOP_MY_TOTAL_GOLD";
                gs_PBMsgInfo.strPkgName = "PackOpeActivity";
                FldInfo = new CPBFieldInfo(1, "ctop_my_total", false, false, null, typeof(Int32), (byte)12);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Stays null until ctop_my_total is set, which is why the getter throws on an unset read.
        /// </summary>
        private Nullable<Int32> _ctop_my_total;
    }
}

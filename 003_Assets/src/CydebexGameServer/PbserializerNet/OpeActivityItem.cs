/*
 * Describes one record of a serialised message as typed, nullable properties, with a shared schema
 * object that lists the 41 wire fields by number, name and type. GetPBMsgInfo builds that schema
 * on its first call, stores it in the static gs_PBMsgInfo and returns the same instance on later
 * calls. While building, it asks OpeActRandRewardGroup and LuckGoddessConf for their schemas to
 * describe the nested list fields. Each instance holds its values in private nullable fields,
 * which all start null, so a field that has never been set reads as null. The five fields exposed
 * as plain int are the exception and throw when read before being set.
 */
using System;
using System.Collections.Generic;
using PBBase;
namespace PackOpeActivity
{
    /// <summary>
    /// Implements IPBData and pairs the static schema from GetPBMsgInfo with per-instance values.
    /// Every property reads and writes its own backing field only. No property touches the schema
    /// or any other field, so setting one value never changes another.
    /// </summary>
    public class OpeActivityItem : IPBData
    {
        #region declare attribute
        /// <summary>
        /// Shared by all instances and null until the first GetPBMsgInfo call fills it; after that
        /// it always holds the one schema object built there.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// The five backing fields for id, activity_id, activity_item_sort_id, c__stime_sec and
        /// c__etime_sec are nullable, but their properties expose plain int through .Value. Reading
        /// one of them before it is set therefore throws InvalidOperationException instead of
        /// returning null or 0.
        /// </summary>
        private int? _id;
        private int? _activity_id;
        private int? _activity_item_sort_id;
        /// <summary>
        /// From here the nullable numeric fields are passed through unchanged by their properties,
        /// so null stays distinguishable from a stored 0 for callers.
        /// </summary>
        private int? _order_by;
        private int? _character_level_min;
        private int? _character_level_max;
        private int? _exchange_cond_sort_id;
        private int? _exchange_special_cond_sort_id;
        private int? _exchange_reward_sort_id;
        private int? _special_limit_min;
        private int? _special_limit_max;
        private int? _consume_num;
        private int? _charge_num;
        private int? _ext_value1;
        private int? _ext_value2;
        private int? _get_ch_num;
        private int? _eday_exh_times;
        private int? _act_exh_times;
        /// <summary>
        /// Registered in the schema as byte with PBDT_UINT8, so it holds values 0 to 255;
        /// is_early_show, is_no_redflag and is_limit_lev_show follow the same pattern.
        /// </summary>
        private byte? _is_input_num;
        private int? _c__stime_sec;
        private int? _c__etime_sec;
        private int? _c__voucher_stime;
        private int? _c__voucher_etime;
        /// <summary>
        /// String fields are plain references with no default, so they start as null rather than an
        /// empty string, and the properties pass null through.
        /// </summary>
        private string _reward_equip_ids;
        private string _reward_equip_nums;
        private string _need_equip_ids;
        private string _need_equip_nums;
        /// <summary>
        /// Not initialised by the constructor, so the list is null until a caller or the serialiser
        /// assigns one; code that adds items must create the list first.
        /// </summary>
        private List<OpeActRandRewardGroup> _arr_rand_reward_equips;
        private int? _c__reach_etime_sec;
        private int? _ext_value3;
        private string _ext_value4;
        private byte? _is_early_show;
        /// <summary>
        /// This and _c__luck_goddess_ex_confs both hold LuckGoddessConf items but are separate
        /// lists under schema numbers 37 and 44.
        /// </summary>
        private List<LuckGoddessConf> _c__luck_goddess_confs;
        private byte? _is_no_redflag;
        private string _ext_value5;
        private string _ext_value6;
        private int? _pre_act_item_id;
        private byte? _is_limit_lev_show;
        private int? _vip_limit;
        private List<LuckGoddessConf> _c__luck_goddess_ex_confs;

        /// <summary>
        /// Leaves every backing field null, so a new instance has no values set and the five
        /// plain-int properties throw until they are assigned.
        /// </summary>
        public OpeActivityItem()
        {
        }
        #region function PBConstructor

        /// <summary>
        /// Returns the schema shared by every OpeActivityItem. Only the first call builds it,
        /// registering one CPBFieldInfo per wire field in ascending field-number order and then
        /// calling AddFldInfoFinished. Later calls skip the block and return the cached object, so
        /// changes made to the returned object are seen by all later callers.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The null check is the only guard on the build, so the registration block and
            // AddFldInfoFinished run only while gs_PBMsgInfo is still null.
            if (gs_PBMsgInfo==null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // The package and message names, together with tpCreateMsg below, are stored on
                // the schema object and read by code that works with the schema.
                gs_PBMsgInfo.strPkgName = "PACKAGE_NAME";
                gs_PBMsgInfo.strMsgName = "OpeActivityItem";
                // Records the concrete type to create for this message, tying the schema back to
                // this class.
                gs_PBMsgInfo.tpCreateMsg = typeof(OpeActivityItem);
				// One local is reused for every field: each assignment builds a new CPBFieldInfo,
				// which is added before the next one replaces the reference.
				CPBFieldInfo info;
                // The third boolean argument is false only for fields 1, 2, 3, 22 and 23, the same
                // five whose properties expose plain int; every other field passes true.
                info = new CPBFieldInfo(1, "id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "activity_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(3, "activity_item_sort_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // Field numbers are not contiguous: 14, 17 and 29 are never registered, so a
                // field's number and its position in this sequence differ after 13.
                info = new CPBFieldInfo(4, "order_by", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(5, "character_level_min", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(6, "character_level_max", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(7, "exchange_cond_sort_id", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(8, "exchange_special_cond_sort_id", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(9, "exchange_reward_sort_id", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(10, "special_limit_min", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(11, "special_limit_max", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(12, "consume_num", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(13, "charge_num", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // Numbering resumes at 15 after 13; ext_value1 and ext_value2 take 15 and 16.
                info = new CPBFieldInfo(15, "ext_value1", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(16, "ext_value2", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // Numbering skips 17; the next registered number is 18.
                info = new CPBFieldInfo(18, "get_ch_num", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(19, "eday_exh_times", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(20, "act_exh_times", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // The first field registered as byte with PBDT_UINT8 instead of Int32 with
                // PBDT_INT32; the CLR type and the data-type code are passed as a pair on every
                // call.
                info = new CPBFieldInfo(21, "is_input_num", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // Fields 22 and 23 use false as the third boolean, like fields 1 to 3, matching
                // the plain-int c__stime_sec and c__etime_sec properties.
                info = new CPBFieldInfo(22, "c__stime_sec", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(23, "c__etime_sec", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(24, "FIELD_24_NAME", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(25, "c__voucher_stime", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(26, "c__voucher_etime", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // String fields pass typeof(string) with PBDT_STRING; numbers 27, 28, 30 and 31
                // are registered here, with 29 skipped.
                info = new CPBFieldInfo(27, "reward_equip_ids", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(28, "reward_equip_nums", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(30, "need_equip_ids", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(31, "need_equip_nums", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // One of the three registrations that pass true as the second boolean, together
                // with 37 and 44, and the only kind that passes a nested schema and a List type
                // with PBDT_MESSAGE. The nested schema comes from calling
                // OpeActRandRewardGroup.GetPBMsgInfo while this schema is still being built.
                info = new CPBFieldInfo(32, "arr_rand_reward_equips", true, true, OpeActRandRewardGroup.GetPBMsgInfo(), typeof(List<OpeActRandRewardGroup>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(33, "c__reach_etime_sec", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(34, "ext_value3", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(35, "ext_value4", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(36, "is_early_show", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // Field 37 takes its nested schema from LuckGoddessConf.GetPBMsgInfo; field 44
                // below calls the same method again for a second list of the same item type.
                info = new CPBFieldInfo(37, "c__luck_goddess_confs", true, true, LuckGoddessConf.GetPBMsgInfo(), typeof(List<LuckGoddessConf>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(38, "is_no_redflag", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(39, "ext_value5", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(40, "ext_value6", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(41, "pre_act_item_id", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(42, "is_limit_lev_show", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(43, "vip_limit", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // The last field registered; its number, 44, is the highest in this message.
                info = new CPBFieldInfo(44, "c__luck_goddess_ex_confs", true, true, LuckGoddessConf.GetPBMsgInfo(), typeof(List<LuckGoddessConf>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // Called once, after every AddFldInfo, as the last step of the first build.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            // Reached on every call, returning the object built above or the one cached by an
            // earlier call.
            return gs_PBMsgInfo;
        }
        #endregion
        #endregion
        #region function attribute

        /// <summary>
        /// Returns _id.Value, so a read before any assignment throws, while the setter stores the
        /// int wrapped as a non-null value.
        /// </summary>
        public int id
        {
            // The same .Value read is used in activity_id, activity_item_sort_id, c__stime_sec and
            // c__etime_sec.
            get { return _id.Value; } 
            set{ _id = value; }
        }

        public int activity_id
        {
            get { return _activity_id.Value; } 
            set{ _activity_id = value; }
        }
        public int activity_item_sort_id
        {
            get { return _activity_item_sort_id.Value; } 
            set{ _activity_item_sort_id = value; }
        }

        /// <summary>
        /// Exposes int? directly, so a caller can store null as well as a number, and a new
        /// instance returns null.
        /// </summary>
        public int? order_by
        {
            get { return _order_by; } 
            set{ _order_by = value; }
        }
        public int? character_level_min
        {
            get { return _character_level_min; } 
            set{ _character_level_min = value; }
        }
        public int? character_level_max
        {
            get { return _character_level_max; } 
            set{ _character_level_max = value; }
        }
        public int? exchange_cond_sort_id
        {
            get { return _exchange_cond_sort_id; } 
            set{ _exchange_cond_sort_id = value; }
        }
        public int? exchange_special_cond_sort_id
        {
            get { return _exchange_special_cond_sort_id; } 
            set{ _exchange_special_cond_sort_id = value; }
        }
        public int? exchange_reward_sort_id
        {
            get { return _exchange_reward_sort_id; } 
            set{ _exchange_reward_sort_id = value; }
        }
        public int? special_limit_min
        {
            get { return _special_limit_min; } 
            set{ _special_limit_min = value; }
        }
        public int? special_limit_max
        {
            get { return _special_limit_max; } 
            set{ _special_limit_max = value; }
        }
        public int? consume_num
        {
            get { return _consume_num; } 
            set{ _consume_num = value; }
        }
        public int? charge_num
        {
            get { return _charge_num; } 
            set{ _charge_num = value; }
        }
        public int? ext_value1
        {
            get { return _ext_value1; } 
            set{ _ext_value1 = value; }
        }
        public int? ext_value2
        {
            get { return _ext_value2; } 
            set{ _ext_value2 = value; }
        }
        public int? get_ch_num
        {
            get { return _get_ch_num; } 
            set{ _get_ch_num = value; }
        }
        public int? eday_exh_times
        {
            get { return _eday_exh_times; } 
            set{ _eday_exh_times = value; }
        }
        public int? act_exh_times
        {
            get { return _act_exh_times; } 
            set{ _act_exh_times = value; }
        }
        /// <summary>
        /// Setting null clears the value; setting 0 stores a present zero, and callers can tell the
        /// two apart through HasValue.
        /// </summary>
        public byte? is_input_num
        {
            get { return _is_input_num; } 
            set{ _is_input_num = value; }
        }
        /// <summary>
        /// Unlike the voucher and reach time properties, which are int?, this one and c__etime_sec
        /// return plain int and throw when unset.
        /// </summary>
        public int c__stime_sec
        {
            get { return _c__stime_sec.Value; } 
            set{ _c__stime_sec = value; }
        }
        public int c__etime_sec
        {
            get { return _c__etime_sec.Value; } 
            set{ _c__etime_sec = value; }
        }
        public int? c__voucher_stime
        {
            get { return _c__voucher_stime; } 
            set{ _c__voucher_stime = value; }
        }
        public int? c__voucher_etime
        {
            get { return _c__voucher_etime; } 
            set{ _c__voucher_etime = value; }
        }
        /// <summary>
        /// Returns whatever reference was last assigned, including null; the setter does no parsing
        /// or checking of the string content.
        /// </summary>
        public string reward_equip_ids
        {
            get { return _reward_equip_ids; } 
            set{ _reward_equip_ids = value; }
        }
        public string reward_equip_nums
        {
            get { return _reward_equip_nums; } 
            set{ _reward_equip_nums = value; }
        }
        public string need_equip_ids
        {
            get { return _need_equip_ids; } 
            set{ _need_equip_ids = value; }
        }
        public string need_equip_nums
        {
            get { return _need_equip_nums; } 
            set{ _need_equip_nums = value; }
        }
        /// <summary>
        /// The getter returns the stored list reference itself, so changes a caller makes to the
        /// returned list appear in this instance.
        /// </summary>
        public List<OpeActRandRewardGroup> arr_rand_reward_equips
        {
            get { return _arr_rand_reward_equips; } 
            set{ _arr_rand_reward_equips = value; }
        }
        public int? c__reach_etime_sec
        {
            get { return _c__reach_etime_sec; } 
            set{ _c__reach_etime_sec = value; }
        }
        public int? ext_value3
        {
            get { return _ext_value3; } 
            set{ _ext_value3 = value; }
        }
        public string ext_value4
        {
            get { return _ext_value4; } 
            set{ _ext_value4 = value; }
        }
        public byte? is_early_show
        {
            get { return _is_early_show; } 
            set{ _is_early_show = value; }
        }
        /// <summary>
        /// Shares the LuckGoddessConf item type with c__luck_goddess_ex_confs but uses a separate
        /// backing field, so assigning one list leaves the other unchanged.
        /// </summary>
        public List<LuckGoddessConf> c__luck_goddess_confs
        {
            get { return _c__luck_goddess_confs; } 
            set{ _c__luck_goddess_confs = value; }
        }
        public byte? is_no_redflag
        {
            get { return _is_no_redflag; } 
            set{ _is_no_redflag = value; }
        }
        public string ext_value5
        {
            get { return _ext_value5; } 
            set{ _ext_value5 = value; }
        }
        public string ext_value6
        {
            get { return _ext_value6; } 
            set{ _ext_value6 = value; }
        }
        public int? pre_act_item_id
        {
            get { return _pre_act_item_id; } 
            set{ _pre_act_item_id = value; }
        }
        public byte? is_limit_lev_show
        {
            get { return _is_limit_lev_show; } 
            set{ _is_limit_lev_show = value; }
        }
        /// <summary>
        /// A nullable int like the other optional numbers; a new instance returns null.
        /// </summary>
        public int? vip_limit
        {
            get{ return _vip_limit; }
            set{ _vip_limit = value; }
        }
        /// <summary>
        /// The last property; it maps to schema field 44, and like the other lists it returns the
        /// stored reference, which is null until assigned.
        /// </summary>
        public List<LuckGoddessConf> c__luck_goddess_ex_confs
        {
            get { return _c__luck_goddess_ex_confs; } 
            set{ _c__luck_goddess_ex_confs = value; }
        }

        #endregion
    }
}

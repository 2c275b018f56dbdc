/*
 * Defines six message classes that implement PBBase.IPBData, each pairing typed properties with a
 * per-class CPBMessageInfo that describes those properties to the PBBase layer. Each GetPBMsgInfo
 * sets a package name, a message name and the class type. It then registers one CPBFieldInfo per
 * property in numbered order, calls AddFldInfoFinished, and caches the result in a static field.
 * OpeActGlobalRankDef holds a list of OpeActGlobalEquipInfo, so building its descriptor also
 * builds the equip descriptor. Value-type properties sit on nullable backing fields, so reading
 * one before it is set throws.
 */
using System.Collections.Generic;

namespace PackOpeActivity
{
    #region B2C_OPE_ACTIVITY_GTOP_VOUCHER_TOP_ONE
    /// <summary>
    /// Carries a string and an unsigned integer; its descriptor registers ch_nick as field 1 of
    /// type string and expire_time as field 2 of type uint.
    /// </summary>
    public class B2C_OPE_ACTIVITY_GTOP_VOUCHER_TOP_ONE : global::PBBase.IPBData
    {

        #region 构造函数
        public B2C_OPE_ACTIVITY_GTOP_VOUCHER_TOP_ONE()
        {
        }
        #endregion

        #region 实例属性
        /// <summary>
        /// Unlike the numeric properties, this reference field simply returns null when it was
        /// never set.
        /// </summary>
        string _ch_nick;
        public string ch_nick
        {
            get { return _ch_nick; }
            set { _ch_nick = value; }
        }

        /// <summary>
        /// Stays null until the setter runs; the getter reads .Value, so reading expire_time on a
        /// fresh instance throws InvalidOperationException instead of returning 0.
        /// </summary>
        uint? _expire_time;
        public uint expire_time
        {
            get { return _expire_time.Value; }
            set { _expire_time = value; }
        }
        #endregion

        #region IPBData接口函数

        #region 静态属性
        /// <summary>
        /// Shared by all instances of the class and built on the first GetPBMsgInfo call; later
        /// calls return this same object.
        /// </summary>
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;
        #endregion

        #region 取消息协议名字空间
        /// <summary>
        /// Builds the descriptor only while the cached one is null. The steps keep a fixed order:
        /// header values, then each AddFldInfo in rising field number, then AddFldInfoFinished just
        /// before the object is returned.
        /// </summary>
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            global::PBBase.CPBFieldInfo tmpFldInfo;  //总表临时指针
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                // The same argument, 135318, is passed for the package name in all six classes, so
                // they share one package name; only the message name argument differs from class
                // to class.
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(135318);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(141396);
                // Records this class itself as the type the descriptor belongs to.
                gs_PBMsgInfo.tpCreateMsg = typeof(global::PackOpeActivity.B2C_OPE_ACTIVITY_GTOP_VOUCHER_TOP_ONE);

                // The type argument must match the property it describes: string here, uint for
                // field 2 below. Across this file the argument after the type is 20 with string,
                // 16 with uint, 12 with int and 21 with the list field.
                tmpFldInfo = new global::PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(141474), false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                tmpFldInfo = new global::PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33826), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                // Called once, after the last field is added; any new field has to be registered
                // above this call.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

        #endregion

    }
    #endregion

    #region C2B_OPE_ACTIVITY_GTOP_CONSUME_MY_GOLD
    /// <summary>
    /// Has no properties; its descriptor carries only the package name, the message name and the
    /// type.
    /// </summary>
    public class C2B_OPE_ACTIVITY_GTOP_CONSUME_MY_GOLD : global::PBBase.IPBData
    {

        #region 构造函数
        public C2B_OPE_ACTIVITY_GTOP_CONSUME_MY_GOLD()
        {
        }
        #endregion

        #region IPBData接口函数

        #region 静态属性
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;
        #endregion

        #region 取消息协议名字空间
        /// <summary>
        /// Declares no tmpFldInfo and goes straight from the header values to AddFldInfoFinished,
        /// so this message has zero fields.
        /// </summary>
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(135318);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(141492);
                gs_PBMsgInfo.tpCreateMsg = typeof(global::PackOpeActivity.C2B_OPE_ACTIVITY_GTOP_CONSUME_MY_GOLD);

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

        #endregion

    }
    #endregion

    #region B2C_OPE_ACTIVITY_GTOP_CONSUME_MY_GOLD
    /// <summary>
    /// Holds a single signed integer, my_total, described as field 1 with typeof(int).
    /// </summary>
    public class B2C_OPE_ACTIVITY_GTOP_CONSUME_MY_GOLD : global::PBBase.IPBData
    {

        #region 构造函数
        public B2C_OPE_ACTIVITY_GTOP_CONSUME_MY_GOLD()
        {
        }
        #endregion

        #region 实例属性
        /// <summary>
        /// Reading my_total before it is assigned throws, since the getter unwraps the nullable
        /// with .Value.
        /// </summary>
        int? _my_total;
        public int my_total
        {
            get { return _my_total.Value; }
            set { _my_total = value; }
        }
        #endregion

        #region IPBData接口函数

        #region 静态属性
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;
        #endregion

        #region 取消息协议名字空间
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            global::PBBase.CPBFieldInfo tmpFldInfo;  //总表临时指针
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(135318);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(141570);
                gs_PBMsgInfo.tpCreateMsg = typeof(global::PackOpeActivity.B2C_OPE_ACTIVITY_GTOP_CONSUME_MY_GOLD);

                tmpFldInfo = new global::PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(141298), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

        #endregion

    }
    #endregion

    #region C2B_OPE_ACTIVITY_GTOP_AWARD_CONFIG
    /// <summary>
    /// Holds only sort_id, registered as field 1 of type int.
    /// </summary>
    public class C2B_OPE_ACTIVITY_GTOP_AWARD_CONFIG : global::PBBase.IPBData
    {

        #region 构造函数
        public C2B_OPE_ACTIVITY_GTOP_AWARD_CONFIG()
        {
        }
        #endregion

        #region 实例属性
        int? _sort_id;
        public int sort_id
        {
            get { return _sort_id.Value; }
            set { _sort_id = value; }
        }
        #endregion

        #region IPBData接口函数

        #region 静态属性
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;
        #endregion

        #region 取消息协议名字空间
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            global::PBBase.CPBFieldInfo tmpFldInfo;  //总表临时指针
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(135318);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(141648);
                gs_PBMsgInfo.tpCreateMsg = typeof(global::PackOpeActivity.C2B_OPE_ACTIVITY_GTOP_AWARD_CONFIG);

                // This argument, 20172, is also passed for field 2 of OpeActGlobalRankDef, whose
                // property is likewise named sort_id.
                tmpFldInfo = new global::PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20172), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

        #endregion

    }
    #endregion

    #region OpeActGlobalEquipInfo
    /// <summary>
    /// Pairs two integers, equip_id and equip_num; instances of this class are the elements of
    /// OpeActGlobalRankDef.equips.
    /// </summary>
    public class OpeActGlobalEquipInfo : global::PBBase.IPBData
    {

        #region 构造函数
        public OpeActGlobalEquipInfo()
        {
        }
        #endregion

        #region 实例属性
        int? _equip_id;
        public int equip_id
        {
            get { return _equip_id.Value; }
            set { _equip_id = value; }
        }

        /// <summary>
        /// Like equip_id, it must be set before it is read, or the getter throws.
        /// </summary>
        int? _equip_num;
        public int equip_num
        {
            get { return _equip_num.Value; }
            set { _equip_num = value; }
        }
        #endregion

        #region IPBData接口函数

        #region 静态属性
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;
        #endregion

        #region 取消息协议名字空间
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            global::PBBase.CPBFieldInfo tmpFldInfo;  //总表临时指针
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(135318);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(141720);
                gs_PBMsgInfo.tpCreateMsg = typeof(global::PackOpeActivity.OpeActGlobalEquipInfo);

                tmpFldInfo = new global::PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16634), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                tmpFldInfo = new global::PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16654), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

        #endregion

    }
    #endregion

    #region OpeActGlobalRankDef
    /// <summary>
    /// Groups four integers, a title string and a list of OpeActGlobalEquipInfo; its descriptor
    /// registers them as fields 1 to 6 in the order the properties are declared.
    /// </summary>
    public class OpeActGlobalRankDef : global::PBBase.IPBData
    {

        #region 构造函数
        public OpeActGlobalRankDef()
        {
        }
        #endregion

        #region 实例属性
        int? _id;
        public int id
        {
            get { return _id.Value; }
            set { _id = value; }
        }

        int? _sort_id;
        public int sort_id
        {
            get { return _sort_id.Value; }
            set { _sort_id = value; }
        }

        /// <summary>
        /// rank_begin and rank_end are separate nullable ints; each must be set before reading, and
        /// the class places no relation between them.
        /// </summary>
        int? _rank_begin;
        public int rank_begin
        {
            get { return _rank_begin.Value; }
            set { _rank_begin = value; }
        }

        int? _rank_end;
        public int rank_end
        {
            get { return _rank_end.Value; }
            set { _rank_end = value; }
        }

        string _title;
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Held as a plain reference: it is null until a list is assigned, and the setter keeps the
        /// caller's list object itself.
        /// </summary>
        List<global::PackOpeActivity.OpeActGlobalEquipInfo> _equips;
        public List<global::PackOpeActivity.OpeActGlobalEquipInfo> equips
        {
            get { return _equips; }
            set { _equips = value; }
        }
        #endregion

        #region IPBData接口函数

        #region 静态属性
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;
        #endregion

        #region 取消息协议名字空间
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            global::PBBase.CPBFieldInfo tmpFldInfo;  //总表临时指针
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(135318);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(141766);
                gs_PBMsgInfo.tpCreateMsg = typeof(global::PackOpeActivity.OpeActGlobalRankDef);

                tmpFldInfo = new global::PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                tmpFldInfo = new global::PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20172), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                tmpFldInfo = new global::PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59386), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                tmpFldInfo = new global::PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23540), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                // Field 5, title, is the only string in this message.
                tmpFldInfo = new global::PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26554), false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                // Field 6 differs from the scalar fields in three ways. Both flags are true. The
                // element descriptor comes from OpeActGlobalEquipInfo.GetPBMsgInfo, so that
                // class's cached descriptor is built first if it does not exist yet. The type
                // argument is List of OpeActGlobalEquipInfo, matching the equips property.
                tmpFldInfo = new global::PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16720), true, true, global::PackOpeActivity.OpeActGlobalEquipInfo.GetPBMsgInfo(), typeof(List<global::PackOpeActivity.OpeActGlobalEquipInfo>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                // Reached only after all six fields are registered.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

        #endregion

    }
    #endregion

}

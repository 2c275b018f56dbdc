/*
 * Describes four message types of the "PackOpeActivity" package to a reflection-style serializer:
 * each class carries one static CPBMessageInfo that lists its fields by number, name, flags and
 * CLR type, plus one property per field holding the value. A static GetPBMsgInfo builds that
 * description on its first call and returns the cached object on later calls.
 * OpeActRandRewardGroup's description embeds OpeActRandEquip's, so building the group also builds
 * the equip entry. Every property stores its value in a private Nullable or reference field, so
 * "never set" stays distinct from zero.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackOpeActivity{
  /// <summary>
  /// Message "OpeActivity" with eight fields, numbered 1, 2, 3 and 5 through 9.
  /// </summary>
  public class OpeActivity : IPBData{

    /// <summary>
    /// Holds the description built by GetPBMsgInfo; it stays null until the first call, and all
    /// instances of the class share it.
    /// </summary>
    static CPBMessageInfo gs_PBMsgInfo = null;
    /// <summary>
    /// Fills the cache only while it is null, so the field list is built once and each later call
    /// returns the same object. The order inside is fixed: set the names, add every field, call
    /// AddFldInfoFinished, then set tpCreateMsg.
    /// </summary>
    public static CPBMessageInfo GetPBMsgInfo() {
      if (null == gs_PBMsgInfo) {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = "PackOpeActivity";
        gs_PBMsgInfo.strMsgName = "OpeActivity";
        CPBFieldInfo fldInfo;
        // The arguments follow the labels in the inline comments. Number 1 maps to the property
        // "id", declared as System.Int32, not repeated, with bRequired false.
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  1, 
            /*strName  */  "id", 
            /*bRepeated*/  false,
            /*bRequired*/  false,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.Int32), 
            /*u16Type  */  12,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  2, 
            /*strName  */  "activity_sort_id", 
            /*bRepeated*/  false,
            /*bRequired*/  false,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.Int32), 
            /*u16Type  */  12,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  3, 
            /*strName  */  "title", 
            /*bRepeated*/  false,
            /*bRequired*/  false,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.String), 
            /*u16Type  */  20,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        // After number 3 the next number is 5, so no field in this message has number 4. The
        // numbers are passed exactly as written and need not match the order of the properties.
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  5, 
            /*strName  */  "c__stime_sec", 
            /*bRepeated*/  false,
            /*bRequired*/  false,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.Int32), 
            /*u16Type  */  12,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  6, 
            /*strName  */  "c__etime_sec", 
            /*bRepeated*/  false,
            /*bRequired*/  false,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.Int32), 
            /*u16Type  */  12,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        // This is the first field here with bRequired true, and the same holds for numbers 8 and
        // 9. Each of those three fields is exposed below as a Nullable property, while the fields
        // passed with false use plain value-type properties.
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  7, 
            /*strName  */  "opeact_gourp_id", 
            /*bRepeated*/  false,
            /*bRequired*/  true,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.Byte), 
            /*u16Type  */  14,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  8, 
            /*strName  */  "res_base_id", 
            /*bRepeated*/  false,
            /*bRequired*/  true,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.Int32), 
            /*u16Type  */  12,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  9, 
            /*strName  */  "res_type", 
            /*bRepeated*/  false,
            /*bRequired*/  true,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.Byte), 
            /*u16Type  */  14,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        // Runs only after the last AddFldInfo, so the finish step sees the full list of eight
        // fields.
        gs_PBMsgInfo.AddFldInfoFinished();
        // Records the concrete class whose instances hold this message's values, set only after
        // the field list is finished.
        gs_PBMsgInfo.tpCreateMsg = typeof(OpeActivity);
      }
      return gs_PBMsgInfo;
    }

    /// <summary>
    /// Backing value for field 1, null until the setter runs. The int getter reads .Value, so
    /// reading id before it is set throws InvalidOperationException instead of returning 0. Fields
    /// 2, 5 and 6 follow the same pattern.
    /// </summary>
    System.Nullable<int> _id;
    public int id {
      set{ _id = value; }
      get{ return _id.Value; }
    }
    System.Nullable<int> _activity_sort_id;
    public int activity_sort_id {
      set{ _activity_sort_id = value; }
      get{ return _activity_sort_id.Value; }
    }
    /// <summary>
    /// A plain string reference, so reading title before any assignment returns null rather than
    /// throwing.
    /// </summary>
    string _title;
    public string title {
      set{ _title = value; }
      get{ return _title; }
    }
    System.Nullable<int> _c__stime_sec;
    public int c__stime_sec {
      set{ _c__stime_sec = value; }
      get{ return _c__stime_sec.Value; }
    }
    System.Nullable<int> _c__etime_sec;
    public int c__etime_sec {
      set{ _c__etime_sec = value; }
      get{ return _c__etime_sec.Value; }
    }
    System.Nullable<byte> _opeact_gourp_id;
    /// <summary>
    /// Both getter and setter use byte?, so callers can read this value while it is unset and must
    /// check HasValue themselves. The same applies to res_base_id and res_type.
    /// </summary>
    public System.Nullable<byte> opeact_gourp_id {
      set{ _opeact_gourp_id = value; }
      get{ return _opeact_gourp_id; }
    }
    System.Nullable<int> _res_base_id;
    public System.Nullable<int> res_base_id {
      set{ _res_base_id = value; }
      get{ return _res_base_id; }
    }
    System.Nullable<byte> _res_type;
    public System.Nullable<byte> res_type {
      set{ _res_type = value; }
      get{ return _res_type; }
    }
  }

  /// <summary>
  /// Message "OpeActRandEquip": four optional scalar fields, numbered 1 to 4. The group message
  /// below uses it as the element type of its list.
  /// </summary>
  public class OpeActRandEquip : IPBData{

    static CPBMessageInfo gs_PBMsgInfo = null;
    public static CPBMessageInfo GetPBMsgInfo() {
      if (null == gs_PBMsgInfo) {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = "PackOpeActivity";
        gs_PBMsgInfo.strMsgName = "OpeActRandEquip";
        CPBFieldInfo fldInfo;
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  1, 
            /*strName  */  "equip_id", 
            /*bRepeated*/  false,
            /*bRequired*/  false,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.Int32), 
            /*u16Type  */  12,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  2, 
            /*strName  */  "num", 
            /*bRepeated*/  false,
            /*bRequired*/  false,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.Int32), 
            /*u16Type  */  12,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  3, 
            /*strName  */  "rate", 
            /*bRepeated*/  false,
            /*bRequired*/  false,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.Int32), 
            /*u16Type  */  12,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        // The only field here declared as System.Byte. It is passed a different u16Type value from
        // the Int32 fields, 14 against 12.
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  4, 
            /*strName  */  "is_show", 
            /*bRepeated*/  false,
            /*bRequired*/  false,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.Byte), 
            /*u16Type  */  14,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
        gs_PBMsgInfo.tpCreateMsg = typeof(OpeActRandEquip);
      }
      return gs_PBMsgInfo;
    }

    System.Nullable<int> _equip_id;
    public int equip_id {
      set{ _equip_id = value; }
      get{ return _equip_id.Value; }
    }
    System.Nullable<int> _num;
    public int num {
      set{ _num = value; }
      get{ return _num.Value; }
    }
    System.Nullable<int> _rate;
    public int rate {
      set{ _rate = value; }
      get{ return _rate.Value; }
    }
    System.Nullable<byte> _is_show;
    /// <summary>
    /// Returns byte, not byte?, so like the three int properties above it throws
    /// InvalidOperationException when read before any value is assigned.
    /// </summary>
    public byte is_show {
      set{ _is_show = value; }
      get{ return _is_show.Value; }
    }
  }

  /// <summary>
  /// Message "OpeActRandRewardGroup" with a single field, a list of OpeActRandEquip entries.
  /// </summary>
  public class OpeActRandRewardGroup : IPBData{

    static CPBMessageInfo gs_PBMsgInfo = null;
    public static CPBMessageInfo GetPBMsgInfo() {
      if (null == gs_PBMsgInfo) {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = "PackOpeActivity";
        gs_PBMsgInfo.strMsgName = "OpeActRandRewardGroup";
        CPBFieldInfo fldInfo;
        // Passes true for both bRepeated and bRequired, and the nested description in subMsg.
        // Calling OpeActRandEquip.GetPBMsgInfo() here builds and caches that class's description
        // if no earlier call has done so, and the field's CLR type is the matching List type.
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  1, 
            /*strName  */  "rand_equips", 
            /*bRepeated*/  true,
            /*bRequired*/  true,
            /*subMsg   */  OpeActRandEquip.GetPBMsgInfo(), 
            /*tpType   */  typeof(List<PackOpeActivity.OpeActRandEquip>), 
            /*u16Type  */  21,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
        gs_PBMsgInfo.tpCreateMsg = typeof(OpeActRandRewardGroup);
      }
      return gs_PBMsgInfo;
    }

    /// <summary>
    /// The list reference is null until it is assigned. Nothing in this class creates an empty
    /// list, so callers must check for null before adding entries or looping over it.
    /// </summary>
    List<PackOpeActivity.OpeActRandEquip> _rand_equips;
    public List<PackOpeActivity.OpeActRandEquip> rand_equips {
      set{ _rand_equips = value; }
      get{ return _rand_equips; }
    }
  }

  /// <summary>
  /// Message "LuckGoddessConf" with six Int32 fields. Numbers 1 to 3 are passed with bRequired
  /// false and numbers 4 to 6 with true.
  /// </summary>
  public class LuckGoddessConf : IPBData{

    static CPBMessageInfo gs_PBMsgInfo = null;
    public static CPBMessageInfo GetPBMsgInfo() {
      if (null == gs_PBMsgInfo) {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = "PackOpeActivity";
        gs_PBMsgInfo.strMsgName = "LuckGoddessConf";
        CPBFieldInfo fldInfo;
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  1, 
            /*strName  */  "bout_id", 
            /*bRepeated*/  false,
            /*bRequired*/  false,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.Int32), 
            /*u16Type  */  12,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  2, 
            /*strName  */  "exp", 
            /*bRepeated*/  false,
            /*bRequired*/  false,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.Int32), 
            /*u16Type  */  12,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  3, 
            /*strName  */  "zhuanshu_equip_id", 
            /*bRepeated*/  false,
            /*bRequired*/  false,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.Int32), 
            /*u16Type  */  12,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        // From this field on, bRequired is true, and the matching properties below switch from int
        // to int?.
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  4, 
            /*strName  */  "zhuanshu_equip_num", 
            /*bRepeated*/  false,
            /*bRequired*/  true,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.Int32), 
            /*u16Type  */  12,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  5, 
            /*strName  */  "xuyuan_equip_id", 
            /*bRepeated*/  false,
            /*bRequired*/  true,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.Int32), 
            /*u16Type  */  12,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(
            /*u32Id    */  6, 
            /*strName  */  "xuyuan_equip_num", 
            /*bRepeated*/  false,
            /*bRequired*/  true,
            /*subMsg   */  null, 
            /*tpType   */  typeof(System.Int32), 
            /*u16Type  */  12,
            /*bUnZigzag*/  false,
            /*bFix     */  false);
        gs_PBMsgInfo.AddFldInfo(fldInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
        gs_PBMsgInfo.tpCreateMsg = typeof(LuckGoddessConf);
      }
      return gs_PBMsgInfo;
    }

    /// <summary>
    /// Reading bout_id, exp or zhuanshu_equip_id through .Value throws InvalidOperationException
    /// until a value has been set.
    /// </summary>
    System.Nullable<int> _bout_id;
    public int bout_id {
      set{ _bout_id = value; }
      get{ return _bout_id.Value; }
    }
    System.Nullable<int> _exp;
    public int exp {
      set{ _exp = value; }
      get{ return _exp.Value; }
    }
    System.Nullable<int> _zhuanshu_equip_id;
    public int zhuanshu_equip_id {
      set{ _zhuanshu_equip_id = value; }
      get{ return _zhuanshu_equip_id.Value; }
    }
    System.Nullable<int> _zhuanshu_equip_num;
    /// <summary>
    /// Returns int?, so an unset value reads as null; the same holds for xuyuan_equip_id and
    /// xuyuan_equip_num.
    /// </summary>
    public System.Nullable<int> zhuanshu_equip_num {
      set{ _zhuanshu_equip_num = value; }
      get{ return _zhuanshu_equip_num; }
    }
    System.Nullable<int> _xuyuan_equip_id;
    public System.Nullable<int> xuyuan_equip_id {
      set{ _xuyuan_equip_id = value; }
      get{ return _xuyuan_equip_id; }
    }
    System.Nullable<int> _xuyuan_equip_num;
    public System.Nullable<int> xuyuan_equip_num {
      set{ _xuyuan_equip_num = value; }
      get{ return _xuyuan_equip_num; }
    }
  }

}

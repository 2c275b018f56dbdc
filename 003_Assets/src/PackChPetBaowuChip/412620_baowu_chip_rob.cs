/*
 * Defines four message payloads for a chip rob exchange: two C2M and two M2C classes that carry
 * the chip equip id and the robed cid, along with per-message flags, result fields and reward
 * tables. Each class keeps its fields in private Nullable or reference backing fields. Each class
 * also publishes one static descriptor through GetPBMsgInfo, which lists every field's number,
 * name and type; it is built on the first call and reused afterwards. Scalar properties read
 * through .Value, so getting one that was never set throws InvalidOperationException. The fields
 * exposed as Nullable, Hashtable or string are the ones registered with true as the fourth
 * descriptor argument, and they may stay unset.
 */
#pragma warning disable 0414
using System;
using System.Collections;

namespace PackChPetBaowuChip {
public class C2M_BAOWU_CHIP_ROB_START : PBBase.IPBData {
/// <summary>
/// Shared by all instances of the class; it is null until the first GetPBMsgInfo call fills it, and
/// that same object is returned on every later call.
/// </summary>
private static PBBase.CPBMessageInfo gs_PBMsgInfo;
private Nullable<int> _chip_equip_id;
public int chip_equip_id {
  // Reading this before any assignment throws InvalidOperationException because the backing
  // Nullable has no value; the same holds for every int and byte property in this file that
  // returns .Value.
  get { return _chip_equip_id.Value; }
  set { _chip_equip_id = value; }
}
private Nullable<int> _robed_cid;
public int robed_cid {
  get { return _robed_cid.Value; }
  set { _robed_cid = value; }
}
private Nullable<byte> _is_multi_rob;
public byte is_multi_rob {
  get { return _is_multi_rob.Value; }
  set { _is_multi_rob = value; }
}
private Nullable<byte> _is_cancel_mianzhan;
public byte is_cancel_mianzhan {
  get { return _is_cancel_mianzhan.Value; }
  set { _is_cancel_mianzhan = value; }
}
public C2M_BAOWU_CHIP_ROB_START() { }
public static PBBase.CPBMessageInfo GetPBMsgInfo() {
  // The descriptor is built only once. Fields are added in number order from 1 to 4, matching the
  // order of the properties above, and AddFldInfoFinished runs only after the last one is added.
  if (null == gs_PBMsgInfo) {
    gs_PBMsgInfo = new PBBase.CPBMessageInfo();
    gs_PBMsgInfo.strPkgName = "";
    gs_PBMsgInfo.strMsgName = "";
    gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BAOWU_CHIP_ROB_START);
    PBBase.CPBFieldInfo fldInfo;
    // Each CPBFieldInfo here pairs a field number with a name string and a CLR type that mirror
    // the property declared above.
    fldInfo = new PBBase.CPBFieldInfo((short)1, "chip_equip_id", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo((short)2, "robed_cid", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo((short)3, "is_multi_rob", false, false, null, typeof(byte), 14, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo((short)4, "is_cancel_mianzhan", false, false, null, typeof(byte), 14, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    gs_PBMsgInfo.AddFldInfoFinished();
  }
  return gs_PBMsgInfo;
}
}
}
namespace PackChPetBaowuChip {
public class M2C_BAOWU_CHIP_ROB_START : PBBase.IPBData {
private static PBBase.CPBMessageInfo gs_PBMsgInfo;
private Nullable<int> _chip_equip_id;
public int chip_equip_id {
  get { return _chip_equip_id.Value; }
  set { _chip_equip_id = value; }
}
private Nullable<int> _robed_cid;
public int robed_cid {
  get { return _robed_cid.Value; }
  set { _robed_cid = value; }
}
private Nullable<byte> _is_need_pk;
public byte is_need_pk {
  get { return _is_need_pk.Value; }
  set { _is_need_pk = value; }
}
public M2C_BAOWU_CHIP_ROB_START() { }
public static PBBase.CPBMessageInfo GetPBMsgInfo() {
  if (null == gs_PBMsgInfo) {
    gs_PBMsgInfo = new PBBase.CPBMessageInfo();
    gs_PBMsgInfo.strPkgName = "";
    gs_PBMsgInfo.strMsgName = "";
    gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BAOWU_CHIP_ROB_START);
    PBBase.CPBFieldInfo fldInfo;
    fldInfo = new PBBase.CPBFieldInfo((short)1, "chip_equip_id", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo((short)2, "robed_cid", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    // Numbers 1 and 2 carry the same names and types as in the request class, while number 3 here
    // is is_need_pk.
    fldInfo = new PBBase.CPBFieldInfo((short)3, "is_need_pk", false, false, null, typeof(byte), 14, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    gs_PBMsgInfo.AddFldInfoFinished();
  }
  return gs_PBMsgInfo;
}
}
}
namespace PackChPetBaowuChip {
public class M2C_BAOWU_CHIP_ROB_FINISH : PBBase.IPBData {
private static PBBase.CPBMessageInfo gs_PBMsgInfo;
private Nullable<int> _chip_equip_id;
public int chip_equip_id {
  get { return _chip_equip_id.Value; }
  set { _chip_equip_id = value; }
}
private Nullable<int> _robed_cid;
public int robed_cid {
  get { return _robed_cid.Value; }
  set { _robed_cid = value; }
}
private Nullable<int> _robed_fight_capacity;
public int robed_fight_capacity {
  get { return _robed_fight_capacity.Value; }
  set { _robed_fight_capacity = value; }
}
private Nullable<byte> _is_success;
public byte is_success {
  get { return _is_success.Value; }
  set { _is_success = value; }
}
private Nullable<int> _is_win;
public int is_win {
  get { return _is_win.Value; }
  set { _is_win = value; }
}
private Nullable<byte> _rob_num;
/// <summary>
/// Unlike the scalar fields above, rob_num, reward_silver and reward_exp expose the Nullable
/// itself, so reading them while unset gives null instead of throwing.
/// </summary>
public Nullable<byte> rob_num
{
  get { return _rob_num; }
  set { _rob_num = value; }
}
private Nullable<int> _reward_silver;
public Nullable<int> reward_silver
{
  get { return _reward_silver; }
  set { _reward_silver = value; }
}
private Nullable<int> _reward_exp;
public Nullable<int> reward_exp
{
  get { return _reward_exp; }
  set { _reward_exp = value; }
}
/// <summary>
/// The reward tables are non-generic Hashtables with no declared key or value types, and they stay
/// null unless assigned.
/// </summary>
private System.Collections.Hashtable _rand_reward_chips;
public System.Collections.Hashtable rand_reward_chips
{
  get { return _rand_reward_chips; }
  set { _rand_reward_chips = value; }
}
private System.Collections.Hashtable _rand_reward_equips;
public System.Collections.Hashtable rand_reward_equips
{
  get { return _rand_reward_equips; }
  set { _rand_reward_equips = value; }
}
/// <summary>
/// is_multi_rob is declared after the reward fields and takes number 11, the last in this message.
/// </summary>
private Nullable<byte> _is_multi_rob;
public byte is_multi_rob {
  get { return _is_multi_rob.Value; }
  set { _is_multi_rob = value; }
}
public M2C_BAOWU_CHIP_ROB_FINISH() { }
public static PBBase.CPBMessageInfo GetPBMsgInfo() {
  if (null == gs_PBMsgInfo) {
    gs_PBMsgInfo = new PBBase.CPBMessageInfo();
    gs_PBMsgInfo.strPkgName = "";
    gs_PBMsgInfo.strMsgName = "";
    gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BAOWU_CHIP_ROB_FINISH);
    PBBase.CPBFieldInfo fldInfo;
    fldInfo = new PBBase.CPBFieldInfo((short)1, "chip_equip_id", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo((short)2, "robed_cid", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo((short)3, "robed_fight_capacity", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo((short)4, "is_success", false, false, null, typeof(byte), 14, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo((short)5, "is_win", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    // Fields 6 to 10 pass true as the fourth argument, which is exactly the set the class exposes
    // as Nullable or Hashtable.
    fldInfo = new PBBase.CPBFieldInfo((short)6, "rob_num", false, true, null, typeof(byte), 14, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo((short)7, "reward_silver", false, true, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo((short)8, "reward_exp", false, true, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    // The two Hashtable fields are the only descriptors in this file that pass true as the eighth
    // argument.
    fldInfo = new PBBase.CPBFieldInfo((short)9, "rand_reward_chips", false, true, null, typeof(System.Collections.Hashtable), 12, true, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo((short)10, "rand_reward_equips", false, true, null, typeof(System.Collections.Hashtable), 12, true, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo((short)11, "is_multi_rob", false, false, null, typeof(byte), 14, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    // This runs after all eleven fields are added and before the descriptor is returned.
    gs_PBMsgInfo.AddFldInfoFinished();
  }
  return gs_PBMsgInfo;
}
}
}
namespace PackChPetBaowuChip {
public class C2M_BAOWU_CHIP_ROB_PK_FINISH : PBBase.IPBData {
private static PBBase.CPBMessageInfo gs_PBMsgInfo;
private Nullable<int> _chip_equip_id;
public int chip_equip_id {
  get { return _chip_equip_id.Value; }
  set { _chip_equip_id = value; }
}
private Nullable<int> _robed_cid;
public int robed_cid {
  get { return _robed_cid.Value; }
  set { _robed_cid = value; }
}
private Nullable<int> _is_win;
/// <summary>
/// is_win is an int here and in M2C_BAOWU_CHIP_ROB_FINISH, whereas is_success there is a byte; each
/// descriptor's type follows its property's type.
/// </summary>
public int is_win {
  get { return _is_win.Value; }
  set { _is_win = value; }
}
/// <summary>
/// This is the only string field in the file. It starts as null and is registered with true as the
/// fourth argument, so it may be left unset.
/// </summary>
private string _attrib_check = null;
public string attrib_check
{
  get { return _attrib_check; }
  set { _attrib_check = value; }
}
public C2M_BAOWU_CHIP_ROB_PK_FINISH() { }
public static PBBase.CPBMessageInfo GetPBMsgInfo() {
  if (null == gs_PBMsgInfo) {
    gs_PBMsgInfo = new PBBase.CPBMessageInfo();
    gs_PBMsgInfo.strPkgName = "";
    gs_PBMsgInfo.strMsgName = "";
    gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BAOWU_CHIP_ROB_PK_FINISH);
    PBBase.CPBFieldInfo fldInfo;
    fldInfo = new PBBase.CPBFieldInfo((short)1, "chip_equip_id", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo((short)2, "robed_cid", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo((short)3, "is_win", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    fldInfo = new PBBase.CPBFieldInfo((short)4, "attrib_check", false, true, null, typeof(string), 20, false, false);
    gs_PBMsgInfo.AddFldInfo(fldInfo);
    gs_PBMsgInfo.AddFldInfoFinished();
  }
  return gs_PBMsgInfo;
}
}
}

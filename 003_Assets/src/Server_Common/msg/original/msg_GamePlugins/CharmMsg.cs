/*
 * Defines the message classes of the charm package. Each class describes its own field layout to
 * the PBBase layer through a static CPBMessageInfo, and keeps its values in nullable backing
 * fields. GetPBMsgInfo builds that descriptor on the first call. It registers each field's number,
 * name, CLR type and data type in ascending order, then calls AddFldInfoFinished. Later calls
 * return the cached instance. Scalar getters turn an unset field into 0, while the string and list
 * properties return null when unset.
 */
using System.Collections.Generic;
using System;
using PBBase; 

namespace PackCharm
{
    /// <summary>
    /// Carries seven numeric fields about a charm gift: the gcid as an unsigned 64-bit value and
    /// six signed 32-bit counts or ids.
    /// </summary>
    public class B2C_GIVE_CHARM : IPBData 
    {
        /// <summary>
        /// Descriptor shared by every instance of this class. It stays null until the first
        /// GetPBMsgInfo call fills it, and is never rebuilt after that.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public B2C_GIVE_CHARM() {} 
        /// <summary>
        /// Returns the descriptor for this message. The first call creates it, registers fields 1
        /// to 7 in order, and seals it with AddFldInfoFinished. Every later call skips the block
        /// and returns the cached object.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo proto_CPBFldInfo;
            // Copy of the cache taken before the null check. It is returned only when the
            // descriptor already exists; the first call returns the newly built object from inside
            // the block instead.
            CPBMessageInfo proto_CPBMsgInfo = gs_PBMsgInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "msg_GamePlugins\\CharmMsg";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GIVE_CHARM);
                gs_PBMsgInfo.strMsgName = "B2C_GIVE_CHARM";
                // The CLR type given here and the property type below must agree: ulong with
                // PBDT_UINT64 for gcid, and int with PBDT_INT32 for the fields that follow.
                proto_CPBFldInfo = new CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
                gs_PBMsgInfo.AddFldInfo(proto_CPBFldInfo);
                proto_CPBFldInfo = new CPBFieldInfo(2, "target_charm_value", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(proto_CPBFldInfo);
                proto_CPBFldInfo = new CPBFieldInfo(3, "itemid", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(proto_CPBFldInfo);
                proto_CPBFldInfo = new CPBFieldInfo(4, "itemnum", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(proto_CPBFldInfo);
                proto_CPBFldInfo = new CPBFieldInfo(5, "changed", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(proto_CPBFldInfo);
                proto_CPBFldInfo = new CPBFieldInfo(6, "goldnum", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(proto_CPBFldInfo);
                proto_CPBFldInfo = new CPBFieldInfo(7, "newgivenum", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(proto_CPBFldInfo);
                // Closes registration once every field has been added. Any new field has to be
                // added above this call and given the next free number.
                gs_PBMsgInfo.AddFldInfoFinished();
                return gs_PBMsgInfo;
            }
            return proto_CPBMsgInfo;
        }
        /// <summary>
        /// A null backing field means the field was never set. Assigning the property always stores
        /// a value, even 0.
        /// </summary>
        private System.UInt64? _gcid = null; 
        public System.UInt64 gcid 
        {
             // Example: on a new instance gcid reads 0. After gcid = 5 the field holds 5 and reads
             // 5. After gcid = 0 it reads 0 again but is no longer null, and the public getter
             // cannot tell that apart from unset.
             get {  if (_gcid == null) { return 0; } return _gcid.Value;  }
             set {  _gcid = value;  }
        }
        private System.Int32? _target_charm_value = null; 
        public System.Int32 target_charm_value 
        {
             get {  if (_target_charm_value == null) { return 0; } return _target_charm_value.Value;  }
             set {  _target_charm_value = value;  }
        }
        private System.Int32? _itemid = null; 
        public System.Int32 itemid 
        {
             get {  if (_itemid == null) { return 0; } return _itemid.Value;  }
             set {  _itemid = value;  }
        }
        private System.Int32? _itemnum = null; 
        public System.Int32 itemnum 
        {
             get {  if (_itemnum == null) { return 0; } return _itemnum.Value;  }
             set {  _itemnum = value;  }
        }
        private System.Int32? _changed = null; 
        public System.Int32 changed 
        {
             get {  if (_changed == null) { return 0; } return _changed.Value;  }
             set {  _changed = value;  }
        }
        private System.Int32? _goldnum = null; 
        public System.Int32 goldnum 
        {
             get {  if (_goldnum == null) { return 0; } return _goldnum.Value;  }
             set {  _goldnum = value;  }
        }
        private System.Int32? _newgivenum = null; 
        public System.Int32 newgivenum 
        {
             get {  if (_newgivenum == null) { return 0; } return _newgivenum.Value;  }
             set {  _newgivenum = value;  }
        }
		
		
	}
    /// <summary>
    /// Carries a byte type plus from and num, all read as 0 when unset.
    /// </summary>
    public class C2B_CHARM_FLOWER_RECORDS : IPBData 
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public C2B_CHARM_FLOWER_RECORDS() {} 
        /// <summary>
        /// Same lazy pattern as the gift message, with three fields numbered 1 to 3.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo proto_CPBFldInfo;
            CPBMessageInfo proto_CPBMsgInfo = gs_PBMsgInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "msg_GamePlugins\\CharmMsg";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CHARM_FLOWER_RECORDS);
                gs_PBMsgInfo.strMsgName = "C2B_CHARM_FLOWER_RECORDS";
                // type is registered as PBDT_UINT8 to match the byte property below, so its values
                // must fit in 0 to 255.
                proto_CPBFldInfo = new CPBFieldInfo(1, "type", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(proto_CPBFldInfo);
                proto_CPBFldInfo = new CPBFieldInfo(2, "from", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(proto_CPBFldInfo);
                proto_CPBFldInfo = new CPBFieldInfo(3, "num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(proto_CPBFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                return gs_PBMsgInfo;
            }
            return proto_CPBMsgInfo;
        }
        private System.Byte? _type = null; 
        public System.Byte type 
        {
             get {  if (_type == null) { return 0; } return _type.Value;  }
             set {  _type = value;  }
        }
        private System.Int32? _from = null; 
        public System.Int32 from 
        {
             get {  if (_from == null) { return 0; } return _from.Value;  }
             set {  _from = value;  }
        }
        private System.Int32? _num = null; 
        public System.Int32 num 
        {
             get {  if (_num == null) { return 0; } return _num.Value;  }
             set {  _num = value;  }
        }
		
		
	}
    /// <summary>
    /// Carries type and from like the request message, plus a list of CharmRecord entries and a
    /// total count.
    /// </summary>
    public class B2C_CHARM_FLOWER_RECORDS : IPBData 
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public B2C_CHARM_FLOWER_RECORDS() {} 
        /// <summary>
        /// Building this descriptor also calls CharmRecord.GetPBMsgInfo, so CharmRecord's
        /// descriptor is created first if it does not exist yet.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo proto_CPBFldInfo;
            CPBMessageInfo proto_CPBMsgInfo = gs_PBMsgInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "msg_GamePlugins\\CharmMsg";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHARM_FLOWER_RECORDS);
                gs_PBMsgInfo.strMsgName = "B2C_CHARM_FLOWER_RECORDS";
                proto_CPBFldInfo = new CPBFieldInfo(1, "type", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(proto_CPBFldInfo);
                proto_CPBFldInfo = new CPBFieldInfo(2, "from", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(proto_CPBFldInfo);
                // records is the one field in this package registered with both flags true and a
                // nested descriptor. Its CLR type is List<CharmRecord> and its data type is
                // PBDT_MESSAGE, so it links to the element descriptor instead of a scalar.
                proto_CPBFldInfo = new CPBFieldInfo(3, "records", true, true, CharmRecord.GetPBMsgInfo(), typeof(List<CharmRecord>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(proto_CPBFldInfo);
                proto_CPBFldInfo = new CPBFieldInfo(4, "total", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(proto_CPBFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                return gs_PBMsgInfo;
            }
            return proto_CPBMsgInfo;
        }
        private System.Byte? _type = null; 
        public System.Byte type 
        {
             get {  if (_type == null) { return 0; } return _type.Value;  }
             set {  _type = value;  }
        }
        private System.Int32? _from = null; 
        public System.Int32 from 
        {
             get {  if (_from == null) { return 0; } return _from.Value;  }
             set {  _from = value;  }
        }
        /// <summary>
        /// The list gets no default: an unset records reads as null rather than an empty list, so
        /// callers must check for null before iterating or counting it.
        /// </summary>
        private List<CharmRecord> _records = null; 
        public List<CharmRecord> records 
        {
             // Returns the stored reference itself, so changes made to the returned list show up
             // in this message.
             get {  return _records;  }
             set {  _records = value;  }
        }
        /// <summary>
        /// total is a separate field from records and is never computed from it; total = 7 with
        /// three records is a valid state here.
        /// </summary>
        private System.Int32? _total = null; 
        public System.Int32 total 
        {
             get {  if (_total == null) { return 0; } return _total.Value;  }
             set {  _total = value;  }
        }
		
		
	}
    /// <summary>
    /// Carries two 32-bit counts, total_recvnum and charm_value, both read as 0 when unset.
    /// </summary>
    public class B2C_CHARM_RECV_FLOWERS : IPBData 
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public B2C_CHARM_RECV_FLOWERS() {} 
        /// <summary>
        /// Registers two fields, numbered 1 and 2, on the first call and reuses the cached
        /// descriptor afterwards.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo proto_CPBFldInfo;
            CPBMessageInfo proto_CPBMsgInfo = gs_PBMsgInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "msg_GamePlugins\\CharmMsg";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHARM_RECV_FLOWERS);
                gs_PBMsgInfo.strMsgName = "B2C_CHARM_RECV_FLOWERS";
                proto_CPBFldInfo = new CPBFieldInfo(1, "total_recvnum", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(proto_CPBFldInfo);
                proto_CPBFldInfo = new CPBFieldInfo(2, "charm_value", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(proto_CPBFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                return gs_PBMsgInfo;
            }
            return proto_CPBMsgInfo;
        }
        private System.Int32? _total_recvnum = null; 
        public System.Int32 total_recvnum 
        {
             get {  if (_total_recvnum == null) { return 0; } return _total_recvnum.Value;  }
             set {  _total_recvnum = value;  }
        }
        private System.Int32? _charm_value = null; 
        public System.Int32 charm_value 
        {
             get {  if (_charm_value == null) { return 0; } return _charm_value.Value;  }
             set {  _charm_value = value;  }
        }
		
		
	}
    /// <summary>
    /// Carries one string field, voicekey.
    /// </summary>
    public class C2B_CHARM_VOICE_CHANGE : IPBData 
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public C2B_CHARM_VOICE_CHANGE() {} 
        /// <summary>
        /// The only field is registered as PBDT_STRING with typeof(string), under number 1.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo proto_CPBFldInfo;
            CPBMessageInfo proto_CPBMsgInfo = gs_PBMsgInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "msg_GamePlugins\\CharmMsg";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CHARM_VOICE_CHANGE);
                gs_PBMsgInfo.strMsgName = "C2B_CHARM_VOICE_CHANGE";
                proto_CPBFldInfo = new CPBFieldInfo(1, "voicekey", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(proto_CPBFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                return gs_PBMsgInfo;
            }
            return proto_CPBMsgInfo;
        }
        /// <summary>
        /// Unlike the numeric fields, an unset voicekey reads as null rather than an empty string,
        /// because the getter has no default substitution.
        /// </summary>
        private string _voicekey = null; 
        public string voicekey 
        {
             // Returns the stored reference directly; setting null puts the field back in the
             // unset state.
             get {  return _voicekey;  }
             set {  _voicekey = value;  }
        }
		
		
	}
}

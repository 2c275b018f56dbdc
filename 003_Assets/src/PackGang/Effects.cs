/*
 * Defines a protobuf-net message that holds a set of optional numeric stat values. Each value is
 * stored in a nullable backing field and exposed through a plain get/set property, whose
 * ProtoMember attribute fixes its wire tag. GetPBMsgInfo builds a CPBMessageInfo once and caches
 * it in a static field. The descriptor records the package name, the message name, the concrete
 * type and one CPBFieldInfo per property. GangSkill reuses that cached descriptor for both of its
 * nested Effects fields.
 */
using System.ComponentModel;
using UnityEngine;
using ProtoBuf;
using PBBase;

namespace PackGang
{ 
    /// <summary>
    /// protobuf-net serializes only the members that carry ProtoMember. Tags, not names, identify
    /// fields on the wire, so each tag number must match the peer's schema.
    /// </summary>
    [ProtoContract()]
    public class Effects : IPBData
    {
        #region 消息体的成员

        /// <summary>
        /// 生命值
        /// </summary>
        private long? _max_hp;
        
        /// <summary>
        /// max_hp is the only 64-bit field. Its getter returns null until a value is assigned, so
        /// null and an explicit 0 remain different states in memory. With TwosComplement, a
        /// negative value is written as a ten-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long? max_hp
        {
            get { return _max_hp; }
            set { _max_hp = value; }
        }
        /// <summary>
        /// 最大攻击
        /// </summary>
        private int? _max_attack;
        
        /// <summary>
        /// Properties typed int? stay 32-bit. Widening one to long means changing the property, the
        /// DefaultValue attribute and its CPBFieldInfo entry together.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int? max_attack
        {
            get { return _max_attack; }
            set { _max_attack = value; }
        }
        /// <summary>
        /// 最小攻击
        /// </summary>
        private int? _min_attack;
        
        /// <summary>
        /// Nothing in this class ties min_attack to max_attack. Any ordering between the two is
        /// left to whoever fills the message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"min_attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int? min_attack
        {
            get { return _min_attack; }
            set { _min_attack = value; }
        }
        /// <summary>
        /// 物理防御
        /// </summary>
        private int? _defence_phy;
        
        /// <summary>
        /// Tags jump from 3 to 6 here. Numbers 4 and 5 are not used by this class, so a new field
        /// given one of them must agree with what the peer assigns to that number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"defence_phy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int? defence_phy
        {
            get { return _defence_phy; }
            set { _defence_phy = value; }
        }
        /// <summary>
        /// 法术防御
        /// </summary>
        private int? _defence_magic;
        
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"defence_magic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int? defence_magic
        {
            get { return _defence_magic; }
            set { _defence_magic = value; }
        }
        /// <summary>
        /// 斗志
        /// </summary>
        private int? _douzhi;
        
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"douzhi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int? douzhi
        {
            get { return _douzhi; }
            set { _douzhi = value; }
        }
        /// <summary>
        /// 暴击
        /// </summary>
        private int? _critical_hit;
        
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"critical_hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int? critical_hit
        {
            get { return _critical_hit; }
            set { _critical_hit = value; }
        }
        /// <summary>
        /// 闪避
        /// </summary>
        private int? _dodge;
        
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int? dodge
        {
            get { return _dodge; }
            set { _dodge = value; }
        }
        /// <summary>
        /// 格档
        /// </summary>
        private int? _parry;
        
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"parry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int? parry
        {
            get { return _parry; }
            set { _parry = value; }
        }
        /// <summary>
        /// 杀戮
        /// </summary>
        private int? _kill_force;
        
        /// <summary>
        /// Tags jump again from 11 to 14, leaving 12 and 13 unused by this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"kill_force", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int? kill_force
        {
            get { return _kill_force; }
            set { _kill_force = value; }
        }
        /// <summary>
        /// 幸运
        /// </summary>
        private int? _luck;
        
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"luck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int? luck
        {
            get { return _luck; }
            set { _luck = value; }
        }
            #region 包名、消息名
        /// <summary>
        /// Shared by every call to GetPBMsgInfo. It stays null until the first call, and after that
        /// this class never reassigns it.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds the descriptor. Later calls go straight to the return and
            // receive the same instance.
            if (null == gs_PBMsgInfo)
            {
                // The package and message names mirror the namespace and class name. tpCreateMsg
                // records the concrete type for this message.
                gs_PBMsgInfo = new CPBMessageInfo();
	            gs_PBMsgInfo.strPkgName = "PackGang";
	            gs_PBMsgInfo.strMsgName = "Effects";
	            gs_PBMsgInfo.tpCreateMsg = typeof(Effects);
	    
                CPBFieldInfo fldinfo = null;
	            // Each entry repeats a property's tag, name and CLR type. max_hp passes
	            // typeof(long) and a different numeric argument from the int fields. Changing a
	            // property's tag or type therefore means editing both its attribute and this
	            // entry.
	            fldinfo = new CPBFieldInfo(1, "max_hp", false, true, null, typeof(long), 13, false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo);
	            fldinfo = new CPBFieldInfo(2, "max_attack", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo);
	            fldinfo = new CPBFieldInfo(3, "min_attack", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo);
	            fldinfo = new CPBFieldInfo(6, "defence_phy", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo);
	            fldinfo = new CPBFieldInfo(7, "defence_magic", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo);
	            fldinfo = new CPBFieldInfo(8, "douzhi", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo);
	            fldinfo = new CPBFieldInfo(9, "critical_hit", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo);
	            fldinfo = new CPBFieldInfo(10, "dodge", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo);
	            fldinfo = new CPBFieldInfo(11, "parry", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo);
	            // Entries are added in ascending tag order, the same order as the properties, with
	            // the same gap from 11 to 14.
	            fldinfo = new CPBFieldInfo(14, "kill_force", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo);
	            fldinfo = new CPBFieldInfo(15, "luck", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo);
	
                // Called once, after all eleven field entries have been added and before the
                // descriptor is first returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            
            return gs_PBMsgInfo;
        }
        #endregion // end 包名、消息名
        #endregion // 消息体的成员
    }
}

/*
 * Defines the protobuf-net message for a skill. It holds three required scalar values and two
 * optional nested Effects messages carrying stat bonuses. The required values sit in nullable
 * backing fields behind non-nullable properties, so a read before any assignment throws instead of
 * returning zero. GetPBMsgInfo caches a descriptor built the same way as in Effects. Building it
 * calls Effects.GetPBMsgInfo, so the Effects descriptor is created first and shared by both nested
 * fields.
 */
using System.ComponentModel;
using UnityEngine;
using ProtoBuf;
using PBBase;

namespace PackGang
{ 
    /// <summary>
    /// 技能
    /// </summary>
    [ProtoContract()]
    public class GangSkill : IPBData
    {
        #region 消息体的成员

        /// <summary>
        /// 技能ID
        /// </summary>
        private ushort? _id;
        
        /// <summary>
        /// The getter reads _id.Value, which throws InvalidOperationException if id was never
        /// assigned, for example on a freshly constructed GangSkill.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ushort id
        {
            get { return _id.Value; }
            set { _id = value; }
        }
        /// <summary>
        /// 技能等级
        /// </summary>
        private ushort? _level;
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ushort level
        {
            get { return _level.Value; }
            set { _level = value; }
        }
        /// <summary>
        /// 升级消耗银钱
        /// </summary>
        private int? _upgrade_silver;
        
        /// <summary>
        /// upgrade_silver is a signed int, while id and level are ushort. It can therefore hold
        /// negative amounts or amounts above 65535.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"upgrade_silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int upgrade_silver
        {
            get { return _upgrade_silver.Value; }
            set { _upgrade_silver = value; }
        }
        /// <summary>
        /// 自身基础属性加成
        /// </summary>
        private Effects _base_effect_values = null;
        
        /// <summary>
        /// Both Effects fields are optional and start as null. A skill sent without a given bonus
        /// keeps a null reference, so callers must check it before reading its stats.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"base_effect_values", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Effects base_effect_values
        {
            get { return _base_effect_values; }
            set { _base_effect_values = value; }
        }
        /// <summary>
        /// 职业效果加成
        /// </summary>
        private Effects _job_effect_values = null;
        
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"job_effect_values", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Effects job_effect_values
        {
            get { return _job_effect_values; }
            set { _job_effect_values = value; }
        }
            #region 包名、消息名
        private static CPBMessageInfo gs_PBMsgInfo = null;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
	            gs_PBMsgInfo.strPkgName = "PackGang";
	            gs_PBMsgInfo.strMsgName = "GangSkill";
	            gs_PBMsgInfo.tpCreateMsg = typeof(GangSkill);
	    
                CPBFieldInfo fldinfo = null;
	            // The ushort fields share one numeric argument and the int field uses the same one
	            // as the int fields in Effects, each following its property's CLR type.
	            fldinfo = new CPBFieldInfo(1, "id", false, false, null, typeof(ushort), 15, false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo);
	            fldinfo = new CPBFieldInfo(2, "level", false, false, null, typeof(ushort), 15, false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo);
	            fldinfo = new CPBFieldInfo(3, "upgrade_silver", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo);
	            // Calling Effects.GetPBMsgInfo() here builds the Effects descriptor on first use.
	            // The same cached instance is then handed to both nested field entries.
	            fldinfo = new CPBFieldInfo(4, "base_effect_values", false, false, Effects.GetPBMsgInfo(), typeof(Effects), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo);
	            fldinfo = new CPBFieldInfo(5, "job_effect_values", false, false, Effects.GetPBMsgInfo(), typeof(Effects), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo);
	
                // Called only after all five entries are registered, just as Effects does for its
                // own fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            
            return gs_PBMsgInfo;
        }
        #endregion // end 包名、消息名
        #endregion // 消息体的成员
    }
}

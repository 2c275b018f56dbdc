/*
 * Declares four message types for the "PackCharacterConfig" package, each an IPBData whose static
 * GetPBMsgInfo builds a CPBMessageInfo on its first call and hands back that same cached object
 * afterwards. character_config, C2B_CHARACTER_CONFIG_SET and B2C_CHARACTER_CONFIG_SET carry
 * identical fields numbered 1 to 3 and differ only in strMsgName and tpCreateMsg.
 * B2C_CHARACTER_CONFIGS holds a list of character_config, and its descriptor embeds
 * character_config's descriptor, so building the list message also builds the element descriptor
 * if no caller has done so yet.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackCharacterConfig {
    public class character_config : IPBData
    {
        public character_config() { }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// The descriptor is filled only while gs_PBMsgInfo is null, so every caller shares one
        /// object. Each field is added in field-number order, and AddFldInfoFinished comes once,
        /// after the last AddFldInfo. The number, name, CLR type and data type given for each field
        /// must agree with the matching property below.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackCharacterConfig";
                gs_PBMsgInfo.strMsgName = "character_config";
                gs_PBMsgInfo.tpCreateMsg = typeof(character_config);
                CPBFieldInfo FldInfo = null;
                // Within this class, config_type is the only field passed false as the fourth
                // argument, and it is also the only property declared with a non-nullable type.
                FldInfo = new CPBFieldInfo(1, "config_type", false, false, null,
                            typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(2, "config_int_val", false, true, null,
                            typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(3, "config_str_val", false, true, null,
                            typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return (gs_PBMsgInfo);
        }

        private int? _config_type;
        public int config_type
        {
            // Reading config_type before it has been set throws InvalidOperationException from
            // .Value. Once the setter has run, the backing field can no longer return to null
            // through this property.
            get { return _config_type.Value; }
            set { _config_type = value; }
        }
        private int? _config_int_val;
        /// <summary>
        /// config_int_val and config_str_val are null until assigned, so a message can carry either
        /// value, both or neither.
        /// </summary>
        public int? config_int_val
        {
            get { return _config_int_val; }
            set { _config_int_val = value; }
        }
        private string _config_str_val;
        public string config_str_val
        {
            get { return _config_str_val; }
            set { _config_str_val = value; }
        }
    }
    
    /// <summary>
    /// Has the same three fields as character_config but its own static descriptor, so any change
    /// to one of these messages' fields has to be repeated by hand in the other two.
    /// </summary>
    public class C2B_CHARACTER_CONFIG_SET : IPBData
    {
        public C2B_CHARACTER_CONFIG_SET() { }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Lazily builds and caches the descriptor, following the same order of steps as
        /// character_config.GetPBMsgInfo.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackCharacterConfig";
                gs_PBMsgInfo.strMsgName = "C2B_CHARACTER_CONFIG_SET";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CHARACTER_CONFIG_SET);
                CPBFieldInfo FldInfo = null;
                FldInfo = new CPBFieldInfo(1, "config_type", false, false, null,
                            typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(2, "config_int_val", false, true, null,
                            typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(3, "config_str_val", false, true, null,
                            typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return (gs_PBMsgInfo);
        }

        private int? _config_type;
        public int config_type
        {
            // As in character_config, reading config_type while it is unset throws from .Value.
            get { return _config_type.Value; }
            set { _config_type = value; }
        }
        private int? _config_int_val;
        public int? config_int_val
        {
            get { return _config_int_val; }
            set { _config_int_val = value; }
        }
        private string _config_str_val;
        public string config_str_val
        {
            get { return _config_str_val; }
            set { _config_str_val = value; }
        }
    }

    /// <summary>
    /// Has the same field layout again; only strMsgName and tpCreateMsg tell this descriptor apart
    /// from the other two.
    /// </summary>
    public class B2C_CHARACTER_CONFIG_SET : IPBData
    {
        public B2C_CHARACTER_CONFIG_SET() { }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackCharacterConfig";
                gs_PBMsgInfo.strMsgName = "B2C_CHARACTER_CONFIG_SET";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHARACTER_CONFIG_SET);
                CPBFieldInfo FldInfo = null;
                FldInfo = new CPBFieldInfo(1, "config_type", false, false, null,
                            typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(2, "config_int_val", false, true, null,
                            typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(3, "config_str_val", false, true, null,
                            typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return (gs_PBMsgInfo);
        }

        private int? _config_type;
        public int config_type
        {
            // The getter throws if config_type was never assigned, because it reads .Value.
            get { return _config_type.Value; }
            set { _config_type = value; }
        }
        private int? _config_int_val;
        public int? config_int_val
        {
            get { return _config_int_val; }
            set { _config_int_val = value; }
        }
        private string _config_str_val;
        public string config_str_val
        {
            get { return _config_str_val; }
            set { _config_str_val = value; }
        }
    }
        
    /// <summary>
    /// Wraps a list of character_config entries as its single field, number 1.
    /// </summary>
    public class B2C_CHARACTER_CONFIGS : IPBData
    {
        public B2C_CHARACTER_CONFIGS() { }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackCharacterConfig";
                gs_PBMsgInfo.strMsgName = "B2C_CHARACTER_CONFIGS";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHARACTER_CONFIGS);
                CPBFieldInfo FldInfo = null;
                // This is the only field in the file with true as its first boolean and a non-null
                // nested descriptor. Calling character_config.GetPBMsgInfo() here makes sure the
                // element descriptor exists before this one is finished.
                FldInfo = new CPBFieldInfo(1, "configs", true, true, character_config.GetPBMsgInfo(),
                            typeof(global::System.Collections.Generic.List<character_config>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return (gs_PBMsgInfo);
        }

        private global::System.Collections.Generic.List<character_config> _configs;
        /// <summary>
        /// The constructor creates no list, so configs stays null until a list is assigned.
        /// </summary>
        public global::System.Collections.Generic.List<character_config> configs
        {
            get { return _configs; }
            set { _configs = value; }
        }
    }
}

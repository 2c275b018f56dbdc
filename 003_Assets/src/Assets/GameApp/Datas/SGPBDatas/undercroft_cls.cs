/*
 * Describes a record of five 32-bit integer fields, numbered 1 to 5, and holds their values:
 * level, last_day_lv, last_reward_date, exp and exp_reward_lv. It is the nested message inside
 * M2C_UNDER_CROFT_GET_INFO and M2C_UNDER_CROFT_FINISH, whose descriptors call GetPBMsgInfo here
 * while they are being built. The descriptor is created once and cached, so all parents share one
 * instance. Each value sits in an int? backing field behind an int property that reads .Value.
 */
namespace PackUndercroft
{
    public class undercroft_cls : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        #region Static property and method
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Whichever comes first, a direct call or a parent descriptor's build, triggers
            // construction; every later call returns the cached object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackUndercroft";
                gs_PBMsgInfo.strMsgName = "undercroft_cls";
                gs_PBMsgInfo.tpCreateMsg = typeof(undercroft_cls);

                PBBase.CPBFieldInfo pb_fld;
                {
                    // All five fields have the same shape: not repeated, not packed, no
                    // sub-message, int with PBDT_INT32, and bToCS and bToLua false. Only the
                    // number and the name change.
                    pb_fld = new PBBase.CPBFieldInfo(1,//iFieldNumber
                        @"level",//strName
                        false,//bRepeated
                        false,//bPacked
                        null,//pb_sub_msg
                        typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,//enumPBDataType
                        false,//bToCS
                        false//bToLua
                     );
                    gs_PBMsgInfo.AddFldInfo(pb_fld);
                }
                {
                    pb_fld = new PBBase.CPBFieldInfo(2,//iFieldNumber
                        @"last_day_lv",//strName
                        false,//bRepeated
                        false,//bPacked
                        null,//pb_sub_msg
                        typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,//enumPBDataType
                        false,//bToCS
                        false//bToLua
                     );
                    gs_PBMsgInfo.AddFldInfo(pb_fld);
                }
                {
                    pb_fld = new PBBase.CPBFieldInfo(3,//iFieldNumber
                        @"last_reward_date",//strName
                        false,//bRepeated
                        false,//bPacked
                        null,//pb_sub_msg
                        typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,//enumPBDataType
                        false,//bToCS
                        false//bToLua
                     );
                    gs_PBMsgInfo.AddFldInfo(pb_fld);
                }
                {
                    pb_fld = new PBBase.CPBFieldInfo(4,//iFieldNumber
                        @"exp",//strName
                        false,//bRepeated
                        false,//bPacked
                        null,//pb_sub_msg
                        typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,//enumPBDataType
                        false,//bToCS
                        false//bToLua
                     );
                    gs_PBMsgInfo.AddFldInfo(pb_fld);
                }
                {
                    pb_fld = new PBBase.CPBFieldInfo(5,//iFieldNumber
                        @"exp_reward_lv",//strName
                        false,//bRepeated
                        false,//bPacked
                        null,//pb_sub_msg
                        typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,//enumPBDataType
                        false,//bToCS
                        false//bToLua
                     );
                    gs_PBMsgInfo.AddFldInfo(pb_fld);
                }
                // Called after all five fields are added. Any new field goes before this line,
                // with the next number, 6.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }//GetPBMsgInfo

        #endregion Static property and method

        #region Normal field operation
        /// <summary>
        /// Reading level before it is set throws InvalidOperationException from .Value, and the
        /// same holds for the other four properties. A freshly created instance therefore needs
        /// every field assigned before any getter is used.
        /// </summary>
        private int? _level;
        public int level
        {
            get
            {
                return _level.Value;
            }
            set
            {
                _level = value;
            }
        }
        private int? _last_day_lv;
        public int last_day_lv
        {
            get
            {
                return _last_day_lv.Value;
            }
            set
            {
                _last_day_lv = value;
            }
        }
        /// <summary>
        /// last_reward_date is a plain int in both the descriptor and the property; neither gives a
        /// unit or format for it.
        /// </summary>
        private int? _last_reward_date;
        public int last_reward_date
        {
            get
            {
                return _last_reward_date.Value;
            }
            set
            {
                _last_reward_date = value;
            }
        }
        /// <summary>
        /// exp here and old_exp in M2C_UNDER_CROFT_FINISH are separate int fields, and nothing in
        /// these classes links them.
        /// </summary>
        private int? _exp;
        public int exp
        {
            get
            {
                return _exp.Value;
            }
            set
            {
                _exp = value;
            }
        }
        private int? _exp_reward_lv;
        public int exp_reward_lv
        {
            get
            {
                return _exp_reward_lv.Value;
            }
            set
            {
                _exp_reward_lv = value;
            }
        }
        #endregion Normal field operation
    }//undercroft_cls
}

/*
 * Describes a message with three fields, is_win, attrib_check and is_miaosha, and holds their
 * values. The fields are numbered 1 to 3 in the order they are registered. GetPBMsgInfo builds the
 * descriptor lazily once and caches it in a static field, so every caller shares one
 * CPBMessageInfo. Each property stores its value in a private backing field whose name matches the
 * field name given to the descriptor.
 */
namespace PackUndercroft
{
    public class C2M_UNDER_CROFT_FINISH : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        #region Static property and method
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds the descriptor; later calls go straight to the return.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackUndercroft";
                gs_PBMsgInfo.strMsgName = "C2M_UNDER_CROFT_FINISH";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_UNDER_CROFT_FINISH);

                PBBase.CPBFieldInfo pb_fld;
                {
                    pb_fld = new PBBase.CPBFieldInfo(1,//iFieldNumber
                        @"is_win",//strName
                        false,//bRepeated
                        false,//bPacked
                        null,//pb_sub_msg
                        typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,//enumPBDataType
                        false,//bToCS
                        false//bToLua
                     );
                    gs_PBMsgInfo.AddFldInfo(pb_fld);
                }
                {
                    // Field 2 is a string with no sub-message. Unlike field 1, it is registered
                    // with bPacked set to true.
                    pb_fld = new PBBase.CPBFieldInfo(2,//iFieldNumber
                        @"attrib_check",//strName
                        false,//bRepeated
                        true,//bPacked
                        null,//pb_sub_msg
                        typeof(string),(int)PBBase.PBMSG_DATATYPE.PBDT_STRING,//enumPBDataType
                        false,//bToCS
                        false//bToLua
                     );
                    gs_PBMsgInfo.AddFldInfo(pb_fld);
                }
                {
                    // Field 3 is also registered with bPacked true. Its property below is typed
                    // bool? rather than bool.
                    pb_fld = new PBBase.CPBFieldInfo(3,//iFieldNumber
                        @"is_miaosha",//strName
                        false,//bRepeated
                        true,//bPacked
                        null,//pb_sub_msg
                        typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,//enumPBDataType
                        false,//bToCS
                        false//bToLua
                     );
                    gs_PBMsgInfo.AddFldInfo(pb_fld);
                }
                // Closes registration after all three fields have been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }//GetPBMsgInfo

        #endregion Static property and method

        #region Normal field operation
        /// <summary>
        /// Unset until assigned. The is_win getter uses .Value, so reading it before any assignment
        /// throws InvalidOperationException.
        /// </summary>
        private bool? _is_win;
        public bool is_win
        {
            get
            {
                return _is_win.Value;
            }
            set
            {
                _is_win = value;
            }
        }
        /// <summary>
        /// Reference type with no default, so attrib_check returns null until it is set.
        /// </summary>
        private string _attrib_check;
        public string attrib_check
        {
            get
            {
                return _attrib_check;
            }
            set
            {
                _attrib_check = value;
            }
        }
        /// <summary>
        /// Both the backing field and the property are nullable, so callers see null for an unset
        /// value instead of an exception.
        /// </summary>
        private bool? _is_miaosha;
        public bool? is_miaosha
        {
            get
            {
                return _is_miaosha;
            }
            set
            {
                _is_miaosha = value;
            }
        }
        #endregion Normal field operation
    }//C2M_UNDER_CROFT_FINISH
}

/*
 * Describes a message with four fields and holds their values: is_win, a nested undercroft_cls
 * record, old_exp and is_miaosha. GetPBMsgInfo lazily builds and caches one shared descriptor.
 * While registering field 2 it calls undercroft_cls.GetPBMsgInfo, so the nested type's descriptor
 * is built first if it does not exist yet, and that cached object is linked as the sub-message.
 * The nested value is stored as an undercroft_cls reference, and the scalar fields use nullable
 * backing fields.
 */
namespace PackUndercroft
{
    public class M2C_UNDER_CROFT_FINISH : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        #region Static property and method
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackUndercroft";
                gs_PBMsgInfo.strMsgName = "M2C_UNDER_CROFT_FINISH";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_UNDER_CROFT_FINISH);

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
                    // Field 2 is a message-typed field. pb_sub_msg carries the nested descriptor,
                    // and the CLR type undercroft_cls is paired with PBDT_MESSAGE.
                    pb_fld = new PBBase.CPBFieldInfo(2,//iFieldNumber
                        @"undercroft",//strName
                        false,//bRepeated
                        false,//bPacked
                        undercroft_cls.GetPBMsgInfo(),//pb_sub_msg
                        typeof(undercroft_cls),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,//enumPBDataType
                        false,//bToCS
                        false//bToLua
                     );
                    gs_PBMsgInfo.AddFldInfo(pb_fld);
                }
                {
                    // Field 3 is a 32-bit integer, typed int in both the descriptor and the
                    // property.
                    pb_fld = new PBBase.CPBFieldInfo(3,//iFieldNumber
                        @"old_exp",//strName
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
                    // Registered with bPacked true, like is_miaosha in C2M_UNDER_CROFT_FINISH, and
                    // exposed as bool?.
                    pb_fld = new PBBase.CPBFieldInfo(4,//iFieldNumber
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
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }//GetPBMsgInfo

        #endregion Static property and method

        #region Normal field operation
        /// <summary>
        /// is_win and old_exp both throw InvalidOperationException from .Value if they are read
        /// before being assigned.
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
        /// Null until assigned; no default nested record is created.
        /// </summary>
        private undercroft_cls _undercroft;
        public undercroft_cls undercroft
        {
            get
            {
                return _undercroft;
            }
            set
            {
                _undercroft = value;
            }
        }
        private int? _old_exp;
        public int old_exp
        {
            get
            {
                return _old_exp.Value;
            }
            set
            {
                _old_exp = value;
            }
        }
        /// <summary>
        /// Nullable in both the backing field and the property, so an unset is_miaosha reads as
        /// null.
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
    }//M2C_UNDER_CROFT_FINISH
}

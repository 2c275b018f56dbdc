/*
 * Describes a message with a single boolean field, is_use_gold, and holds its value. GetPBMsgInfo
 * builds the descriptor once, on the first call, and returns the same cached instance after that.
 * Instances of the class carry the field data.
 */
namespace PackUndercroft
{
    public class C2M_UNDER_CROFT_ENTRY : PBBase.IPBData
    {
        /// <summary>
        /// Cached descriptor shared by all instances. It stays null until the first GetPBMsgInfo
        /// call fills it.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        #region Static property and method
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackUndercroft";
                gs_PBMsgInfo.strMsgName = "C2M_UNDER_CROFT_ENTRY";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_UNDER_CROFT_ENTRY);

                PBBase.CPBFieldInfo pb_fld;
                {
                    pb_fld = new PBBase.CPBFieldInfo(1,//iFieldNumber
                        @"is_use_gold",//strName
                        false,//bRepeated
                        false,//bPacked
                        null,//pb_sub_msg
                        typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,//enumPBDataType
                        false,//bToCS
                        false//bToLua
                     );
                    gs_PBMsgInfo.AddFldInfo(pb_fld);
                }
                // AddFldInfoFinished is called only after every AddFldInfo call, so any new field
                // must be added before this line.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }//GetPBMsgInfo

        #endregion Static property and method

        #region Normal field operation
        /// <summary>
        /// The backing field is nullable, so an unset value stays distinct from false. The getter
        /// reads .Value, so reading is_use_gold before any assignment throws
        /// InvalidOperationException.
        /// </summary>
        private bool? _is_use_gold;
        public bool is_use_gold
        {
            get
            {
                return _is_use_gold.Value;
            }
            set
            {
                _is_use_gold = value;
            }
        }
        #endregion Normal field operation
    }//C2M_UNDER_CROFT_ENTRY
}

/*
 * Describes a message whose only field, number 1, is a nested undercroft_cls record, and holds
 * that record. GetPBMsgInfo builds and caches the descriptor on the first call. Building it calls
 * undercroft_cls.GetPBMsgInfo, so the nested descriptor exists before it is attached as the
 * sub-message.
 */
namespace PackUndercroft
{
    public class M2C_UNDER_CROFT_GET_INFO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        #region Static property and method
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackUndercroft";
                gs_PBMsgInfo.strMsgName = "M2C_UNDER_CROFT_GET_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_UNDER_CROFT_GET_INFO);

                PBBase.CPBFieldInfo pb_fld;
                {
                    // This is the same nested descriptor object that M2C_UNDER_CROFT_FINISH links,
                    // because undercroft_cls caches a single instance.
                    pb_fld = new PBBase.CPBFieldInfo(1,//iFieldNumber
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
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }//GetPBMsgInfo

        #endregion Static property and method

        #region Normal field operation
        /// <summary>
        /// Plain reference with no nullable wrapper, so reading undercroft before assignment
        /// returns null rather than throwing.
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
        #endregion Normal field operation
    }//M2C_UNDER_CROFT_GET_INFO
}

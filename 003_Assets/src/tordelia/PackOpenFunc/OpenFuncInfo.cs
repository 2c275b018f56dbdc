/*
 * Describes a message with two Int32 fields, open_func_id (1) and condition (2), used as the
 * element type of the list in M2C_OPENFUNC_BASE_INFO. The descriptor is built once and held in a
 * static field. The values live in nullable backing fields, but the properties expose plain Int32.
 * Reading a field that was never set therefore throws rather than yielding 0.
 */
using PBBase;
using System;

namespace PackOpenFunc
{
    /// <summary>
    /// 功能开启信息
    /// </summary>
    public class OpenFuncInfo : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        #region Fields

        private int? _open_func_id;
        private int? _condition;
        #endregion

        #region Constructor

        public OpenFuncInfo()
        {
        }

        #endregion


        #region Methods

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackOpenFunc";
                gs_PBMsgInfo.strMsgName = "OpenFuncInfo";
                gs_PBMsgInfo.tpCreateMsg = typeof(OpenFuncInfo);
                CPBFieldInfo tmpFldInfo = new CPBFieldInfo(1, "open_func_id",
                    false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                tmpFldInfo = new CPBFieldInfo(2, "condition", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }



        #endregion


        #region Property

        public Int32 open_func_id
        {
            get
            {
                return this._open_func_id.Value;
            }
            set
            {
                this._open_func_id = value;
            }
        }

        /// <summary>
        /// For example, a fresh OpenFuncInfo with only open_func_id = 5 set returns 5 for
        /// open_func_id but throws InvalidOperationException when condition is read.
        /// </summary>
        public Int32 condition
        {
            get
            {
                return this._condition.Value;
            }
            set
            {
                this._condition = value;
            }
        }


        #endregion
    }
}

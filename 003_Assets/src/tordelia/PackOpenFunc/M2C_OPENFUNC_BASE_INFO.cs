/*
 * Describes a message whose single field, number 1, is a list of OpenFuncInfo entries.
 * GetPBMsgInfo builds the descriptor once and caches it. It calls OpenFuncInfo.GetPBMsgInfo so
 * that the element type's descriptor exists before this one is finished.
 */
using PBBase;
using System.Collections.Generic;

namespace PackOpenFunc
{
    /// <summary>
    /// 功能开启基础信息
    /// </summary>
    public class M2C_OPENFUNC_BASE_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        #region Fields

        private List<OpenFuncInfo> _arr_open_func;
        #endregion

        #region Constructor

        public M2C_OPENFUNC_BASE_INFO()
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
                gs_PBMsgInfo.strMsgName = "M2C_OPENFUNC_BASE_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_OPENFUNC_BASE_INFO);
                CPBFieldInfo tmpFldInfo = new CPBFieldInfo(1, "arr_open_func",
                    true, true, OpenFuncInfo.GetPBMsgInfo(), typeof(List<OpenFuncInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }



        #endregion


        #region Property

        /// <summary>
        /// The list is stored and returned by reference without copying, and it stays null until
        /// assigned. Callers should allow for null as well as for an empty list.
        /// </summary>
        public List<OpenFuncInfo> arr_open_func
        {
            get
            {
                return this._arr_open_func;
            }
            set
            {
                this._arr_open_func = value;
            }
        }


        #endregion
    }
}

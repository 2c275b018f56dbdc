/*
 * Describes a request message with a single 32-bit integer field, sort_id at tag 1. GetPBMsgInfo
 * builds its metadata on the first call and caches it in a static field for every later call.
 */
using System;
using PBBase;

namespace PackLianXuVC{
    public class C2M_LIANXU_V_C_MAIN : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public C2M_LIANXU_V_C_MAIN()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo retInfo = null;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = ".";
                gs_PBMsgInfo.strMsgName = "C2M_LIANXU_V_C_MAIN";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_LIANXU_V_C_MAIN);
                
                CPBFieldInfo _sort_id = new CPBFieldInfo(1, "sort_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_sort_id);
                
                gs_PBMsgInfo.AddFldInfoFinished();

            }
            retInfo = gs_PBMsgInfo;
   
            return retInfo;
        }
        #region Properties

        /// <summary>
        /// The backing Int32? starts null, so the getter's cast throws InvalidOperationException
        /// unless a value was set first; an explicit 0 reads back as 0.
        /// </summary>
        public int sort_id
        {
            get { return (int)this._sort_id;}
            set { this._sort_id = value; }
        }
        private Int32?  _sort_id = null;
        
        #endregion
    }
}

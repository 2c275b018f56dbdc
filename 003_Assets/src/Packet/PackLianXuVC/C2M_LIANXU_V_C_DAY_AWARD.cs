/*
 * Describes a three-field request message, sort_id, cond_num and day_num, for the PBBase layer.
 * GetPBMsgInfo builds a CPBMessageInfo once and caches it in a static field, and the instance
 * properties hold the values. Each property wraps a nullable Int32 that starts null, so a field
 * must be set before it is read.
 */
using System;
using PBBase;

namespace PackLianXuVC{
    public class C2M_LIANXU_V_C_DAY_AWARD : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public C2M_LIANXU_V_C_DAY_AWARD()
        {
        }

        /// <summary>
        /// On the first call it fills in the message name, the type to create and three 32-bit
        /// integer fields tagged 1 to 3, then calls AddFldInfoFinished as the last step. Later
        /// calls return the same cached object.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo retInfo = null;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = ".";
                gs_PBMsgInfo.strMsgName = "C2M_LIANXU_V_C_DAY_AWARD";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_LIANXU_V_C_DAY_AWARD);
                
                CPBFieldInfo _sort_id = new CPBFieldInfo(1, "sort_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_sort_id);
                CPBFieldInfo _cond_num = new CPBFieldInfo(2, "cond_num", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_cond_num);
                CPBFieldInfo _day_num = new CPBFieldInfo(3, "day_num", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_day_num);
                
                gs_PBMsgInfo.AddFldInfoFinished();

            }
            retInfo = gs_PBMsgInfo;
   
            return retInfo;
        }
        #region Properties

        /// <summary>
        /// Reading before any set casts a null Int32? to int and throws InvalidOperationException;
        /// cond_num and day_num behave the same way.
        /// </summary>
        public int sort_id
        {
            get { return (int)this._sort_id;}
            set { this._sort_id = value; }
        }
        private Int32?  _sort_id = null;

        public int cond_num
        {
            get { return (int)this._cond_num;}
            set { this._cond_num = value; }
        }
        private Int32?  _cond_num = null;

        public int day_num
        {
            get { return (int)this._day_num;}
            set { this._day_num = value; }
        }
        private Int32?  _day_num = null;
        
        #endregion
    }
}

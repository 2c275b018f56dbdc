/*
 * Describes a message carrying begin_time, end_time, character_level_min and character_level_max
 * as 32-bit integers tagged 1 to 4. GetPBMsgInfo lazily builds the CPBMessageInfo that maps these
 * tags and names to the type, caches it in gs_PBMsgInfo, and returns that same instance on every
 * later call. The properties hold the per-message values, each backed by a nullable Int32 that
 * starts null.
 */
using System;
using PBBase;

namespace PackLianXuVC{
    public class M2C_LIANXU_V_C_ACT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public M2C_LIANXU_V_C_ACT()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo retInfo = null;
            // Only the first call enters this block. It sets the message name to match the class
            // name, registers the four fields in tag order with encryption and zipping off, and
            // calls AddFldInfoFinished as the last step.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = ".";
                gs_PBMsgInfo.strMsgName = "M2C_LIANXU_V_C_ACT";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LIANXU_V_C_ACT);
                
                CPBFieldInfo _begin_time = new CPBFieldInfo(1, "begin_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_begin_time);
                CPBFieldInfo _end_time = new CPBFieldInfo(2, "end_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_end_time);
                CPBFieldInfo _character_level_min = new CPBFieldInfo(3, "character_level_min", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_character_level_min);
                CPBFieldInfo _character_level_max = new CPBFieldInfo(4, "character_level_max", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_character_level_max);
                
                gs_PBMsgInfo.AddFldInfoFinished();

            }
            retInfo = gs_PBMsgInfo;
   
            return retInfo;
        }
        #region Properties

        /// <summary>
        /// Each getter casts its Int32? to int, so reading a field that was never set throws
        /// InvalidOperationException, while a value of 0 set explicitly reads back as 0.
        /// </summary>
        public int begin_time
        {
            get { return (int)this._begin_time;}
            set { this._begin_time = value; }
        }
        private Int32?  _begin_time = null;

        public int end_time
        {
            get { return (int)this._end_time;}
            set { this._end_time = value; }
        }
        private Int32?  _end_time = null;

        public int character_level_min
        {
            get { return (int)this._character_level_min;}
            set { this._character_level_min = value; }
        }
        private Int32?  _character_level_min = null;

        public int character_level_max
        {
            get { return (int)this._character_level_max;}
            set { this._character_level_max = value; }
        }
        private Int32?  _character_level_max = null;
        
        #endregion
    }
}

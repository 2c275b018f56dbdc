/*
 * Defines a PackShenqi message with believe_sort_id and ns_pos as int32 values and a list of
 * believe_shenqi entries. It has the same two ints as C2M_SHENQI_OPEN_HOLE, with the list added.
 * GetPBMsgInfo creates the shared descriptor on first use and registers these as fields 1, 2 and
 * 3.
 */
using System.Collections.Generic;

namespace PackShenqi
{
    /// <summary>M2C_SHENQI_OPEN_HOLE</summary>
    public class M2C_SHENQI_OPEN_HOLE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Nullable backing fields, so believe_sort_id and ns_pos throw on read until a value is
        /// stored.
        /// </summary>
        private int? _believe_sort_id;
        private int? _ns_pos;
        /// <summary>
        /// Null after construction. The setter stores whatever reference it is given, null
        /// included.
        /// </summary>
        private List<believe_shenqi> _shenqi;

        #region CONSTRUCTOR
        public M2C_SHENQI_OPEN_HOLE()
        {
        }


        #endregion
        #region PROP FIELD

        public int believe_sort_id
        {
            get
            {
                return _believe_sort_id.Value;
            }
            set
            {
               _believe_sort_id = value;
            }
        }
        /// <summary>位置</summary>
        public int ns_pos
        {
            get
            {
                return _ns_pos.Value;
            }
            set
            {
               _ns_pos = value;
            }
        }
        public List<believe_shenqi> shenqi
        {
            get
            {
    	    	// Hands back the stored list itself rather than a new one.
    	    	return _shenqi;
            }
            set
            {
                _shenqi = value;
            }
        }
        #endregion

        #region PB MSG INFO
        /// <summary>获取PB信息</summary>
        public static  PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds and fills the descriptor, and every call returns the
            // static gs_PBMsgInfo.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShenqi";
                gs_PBMsgInfo.strMsgName = "M2C_SHENQI_OPEN_HOLE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHENQI_OPEN_HOLE);
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "believe_sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "ns_pos", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                // The list is field 3 here, after the two ints. M2C_SHENQI_DRESS puts it at 4 and
                // M2C_SHENQI_GET_INFO at 1.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, "shenqi", true, true, believe_shenqi.GetPBMsgInfo(), typeof(List<believe_shenqi>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            
            return gs_PBMsgInfo;
        }
        #endregion
    }
}

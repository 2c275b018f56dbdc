/*
 * Defines a PackShenqi message whose only content is a list of believe_shenqi entries, exposed
 * through the shenqi property. GetPBMsgInfo builds the shared descriptor once, with that list as
 * field 1.
 */
using System.Collections.Generic;

namespace PackShenqi
{
    /// <summary>M2C_SHENQI_GET_INFO</summary>
    public class M2C_SHENQI_GET_INFO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// The constructor creates no list, so shenqi reads as null until something is assigned.
        /// </summary>
        private List<believe_shenqi> _shenqi;

        #region CONSTRUCTOR
        public M2C_SHENQI_GET_INFO()
        {
        }

        #endregion

        #region PROP FIELD

        public List<believe_shenqi> shenqi
        {
            get
            {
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
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShenqi";
                gs_PBMsgInfo.strMsgName = "M2C_SHENQI_GET_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHENQI_GET_INFO);
                // Uses believe_shenqi.GetPBMsgInfo() as the element descriptor, the same call that
                // M2C_SHENQI_DRESS and M2C_SHENQI_OPEN_HOLE make.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "shenqi", true, true, believe_shenqi.GetPBMsgInfo(), typeof(List<believe_shenqi>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
    	    
            return gs_PBMsgInfo;
        }
        #endregion
    }
}

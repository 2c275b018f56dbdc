/*
 * Defines a PackShenqi message that carries two int32 values, believe_sort_id and ns_pos, held in
 * nullable fields behind int properties. GetPBMsgInfo builds one shared descriptor on first use,
 * registering these as fields 1 and 2, and returns it on every call.
 */
namespace PackShenqi
{
    /// <summary>C2M_SHENQI_OPEN_HOLE</summary>
    public class C2M_SHENQI_OPEN_HOLE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Null until assigned, so reading believe_sort_id on a new instance throws.
        /// </summary>
        private int? _believe_sort_id;
        private int? _ns_pos;

        #region CONSTRUCTOR
        public C2M_SHENQI_OPEN_HOLE()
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
        #endregion
        #region PB MSG INFO
        /// <summary>获取PB信息</summary>
        public static  PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call creates and fills gs_PBMsgInfo, and every call returns it.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShenqi";
                gs_PBMsgInfo.strMsgName = "C2M_SHENQI_OPEN_HOLE";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHENQI_OPEN_HOLE);
                // Numbering starts again at 1 for this message, so believe_sort_id is field 1
                // here, while it is field 2 in C2M_SHENQI_DRESS.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "believe_sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "ns_pos", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            
            return gs_PBMsgInfo;
        }
        #endregion
    }
}

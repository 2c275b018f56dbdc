/*
 * Defines a PackShenqi message that carries five int32 values: equip_id, a target believe_sort_id
 * and ns_pos, and a source from_believe_sort_id and from_ns_pos. Each value sits in a nullable
 * backing field, so an unset value is different from 0. Every getter reads its field through
 * .Value. GetPBMsgInfo builds one shared descriptor on the first call, mapping field numbers 1 to
 * 5 to these names as int32. Every later call returns that same object.
 */
namespace PackShenqi
{
    /// <summary>C2M_SHENQI_DRESS</summary>
    public class C2M_SHENQI_DRESS : PBBase.IPBData
    {
        /// <summary>
        /// Shared by all instances of this type, and stays null until the first GetPBMsgInfo call
        /// fills it.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Nullable so that "never assigned" can be told apart from an assigned 0.
        /// </summary>
        private int? _equip_id;
        private int? _believe_sort_id;
        private int? _ns_pos;
        private int? _from_believe_sort_id;
        private int? _from_ns_pos;

        #region CONSTRUCTOR
        public C2M_SHENQI_DRESS()
        {
        }

        #endregion
        #region PROP FIELD

        /// <summary>
        /// Reading this before any assignment throws InvalidOperationException, because a null int?
        /// has no Value. The same holds for the other four int properties.
        /// </summary>
        public int equip_id
        {
            get
            {
                return _equip_id.Value;
            }
            set
            {
               _equip_id = value;
            }
        }
        /// <summary>装备部位</summary>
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
        /// <summary>装备位置</summary>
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
        /// <summary>
        /// Together with from_ns_pos, this holds the slot the item comes from, while
        /// believe_sort_id and ns_pos hold the slot it goes to.
        /// </summary>
        public int from_believe_sort_id
        {
            get
            {
                return _from_believe_sort_id.Value;
            }
            set
            {
               _from_believe_sort_id = value;
            }
        }
        /// <summary>装备原来位置</summary>
        public int from_ns_pos
        {
            get
            {
                return _from_ns_pos.Value;
            }
            set
            {
               _from_ns_pos = value;
            }
        }

        #endregion
        #region PB MSG INFO

        /// <summary>获取PB信息</summary>
        public static  PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only on the first call. Later calls skip straight to the
            // return and reuse the same object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShenqi";
                gs_PBMsgInfo.strMsgName = "C2M_SHENQI_DRESS";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHENQI_DRESS);
                // The first argument is the field number. Numbers 1 to 5 follow the order of the
                // backing fields, and each entry pairs a name with typeof(int) and PBDT_INT32.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "believe_sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, "ns_pos", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(4, "from_believe_sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(5, "from_ns_pos", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                // Comes after the last AddFldInfo and closes the field list before the descriptor
                // is handed out.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            
            return gs_PBMsgInfo;
        }
        #endregion
    }
}

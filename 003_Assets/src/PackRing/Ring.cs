/*
 * Declares ring data messages for the PBBase serialization layer. Each class implements
 * PBBase.IPBData and has a static GetPBMsgInfo method. On its first call, that method builds a
 * CPBMessageInfo holding the package name, the message name, the class type and one CPBFieldInfo
 * per field. It caches the result in a static field, so later calls return the same object.
 * ch_ring_view_info carries four numbered fields, while C2M_RING_GET_BASE_INFO carries none.
 */
namespace PackRing
{
    public class ch_ring_view_info : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Stays null until assigned, and reading level before then throws
        /// InvalidOperationException because the getter reads Value of an empty nullable.
        /// </summary>
        private int? _level;

        /// <summary>
        /// Starts as an empty list, so reading active_indexes yields null only if the setter was
        /// given null.
        /// </summary>
        private System.Collections.Generic.List<int> _active_indexes = new System.Collections.Generic.List<int>();

        /// <summary>
        /// As with _level, the tupostatus getter throws if this was never assigned.
        /// </summary>
        private int? _tupostatus;

        private int? _jinglian_level;

        public int level
        {
            get
            {
                return this._level.Value;
            }
            set
            {
                this._level = value;
            }
        }

        public System.Collections.Generic.List<int> active_indexes
        {
            get
            {
                return this._active_indexes;
            }
            set
            {
                this._active_indexes = value;
            }
        }

        public int tupostatus
        {
            get
            {
                return this._tupostatus.Value;
            }
            set
            {
                this._tupostatus = value;
            }
        }

        /// <summary>
        /// Unlike level and tupostatus, this property passes the nullable through, so callers see
        /// null when it was never set rather than an exception.
        /// </summary>
        public int? jinglian_level
        {
            get
            {
                return this._jinglian_level;
            }
            set
            {
                this._jinglian_level = value;
            }
        }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (ch_ring_view_info.gs_PBMsgInfo == null)
            {
                ch_ring_view_info.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                ch_ring_view_info.gs_PBMsgInfo.strPkgName = "PackRing";
                ch_ring_view_info.gs_PBMsgInfo.strMsgName = "ch_ring_view_info";
                ch_ring_view_info.gs_PBMsgInfo.tpCreateMsg = typeof(PackRing.ch_ring_view_info);
                // Each entry pairs a tag number, 1 to 4 here, with a property name and the int32
                // datatype.
                PBBase.CPBFieldInfo field = new PBBase.CPBFieldInfo(1, "level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                ch_ring_view_info.gs_PBMsgInfo.AddFldInfo(field);
                // Here the type is the whole List<int> while the datatype is its int32 element,
                // and the third argument is true only for this entry.
                field = new PBBase.CPBFieldInfo(2, "active_indexes", true, true, null, typeof(System.Collections.Generic.List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                ch_ring_view_info.gs_PBMsgInfo.AddFldInfo(field);
                field = new PBBase.CPBFieldInfo(3, "tupostatus", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                ch_ring_view_info.gs_PBMsgInfo.AddFldInfo(field);
                // Differs from the level entry only in its fourth argument, matching its nullable
                // property.
                field = new PBBase.CPBFieldInfo(4, "jinglian_level", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                ch_ring_view_info.gs_PBMsgInfo.AddFldInfo(field);
                // Called after every AddFldInfo call for this message.
                ch_ring_view_info.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return ch_ring_view_info.gs_PBMsgInfo;
        }
    }

    public class C2M_RING_GET_BASE_INFO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (C2M_RING_GET_BASE_INFO.gs_PBMsgInfo == null)
            {
                C2M_RING_GET_BASE_INFO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2M_RING_GET_BASE_INFO.gs_PBMsgInfo.strPkgName = "PackRing";
                C2M_RING_GET_BASE_INFO.gs_PBMsgInfo.strMsgName = "C2M_RING_GET_BASE_INFO";
                C2M_RING_GET_BASE_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(PackRing.C2M_RING_GET_BASE_INFO);
                // No fields are added, so the message info is finished straight after its names
                // and type are set.
                C2M_RING_GET_BASE_INFO.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2M_RING_GET_BASE_INFO.gs_PBMsgInfo;
        }
    }
}

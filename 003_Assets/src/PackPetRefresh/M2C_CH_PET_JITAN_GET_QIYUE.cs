/*
 * Describes a response message made of three map fields and one list, all marked required.
 * GetPBMsgInfo builds the descriptor on the first call and caches it, adding fields 1 to 4 in
 * order before AddFldInfoFinished. Field 4 refers to the qiyue_dc_info descriptor, so building
 * this descriptor also builds and caches that one through its own GetPBMsgInfo. The properties are
 * plain references with no Nullable wrapper, so an unset one reads as null instead of throwing.
 */
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

namespace PackPetRefresh
{
/// <summary>
/// \~chinese 返回试炼契约信息
/// </summary>
    public class M2C_CH_PET_JITAN_GET_QIYUE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        /// <summary>
        /// \~chinese 构造函数
        /// </summary>
        public M2C_CH_PET_JITAN_GET_QIYUE()
        {
        }
        /// <summary>
        /// An untyped Hashtable that field 1 describes as a map; code reading entries must cast
        /// keys and values itself.
        /// </summary>
        private System.Collections.Hashtable _pets;
        public System.Collections.Hashtable pets
        {
            get
            {
                return _pets;
            }
            set 
            {
                _pets = value;
            }
        }
        private System.Collections.Hashtable _goddesses;
        public System.Collections.Hashtable goddesses
        {
            get
            {
                return _goddesses;
            }
            set 
            {
                _goddesses = value;
            }
        }
        /// <summary>
        /// Plain List&lt;int&gt;; it stays null until a list is assigned, so callers must check
        /// before iterating.
        /// </summary>
        private System.Collections.Generic.List<int> _buyed_list;
        public System.Collections.Generic.List<int> buyed_list
        {
            get
            {
                return _buyed_list;
            }
            set 
            {
                _buyed_list = value;
            }
        }
        /// <summary>
        /// A map whose entries the descriptor for field 4 ties to qiyue_dc_info messages.
        /// </summary>
        private System.Collections.Hashtable _sort_2_fin;
        public System.Collections.Hashtable sort_2_fin
        {
            get
            {
                return _sort_2_fin;
            }
            set 
            {
                _sort_2_fin = value;
            }
        }

        /// <summary>
        /// 消息信息
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_JITAN_GET_QIYUE";
                gs_PBMsgInfo.strPkgName = "com.road.yishi2";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_JITAN_GET_QIYUE);

                {
                    // A map field marked required with data type PBDT_INT32; the same settings are
                    // repeated for field 2, goddesses.
                    PBBase.CPBFieldInfo oFldInfo = new PBBase.CPBFieldInfo(
                        1, "pets",
                         /*bIsRepeated*/ false, /*bIsRequired*/ true, null, 
                        typeof(System.Collections.Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /*bIsMap*/ true, /*bIsPacked*/ false);
                    gs_PBMsgInfo.AddFldInfo(oFldInfo);
                }
                {
                    PBBase.CPBFieldInfo oFldInfo = new PBBase.CPBFieldInfo(
                        2, "goddesses",
                         /*bIsRepeated*/ false, /*bIsRequired*/ true, null, 
                        typeof(System.Collections.Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /*bIsMap*/ true, /*bIsPacked*/ false);
                    gs_PBMsgInfo.AddFldInfo(oFldInfo);
                }
                {
                    // Declared repeated and required but not packed, with each element of type
                    // PBDT_INT32.
                    PBBase.CPBFieldInfo oFldInfo = new PBBase.CPBFieldInfo(
                        3, "buyed_list",
                         /*bIsRepeated*/ true, /*bIsRequired*/ true, null, 
                        typeof(System.Collections.Generic.List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /*bIsMap*/ false, /*bIsPacked*/ false);
                    gs_PBMsgInfo.AddFldInfo(oFldInfo);
                }
                {
                    // The only field here with data type PBDT_MESSAGE. Passing
                    // qiyue_dc_info.GetPBMsgInfo() builds that nested descriptor first, if it does
                    // not exist yet, so it is available when this field is registered.
                    PBBase.CPBFieldInfo oFldInfo = new PBBase.CPBFieldInfo(
                        4, "sort_2_fin",
                         /*bIsRepeated*/ false, /*bIsRequired*/ true, qiyue_dc_info.GetPBMsgInfo(), 
                        typeof(System.Collections.Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, /*bIsMap*/ true, /*bIsPacked*/ false);
                    gs_PBMsgInfo.AddFldInfo(oFldInfo);
                }

                // Runs only after all four AddFldInfo calls, so the field list is complete at that
                // point.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}

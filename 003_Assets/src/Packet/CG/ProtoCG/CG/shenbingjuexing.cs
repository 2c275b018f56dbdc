/*
 * Defines two more PackShenbing message types: C2M_SHENBING_JUEXING holds one sort_id, and
 * M2C_SHENBING_JUEXING holds a sort_id and a list of shenbing_info. Both build a static
 * CPBMessageInfo on the first GetPBMsgInfo call and return that same object afterward. The second
 * class reaches into shenbing_info's descriptor for its list field.
 */
using PBBase;
using System;
using System.Collections.Generic;

namespace PackShenbing
{
    public class C2M_SHENBING_JUEXING : IPBData
    {
        /// <summary>
        /// Reading sort_id before it is assigned throws, since the getter reads
        /// Nullable&lt;int&gt;.Value.
        /// </summary>
        private System.Nullable<int> _sort_id;

        public int sort_id
        {
            get { return _sort_id.Value; }
            set { _sort_id = value; }
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        #region 构造函数
        public C2M_SHENBING_JUEXING()
        {
        }
        #endregion // 构造函数

        #region 实现 IPBData 接口
        /// <summary>
        /// The single field is registered as number 1 before AddFldInfoFinished. The names and
        /// creation type are set only after that.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                CPBFieldInfo stFieldInfo = null;
                {
                    stFieldInfo = new CPBFieldInfo(1, "sort_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
                    gs_PBMsgInfo.AddFldInfo(stFieldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.strMsgName = "C2M_SHENBING_JUEXING";
                gs_PBMsgInfo.strPkgName = "PackShenbing";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHENBING_JUEXING);
                return gs_PBMsgInfo;
            }
            else
            {
                return gs_PBMsgInfo;
            }
        }
        #endregion // 实现 IPBData 接口
    }

    public class M2C_SHENBING_JUEXING : IPBData
    {
        private System.Nullable<int> _sort_id;
        /// <summary>
        /// Null until assigned, because the constructor creates no list.
        /// </summary>
        private List<shenbing_info> _shenbing;

        public int sort_id
        {
            get { return _sort_id.Value; }
            set { _sort_id = value; }
        }
        public List<shenbing_info> shenbing
        {
            get { return _shenbing; }
            set { _shenbing = value; }
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        #region 构造函数
        public M2C_SHENBING_JUEXING()
        {
        }
        #endregion // 构造函数

        #region 实现 IPBData 接口
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                CPBFieldInfo stFieldInfo = null;
                {
                    stFieldInfo = new CPBFieldInfo(1, "sort_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
                    gs_PBMsgInfo.AddFldInfo(stFieldInfo);
                }
                {
                    // The list is number 2 here but number 4 in M2C_SHENBING_INJECT, since each
                    // message numbers its own fields from 1. The shenbing_info descriptor is
                    // fetched while this descriptor is still being filled.
                    stFieldInfo = new CPBFieldInfo(2, "shenbing", true, true, shenbing_info.GetPBMsgInfo(), typeof(List<shenbing_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE);
                    gs_PBMsgInfo.AddFldInfo(stFieldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.strMsgName = "M2C_SHENBING_JUEXING";
                gs_PBMsgInfo.strPkgName = "PackShenbing";
                // Records this class as the type to create for the message.
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHENBING_JUEXING);
                return gs_PBMsgInfo;
            }
            else
            {
                return gs_PBMsgInfo;
            }
        }
        #endregion // 实现 IPBData 接口
    }

}

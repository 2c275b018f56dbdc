/*
 * Defines two guide messages for the PBBase layer: a server-to-client list of guide ids and a
 * client request that carries one guide index. Each class lazily builds a CPBMessageInfo
 * descriptor in its static GetPBMsgInfo and caches it, registering fields by number before calling
 * AddFldInfoFinished.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackGuides
{
    public class M2C_GUIDES_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private List<int> _guides = new List<int>();
        public List<int> guides
        {
            get { return _guides; }
            set { _guides = value; }
        }

        public M2C_GUIDES_INFO()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo != null)
                return gs_PBMsgInfo;
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GUIDES_INFO);
            CPBFieldInfo pbField;
            gs_PBMsgInfo.strMsgName = "M2C_GUIDES_INFO";
            gs_PBMsgInfo.strPkgName = "PackGuides";
            // A repeated plain int32 field, so no nested descriptor is passed and the element
            // container type is given as List<int>.
            pbField = new CPBFieldInfo(1, "guides", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbField);
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }
    }
    public class C2M_GUIDES_RSYNC_GUIDE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Nullable byte backing: reading idx before setting it throws, and values are limited to
        /// 0–255, matching the PBDT_UINT8 wire type registered below.
        /// </summary>
        private byte? _idx;
        public byte idx
        {
            get { return (byte)_idx; }
            set { _idx = value; }
        }

        public C2M_GUIDES_RSYNC_GUIDE()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo != null)
                return gs_PBMsgInfo;
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GUIDES_RSYNC_GUIDE);
            CPBFieldInfo pbField;
            gs_PBMsgInfo.strMsgName = "C2M_GUIDES_RSYNC_GUIDE";
            gs_PBMsgInfo.strPkgName = "PackGuides";
            pbField = new CPBFieldInfo(1, "idx", false, false, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(pbField);
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }
    }
}

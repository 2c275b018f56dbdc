/*
 * Describes a two-field message to the PBBase layer and carries its values: gcid as an unsigned
 * 64-bit field 1 and action as a 32-bit integer field 2. GetPBMsgInfo creates the descriptor once,
 * caches it in gs_PBMsgInfo and returns it on every call. Each setter wraps the value in Nullable,
 * and each getter reads Value, so a field read before being set throws InvalidOperationException.
 */
using System;
using PBBase;

namespace areaCombine
{
    public class C2B_QUERY_UKEY_BY_GCID : IPBData
    {

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Without this check each call would build a fresh descriptor. With it, the fields are
            // registered only once.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "areaCombine";
                gs_PBMsgInfo.strMsgName = "C2B_QUERY_UKEY_BY_GCID";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_QUERY_UKEY_BY_GCID);



                {
                    CPBFieldInfo fieldInfo = new CPBFieldInfo(1, "gcid", false, false, null, typeof(System.UInt64), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                }

                {
                    CPBFieldInfo fieldInfo = new CPBFieldInfo(2, "action", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                }

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;

        public System.UInt64 gcid
        {
            set
            {
                this._gcid = new System.Nullable<ulong>(value);
            }

            get
            {
                return this._gcid.Value;
            }
        }


        public System.Int32 action
        {
            set
            {
                this._action = new System.Nullable<int>(value);
            }

            get
            {
                return this._action.Value;
            }
        }


        public C2B_QUERY_UKEY_BY_GCID()
        {
        }
        private Nullable<System.UInt64> _gcid;

        private Nullable<System.Int32> _action;
    }
}

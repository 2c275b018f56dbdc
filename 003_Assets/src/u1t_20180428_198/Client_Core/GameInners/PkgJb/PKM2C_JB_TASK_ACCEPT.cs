/*
 * Carries one unsigned type value as field 1 with the same layout as C2PKM_JB_TASK_ACCEPT, but
 * under its own name and with its own static description, so the two are registered and cached
 * separately. The description is built on the first GetPBMsgInfo call and reused after that.
 */
using System;
using PBBase;
namespace PackJb
{
    public class PKM2C_JB_TASK_ACCEPT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private uint? _type;
        public PKM2C_JB_TASK_ACCEPT() { }

        public uint type
        {
            get
            {
                // Throws InvalidOperationException if type was never set, instead of returning 0.
                return this._type.Value;
            }
            set
            {
                this._type = new System.Nullable<uint>(value);
            }
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackJb";
                gs_PBMsgInfo.strMsgName = "PKM2C_JB_TASK_ACCEPT";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_JB_TASK_ACCEPT);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(
                    1,
                    "type",
                    false,
                    false,
                    null,
                    typeof(uint),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32,
                    false,
                    false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}

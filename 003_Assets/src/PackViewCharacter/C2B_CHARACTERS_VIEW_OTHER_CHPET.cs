/*
 * Describes a message holding a ulong view_gcid and an int cpid, along with the shared field
 * metadata used to handle it. On first use, GetPBMsgInfo builds one static CPBMessageInfo by
 * adding field 1 and then field 2 before calling AddFldInfoFinished, and it returns that same
 * instance afterwards.
 */
using PBBase;
namespace PackViewCharacter
{
    public class C2B_CHARACTERS_VIEW_OTHER_CHPET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private ulong? _view_gcid;
        private int? _cpid;
        public C2B_CHARACTERS_VIEW_OTHER_CHPET()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2B_CHARACTERS_VIEW_OTHER_CHPET";
                gs_PBMsgInfo.strPkgName = "PackViewCharacter";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CHARACTERS_VIEW_OTHER_CHPET);
                CPBFieldInfo cPBFieldInfo_1 = new CPBFieldInfo(1, "view_gcid", false, false, null, typeof(ulong), 19, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_1);
                CPBFieldInfo cPBFieldInfo_2 = new CPBFieldInfo(2, "cpid", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_2);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo result = gs_PBMsgInfo;
            return result;
        }

        public ulong view_gcid
        {
            get
            {
                // Throws InvalidOperationException if view_gcid was never set, because .Value is
                // read from a null ulong?.
                return this._view_gcid.Value;
            }
            set
            {
                this._view_gcid = new ulong?(value);
            }
        }

        public int cpid
        {
            get
            {
                // Follows the same rule as view_gcid: reading an unset cpid throws rather than
                // returning 0.
                return this._cpid.Value;
            }
            set
            {
                this._cpid = new int?(value);
            }
        }
    }
}

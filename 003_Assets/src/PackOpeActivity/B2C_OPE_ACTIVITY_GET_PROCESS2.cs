/*
 * Describes a message with one repeated integer field and holds its list. GetPBMsgInfo builds that
 * one-field table on its first call and returns the same cached table afterwards.
 */
namespace PackOpeActivity
{
    using PBBase;
    using System.Collections.Generic;

    public class B2C_OPE_ACTIVITY_GET_PROCESS2 : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<int> _call_player_vips;

        public B2C_OPE_ACTIVITY_GET_PROCESS2()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackOpeActivity";
                gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_GET_PROCESS2";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_GET_PROCESS2);
                // No nested table is passed because the elements are plain ints, unlike the record
                // lists in the sibling messages.
                CPBFieldInfo item = new CPBFieldInfo(1, "call_player_vips", true, true, null, typeof(List<int>), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<int> call_player_vips
        {
            get
            {
                // Returns null until a list is set. The setter stores the caller's list reference,
                // so later changes to that list show here.
                return this._call_player_vips;
            }
            set
            {
                this._call_player_vips = value;
            }
        }
    }
}

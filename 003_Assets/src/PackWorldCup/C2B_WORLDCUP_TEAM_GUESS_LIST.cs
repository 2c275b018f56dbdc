/*
 * Describes a message with a single string field, unique_keys, registered as field 1. GetPBMsgInfo
 * builds its CPBMessageInfo on first use and caches it.
 */
namespace PackWorldCup
{
    using PBBase;

    public class C2B_WORLDCUP_TEAM_GUESS_LIST : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private string _unique_keys;

        public string unique_keys
        {
            // Unlike the int-backed properties elsewhere in this package, reading an unset value
            // here does not throw; it just returns null.
            get => 
                this._unique_keys;
            set => 
                this._unique_keys = value;
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackWorldCup";
                gs_PBMsgInfo.strMsgName = "C2B_WORLDCUP_TEAM_GUESS_LIST";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WORLDCUP_TEAM_GUESS_LIST);
                CPBFieldInfo item = new CPBFieldInfo(1, "unique_keys", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}

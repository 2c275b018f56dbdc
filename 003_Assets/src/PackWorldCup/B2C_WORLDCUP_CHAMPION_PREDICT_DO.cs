/*
 * Describes a message with one int field, country_id. GetPBMsgInfo fills in the package name,
 * message name, type to create and a single field entry on its first call, then hands back the
 * cached object on later calls.
 */
namespace PackWorldCup
{
    using PBBase;

    public class B2C_WORLDCUP_CHAMPION_PREDICT_DO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _country_id;

        public int country_id
        {
            // Reading this before any set throws InvalidOperationException, because the backing
            // int? is still null.
            get => 
                this._country_id.Value;
            set => 
                this._country_id = new int?(value);
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackWorldCup";
                gs_PBMsgInfo.strMsgName = "B2C_WORLDCUP_CHAMPION_PREDICT_DO";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WORLDCUP_CHAMPION_PREDICT_DO);
                CPBFieldInfo item = new CPBFieldInfo(1, "country_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}

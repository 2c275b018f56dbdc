/*
 * Defines a message type with a single field, equips, which is a list of
 * PackChristmas.DayAwardInfo entries. Its descriptor is built once, on the first GetPBMsgInfo
 * call, and cached in a static field for all later calls.
 */
using System.Collections.Generic;
namespace PackWine
{
    public class B2C_MAKE_WINE_MAKE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        private List<PackChristmas.DayAwardInfo> _equips;
        public B2C_MAKE_WINE_MAKE()
        {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "B2C_MAKE_WINE_MAKE";
                gs_PBMsgInfo.strPkgName = "BtlProto";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_MAKE_WINE_MAKE);
                // The nested DayAwardInfo descriptor is fetched first, so it exists when this list
                // field is registered.
                PBBase.CPBFieldInfo item = new PBBase.CPBFieldInfo(1, "equips", true, true, PackChristmas.DayAwardInfo.GetPBMsgInfo(), typeof(List<PackChristmas.DayAwardInfo>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public List<PackChristmas.DayAwardInfo> equips
        {
            get
            {
                return this._equips;
            }
            set
            {
                this._equips = value;
            }
        }
    }
}

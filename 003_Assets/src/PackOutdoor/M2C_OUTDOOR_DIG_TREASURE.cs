/*
 * Declares a message carrying one list of equip_info entries, with its field description built
 * lazily and cached on first use.
 */
namespace PackOutdoor
{
    using System.Collections.Generic;
    using PackActive;
    using PBBase;

    public class M2C_OUTDOOR_DIG_TREASURE : IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private List<equip_info> _awards;

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackOutdoor";
                gs_PBMsgInfo.strMsgName = "M2C_OUTDOOR_DIG_TREASURE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_OUTDOOR_DIG_TREASURE);
                // Field 1 nests equip_info's description, so the first call here also builds
                // equip_info's message info before this one is finished.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "awards", true, true, equip_info.GetPBMsgInfo(), typeof(List<equip_info>), 21, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<equip_info> awards
        {
            get
            {
                // Returns the stored reference as is, which is null until a list is set.
                return this._awards;
            }
            set
            {
                this._awards = value;
                return;
            }
        }
    }
}

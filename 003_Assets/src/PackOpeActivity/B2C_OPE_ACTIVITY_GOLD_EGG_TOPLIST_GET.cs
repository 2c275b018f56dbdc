/*
 * Describes a message that pairs an integer time with a list of EggGoldTopMember records, and
 * holds those two values. When GetPBMsgInfo builds its table, it first builds the EggGoldTopMember
 * table that field 2 points to, then caches the finished result.
 */
namespace PackOpeActivity
{
    using PBBase;
    using System.Collections.Generic;

    public class B2C_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Nullable so that an unset value stays distinct from zero; the getter throws while it is
        /// null.
        /// </summary>
        private int? _last_updated;
        private List<EggGoldTopMember> _voucher_toplist;

        public B2C_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackOpeActivity";
                gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET);
                CPBFieldInfo item = new CPBFieldInfo(1, "last_updated", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // EggGoldTopMember.GetPBMsgInfo runs here, inside this method's first call, so
                // both tables are ready once this returns.
                item = new CPBFieldInfo(2, "voucher_toplist", true, true, EggGoldTopMember.GetPBMsgInfo(), typeof(List<EggGoldTopMember>), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int last_updated
        {
            get
            {
                return this._last_updated.Value;
            }
            set
            {
                this._last_updated = new int?(value);
            }
        }

        public List<EggGoldTopMember> voucher_toplist
        {
            get
            {
                // Null until set, because the constructor does not create the list.
                return this._voucher_toplist;
            }
            set
            {
                this._voucher_toplist = value;
            }
        }
    }
}

/*
 * Holds two int fields, luptime as field 1 and act_id as field 2, and provides their descriptor
 * through GetPBMsgInfo. Its field settings match C2B_ACT_MONSTER_HUNTER_ATTACK except for names
 * and order.
 */
using PBBase;
namespace PackMHunter
{
    public class C2B_ACT_MONSTER_HUNTER_INFO_GET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        private int? _luptime;
        private int? _act_id;
        public C2B_ACT_MONSTER_HUNTER_INFO_GET()
        {
        }
        /// <summary>
        /// The descriptor is built only while the static cache is null, so every caller shares one
        /// object. Both fields are added before AddFldInfoFinished is called.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackMHunter";
                gs_PBMsgInfo.strMsgName = "C2B_ACT_MONSTER_HUNTER_INFO_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_ACT_MONSTER_HUNTER_INFO_GET);
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "luptime", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo(2, "act_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int luptime
        {
            get
            {
                // Throws InvalidOperationException if luptime has not been set, because the
                // backing int? is cast directly; act_id behaves the same way.
                return (int)this._luptime;
            }
            set
            {
                this._luptime = new int?(value);
            }
        }
        public int act_id
        {
            get
            {
                return (int)this._act_id;
            }
            set
            {
                this._act_id = new int?(value);
            }
        }
    }
}

/*
 * Defines a PackMHunter message that carries a list of ChMHunter entries and an int luptime.
 * Through GetPBMsgInfo it gives PBBase a descriptor of the message's name, type and numbered
 * fields. Each instance is a plain holder whose properties are read and written directly.
 */
using System.Collections.Generic;
using PBBase;
namespace PackMHunter
{
    public class B2C_ACT_MONSTER_HUNTER_INFO_GET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        private List<ChMHunter> _ch_mhunters;
        private int? _luptime;
        public B2C_ACT_MONSTER_HUNTER_INFO_GET()
        {
        }
        /// <summary>
        /// Builds the descriptor on the first call and returns that same instance on every later
        /// call. Field 1 calls ChMHunter.GetPBMsgInfo(), so building this descriptor also builds
        /// ChMHunter's.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackMHunter";
                gs_PBMsgInfo.strMsgName = "B2C_ACT_MONSTER_HUNTER_INFO_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_ACT_MONSTER_HUNTER_INFO_GET);
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "ch_mhunters", true, true, ChMHunter.GetPBMsgInfo(), typeof(List<ChMHunter>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo(2, "luptime", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public List<ChMHunter> ch_mhunters
        {
            get
            {
                return this._ch_mhunters;
            }
            set
            {
                this._ch_mhunters = value;
            }
        }
        public int luptime
        {
            get
            {
                // The nullable backing field is cast directly, so reading luptime before it has
                // ever been set throws InvalidOperationException.
                return (int)this._luptime;
            }
            set
            {
                this._luptime = new int?(value);
            }
        }
    }
}

/*
 * Holds an aoi_id integer and a single PackGarnetor.pos value called curpos, the same fields,
 * numbers and codes as godd_info. Its static descriptor is cached separately under the message
 * name monster_info, so the two remain distinct message types. GetPBMsgInfo builds this descriptor
 * on the first call and then returns the cached instance.
 */
using System;
using PBBase;

namespace PackGangWar
{
    public class monster_info : PBBase.IPBData 
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Empty until the setter runs, so reading aoi_id before any assignment throws
        /// InvalidOperationException.
        /// </summary>
        private System.Nullable<int> _aoi_id;
        private PackGarnetor.pos _curpos;
        public int aoi_id
        {
            get
            {
                return this._aoi_id.Value;
            }
            set
            {
                this._aoi_id = new System.Nullable<int>(value);
            }
        }
        public PackGarnetor.pos curpos
        {
            get
            {
                // Returns the stored reference, null if never assigned.
                return this._curpos;
            }
            set
            {
                this._curpos = value;
            }
        }
        public monster_info()
        {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (PackGangWar.monster_info.gs_PBMsgInfo == null)
            {
                PackGangWar.monster_info.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PackGangWar.monster_info.gs_PBMsgInfo.strPkgName = "PackGangWar";
                PackGangWar.monster_info.gs_PBMsgInfo.tpCreateMsg = typeof(PackGangWar.monster_info);
                PackGangWar.monster_info.gs_PBMsgInfo.strMsgName = "monster_info";
                PBBase.CPBFieldInfo pbfieldInfo = new PBBase.CPBFieldInfo((1), "aoi_id", false, false, null, typeof(int), 12, false, false);
                PackGangWar.monster_info.gs_PBMsgInfo.AddFldInfo(pbfieldInfo);
                // As in godd_info, a single nested value: both flags are false, and it carries the
                // pos descriptor with code 21.
                pbfieldInfo = new PBBase.CPBFieldInfo((2), "curpos", false, false, PackGarnetor.pos.GetPBMsgInfo(), typeof(PackGarnetor.pos), 21, false, false);
                PackGangWar.monster_info.gs_PBMsgInfo.AddFldInfo(pbfieldInfo);
                PackGangWar.monster_info.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return PackGangWar.monster_info.gs_PBMsgInfo;
        }
    }
}

/*
 * Holds a message with a war_id and two lists of PackGarnetor.pos values, endposes and startposes,
 * plus the descriptor PBBase uses to map them to fields 1, 2 and 3. GetPBMsgInfo builds that
 * descriptor on the first call and caches it in a static field. Both list fields take their
 * element descriptor from PackGarnetor.pos.GetPBMsgInfo, which is called once for each list during
 * the build. Until a setter runs, war_id reads throw, and both lists are null.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackGangWar
{
    public class PKM2C_GANGWAR_GAME_SCENE : PBBase.IPBData 
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Unset until assigned; reading war_id before the setter runs throws
        /// InvalidOperationException through .Value.
        /// </summary>
        private System.Nullable<int> _war_id;
        private List<PackGarnetor.pos> _endposes;
        private List<PackGarnetor.pos> _startposes;
        public int war_id
        {
            get
            {
                return this._war_id.Value;
            }
            set
            {
                this._war_id = new System.Nullable<int>(value);
            }
        }
        public List<PackGarnetor.pos> endposes
        {
            get
            {
                // Hands back the stored list reference, so adding to the returned list changes
                // this message's contents directly.
                return this._endposes;
            }
            set
            {
                this._endposes = value;
            }
        }
        public List<PackGarnetor.pos> startposes
        {
            get
            {
                return this._startposes;
            }
            set
            {
                this._startposes = value;
            }
        }
        public PKM2C_GANGWAR_GAME_SCENE()
        {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only when the cache is empty; later calls skip straight to
            // the return with the same instance.
            if (PackGangWar.PKM2C_GANGWAR_GAME_SCENE.gs_PBMsgInfo == null)
            {
                PackGangWar.PKM2C_GANGWAR_GAME_SCENE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PackGangWar.PKM2C_GANGWAR_GAME_SCENE.gs_PBMsgInfo.strPkgName = "PackGangWar";
                PackGangWar.PKM2C_GANGWAR_GAME_SCENE.gs_PBMsgInfo.tpCreateMsg = typeof(PackGangWar.PKM2C_GANGWAR_GAME_SCENE);
                PackGangWar.PKM2C_GANGWAR_GAME_SCENE.gs_PBMsgInfo.strMsgName = "PKM2C_GANGWAR_GAME_SCENE";
                PBBase.CPBFieldInfo pbfieldInfo = new PBBase.CPBFieldInfo((1), "war_id", false, false, null, typeof(int), 12, false, false);
                PackGangWar.PKM2C_GANGWAR_GAME_SCENE.gs_PBMsgInfo.AddFldInfo(pbfieldInfo);
                pbfieldInfo = new PBBase.CPBFieldInfo((2), "endposes", true, true, PackGarnetor.pos.GetPBMsgInfo(), typeof(List<PackGarnetor.pos>), 21, false, false);
                PackGangWar.PKM2C_GANGWAR_GAME_SCENE.gs_PBMsgInfo.AddFldInfo(pbfieldInfo);
                pbfieldInfo = new PBBase.CPBFieldInfo((3), "startposes", true, true, PackGarnetor.pos.GetPBMsgInfo(), typeof(List<PackGarnetor.pos>), 21, false, false);
                PackGangWar.PKM2C_GANGWAR_GAME_SCENE.gs_PBMsgInfo.AddFldInfo(pbfieldInfo);
                // Comes after the last AddFldInfo, so all three fields are registered before the
                // call.
                PackGangWar.PKM2C_GANGWAR_GAME_SCENE.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return PackGangWar.PKM2C_GANGWAR_GAME_SCENE.gs_PBMsgInfo;
        }
    }
}

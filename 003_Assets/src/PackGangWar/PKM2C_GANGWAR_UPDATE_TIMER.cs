/*
 * Holds a message with an event_time integer and a list of PackGarnetor.pos values called
 * endposes. GetPBMsgInfo builds its descriptor once, registering event_time as field 1 and
 * endposes as field 2, and caches it in a static field. The list uses the element descriptor from
 * PackGarnetor.pos.GetPBMsgInfo.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackGangWar
{
    public class PKM2C_GANGWAR_UPDATE_TIMER : PBBase.IPBData 
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Empty until the setter stores a value; the getter reads .Value, so event_time throws
        /// InvalidOperationException if read first.
        /// </summary>
        private System.Nullable<int> _event_time;
        private List<PackGarnetor.pos> _endposes;
        public int event_time
        {
            get
            {
                return this._event_time.Value;
            }
            set
            {
                this._event_time = new System.Nullable<int>(value);
            }
        }
        public List<PackGarnetor.pos> endposes
        {
            get
            {
                // Returns the list itself, null if it was never assigned.
                return this._endposes;
            }
            set
            {
                this._endposes = value;
            }
        }
        public PKM2C_GANGWAR_UPDATE_TIMER()
        {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (PackGangWar.PKM2C_GANGWAR_UPDATE_TIMER.gs_PBMsgInfo == null)
            {
                PackGangWar.PKM2C_GANGWAR_UPDATE_TIMER.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PackGangWar.PKM2C_GANGWAR_UPDATE_TIMER.gs_PBMsgInfo.strPkgName = "PackGangWar";
                PackGangWar.PKM2C_GANGWAR_UPDATE_TIMER.gs_PBMsgInfo.tpCreateMsg = typeof(PackGangWar.PKM2C_GANGWAR_UPDATE_TIMER);
                PackGangWar.PKM2C_GANGWAR_UPDATE_TIMER.gs_PBMsgInfo.strMsgName = "PKM2C_GANGWAR_UPDATE_TIMER";
                PBBase.CPBFieldInfo pbfieldInfo = new PBBase.CPBFieldInfo((1), "event_time", false, false, null, typeof(int), 12, false, false);
                PackGangWar.PKM2C_GANGWAR_UPDATE_TIMER.gs_PBMsgInfo.AddFldInfo(pbfieldInfo);
                // Same field number, flags, code 21 and element type as endposes in
                // PKM2C_GANGWAR_GAME_SCENE.
                pbfieldInfo = new PBBase.CPBFieldInfo((2), "endposes", true, true, PackGarnetor.pos.GetPBMsgInfo(), typeof(List<PackGarnetor.pos>), 21, false, false);
                PackGangWar.PKM2C_GANGWAR_UPDATE_TIMER.gs_PBMsgInfo.AddFldInfo(pbfieldInfo);
                PackGangWar.PKM2C_GANGWAR_UPDATE_TIMER.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return PackGangWar.PKM2C_GANGWAR_UPDATE_TIMER.gs_PBMsgInfo;
        }
    }
}

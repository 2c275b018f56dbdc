/*
 * Holds a message with two integer scores and a list of godd_info entries, and builds the
 * descriptor PBBase uses to map these properties to numbered fields. GetPBMsgInfo registers
 * cur_score as field 1, total_score as field 2 and godds as field 3. It pulls in godd_info's
 * descriptor for the list elements, so that descriptor is built first if it is not yet cached. A
 * new instance starts with every field unset.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackGangWar
{
    public class PKM2C_GANGWAR_GAME_GODD : PBBase.IPBData 
    {
        /// <summary>
        /// Shared by all instances; null until the first GetPBMsgInfo call fills it, and every
        /// later call returns that same object.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Empty until the setter runs. The getter reads .Value, so reading cur_score before any
        /// assignment throws InvalidOperationException, while an assigned 0 reads back as 0.
        /// </summary>
        private System.Nullable<int> _cur_score;
        /// <summary>
        /// Same unset-until-assigned rule as _cur_score, so reading total_score first throws.
        /// </summary>
        private System.Nullable<int> _total_score;
        private List<godd_info> _godds;
        public int cur_score
        {
            get
            {
                return this._cur_score.Value;
            }
            set
            {
                this._cur_score = new System.Nullable<int>(value);
            }
        }
        public int total_score
        {
            get
            {
                return this._total_score.Value;
            }
            set
            {
                this._total_score = new System.Nullable<int>(value);
            }
        }
        public List<godd_info> godds
        {
            get
            {
                // Returns the stored list itself rather than a copy, or null if it was never
                // assigned.
                return this._godds;
            }
            set
            {
                this._godds = value;
            }
        }
        public PKM2C_GANGWAR_GAME_GODD()
        {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (PackGangWar.PKM2C_GANGWAR_GAME_GODD.gs_PBMsgInfo == null)
            {
                PackGangWar.PKM2C_GANGWAR_GAME_GODD.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PackGangWar.PKM2C_GANGWAR_GAME_GODD.gs_PBMsgInfo.strPkgName = "PackGangWar";
                PackGangWar.PKM2C_GANGWAR_GAME_GODD.gs_PBMsgInfo.tpCreateMsg = typeof(PackGangWar.PKM2C_GANGWAR_GAME_GODD);
                PackGangWar.PKM2C_GANGWAR_GAME_GODD.gs_PBMsgInfo.strMsgName = "PKM2C_GANGWAR_GAME_GODD";
                PBBase.CPBFieldInfo pbfieldInfo = new PBBase.CPBFieldInfo((1), "cur_score", false, false, null, typeof(int), 12, false, false);
                PackGangWar.PKM2C_GANGWAR_GAME_GODD.gs_PBMsgInfo.AddFldInfo(pbfieldInfo);
                pbfieldInfo = new PBBase.CPBFieldInfo((2), "total_score", false, false, null, typeof(int), 12, false, false);
                PackGangWar.PKM2C_GANGWAR_GAME_GODD.gs_PBMsgInfo.AddFldInfo(pbfieldInfo);
                // Unlike the int fields, the list field passes true for both flags, the element
                // descriptor from godd_info and code 21 instead of 12.
                pbfieldInfo = new PBBase.CPBFieldInfo((3), "godds", true, true, godd_info.GetPBMsgInfo(), typeof(List<godd_info>), 21, false, false);
                PackGangWar.PKM2C_GANGWAR_GAME_GODD.gs_PBMsgInfo.AddFldInfo(pbfieldInfo);
                PackGangWar.PKM2C_GANGWAR_GAME_GODD.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return PackGangWar.PKM2C_GANGWAR_GAME_GODD.gs_PBMsgInfo;
        }
    }
}

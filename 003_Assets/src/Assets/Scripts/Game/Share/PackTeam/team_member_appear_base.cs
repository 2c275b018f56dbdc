/*
 * Holds three optional appearance fields, head_id, prof and gender, for a team member, plus a
 * lazily built descriptor registering them as wire fields 1 to 3. Each property exposes the
 * Nullable itself, so reading an unset value yields null rather than throwing.
 */
using UnityEngine;
using System;
using PBBase;


namespace PackTeam
{
    public class team_member_appear_base : PBBase.IPBData
    {
        /// <summary>
        /// head_id returns null when never set, so callers should test HasValue before using it;
        /// prof and gender behave the same way.
        /// </summary>
        public System.Nullable<int> head_id
        {
            get { return _head_id; }
            set { _head_id = value; }
        }

        public System.Nullable<uint> prof
        {
            get { return _prof; }
            set { _prof = value; }
        }

        public System.Nullable<uint> gender
        {
            get { return _gender; }
            set { _gender = value; }
        }
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// team_member_base.GetPBMsgInfo calls this, so it may first be built as part of that
        /// descriptor; repeat calls return the cached object.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.tpCreateMsg = typeof(team_member_appear_base);
                gs_PBMsgInfo.strPkgName = "PackTeam";
                gs_PBMsgInfo.strMsgName = "PackTeam.team_member_appear_base";

                CPBFieldInfo pbField;
                // head_id is registered as signed INT32, while prof and gender are UINT32.
                pbField = new CPBFieldInfo(1, "head_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new CPBFieldInfo(2, "prof", false, true, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new CPBFieldInfo(3, "gender", false, true, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public team_member_appear_base() { }

        private System.Nullable<int> _head_id;
        private System.Nullable<uint> _prof;
        private System.Nullable<uint> _gender;
    }
}

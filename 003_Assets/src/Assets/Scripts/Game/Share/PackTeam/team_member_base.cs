/*
 * Holds the compact per-member entry stored in team_base_info.members: a nick, an optional nested
 * team_member_appear_base and an int level. It also builds, lazily, a descriptor for wire fields 1
 * to 3. The descriptor for field 2 comes from team_member_appear_base.GetPBMsgInfo, which is built
 * on demand the first time this one is.
 */
using UnityEngine;
using System;
using PBBase;


namespace PackTeam
{
    public class team_member_base : PBBase.IPBData
    {
        public string nick
        {
            get { return _nick; }
            set { _nick = value; }
        }

        public team_member_appear_base appear_base_data
        {
            get { return _appear_base_data; }
            set { _appear_base_data = value; }
        }

        /// <summary>
        /// level unwraps with .Value, so reading it before assignment throws
        /// InvalidOperationException, whereas nick and appear_base_data just return null.
        /// </summary>
        public int level
        {
            get { return _level.Value; }
            set { _level = value; }
        }
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.tpCreateMsg = typeof(team_member_base);
                gs_PBMsgInfo.strPkgName = "PackTeam";
                gs_PBMsgInfo.strMsgName = "PackTeam.team_member_base";

                CPBFieldInfo pbField;
                pbField = new CPBFieldInfo(1, "nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new CPBFieldInfo(2, "appear_base_data", false, true, team_member_appear_base.GetPBMsgInfo(), typeof(team_member_appear_base), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                // level is registered as signed INT32 here, while team_member registers its own
                // level as UINT32.
                pbField = new CPBFieldInfo(3, "level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public team_member_base() { }

        private string _nick;
        private team_member_appear_base _appear_base_data;
        private System.Nullable<int> _level;
    }
}

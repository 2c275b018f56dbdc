/*
 * Carries one team member's record as a message object, with nullable backing fields behind the
 * properties and a lazily built static descriptor listing nine wire fields. gcid, total_fc, level,
 * is_robot and vip unwrap with .Value and throw InvalidOperationException when unset. fc is
 * exposed as int?, and nick, unique_key and appear_base_data are references, so they read as null
 * when absent. Building the descriptor first builds appear_base's descriptor for the nested field
 * 6.
 */
using UnityEngine;
using System;
using PBBase;


namespace PackTeam
{
    public class team_member : PBBase.IPBData
    {
        public ulong gcid
        {
            get { return _gcid.Value; }
            set { _gcid = value; }
        }

        public string nick
        {
            get { return _nick; }
            set { _nick = value; }
        }

        public uint total_fc
        {
            get { return _total_fc.Value; }
            set { _total_fc = value; }
        }

        public uint level
        {
            get { return _level.Value; }
            set { _level = value; }
        }

        public uint is_robot
        {
            get { return _is_robot.Value; }
            set { _is_robot = value; }
        }

        public appear_base appear_base_data
        {
            get { return _appear_base_data; }
            set { _appear_base_data = value; }
        }

        /// <summary>
        /// vip is signed and registered as INT32, unlike the unsigned level and total_fc.
        /// </summary>
        public int vip
        {
            get { return _vip.Value; }
            set { _vip = value; }
        }

        /// <summary>
        /// Unlike the other numeric properties, fc passes the nullable straight through, so a
        /// freshly created member returns null here instead of throwing.
        /// </summary>
        public int? fc
        {
            get { return _fc; }
            set { _fc = value; }
        }

        public string unique_key
        {
            get { return _unique_key; }
            set { _unique_key = value; }
        }
        /// <summary>
        /// Shared across all team_member instances and filled on the first GetPBMsgInfo call.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.tpCreateMsg = typeof(team_member);
                gs_PBMsgInfo.strPkgName = "PackTeam";
                gs_PBMsgInfo.strMsgName = "PackTeam.team_member";

                CPBFieldInfo pbField;
                pbField = new CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new CPBFieldInfo(2, "nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new CPBFieldInfo(3, "total_fc", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new CPBFieldInfo(4, "level", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new CPBFieldInfo(5, "is_robot", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                // Field 6 is a single nested message rather than a list, so it is given
                // appear_base's descriptor instead of null.
                pbField = new CPBFieldInfo(6, "appear_base_data", false, true, appear_base.GetPBMsgInfo(), typeof(appear_base), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new CPBFieldInfo(7, "vip", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                // fc and unique_key carry the same flag pair as the nested field 6, unlike the
                // plain scalars at tags 1 to 5 and 7.
                pbField = new CPBFieldInfo(8, "fc", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new CPBFieldInfo(9, "unique_key", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public team_member() { }

        /// <summary>
        /// Backing fields start absent, and only a setter call gives them a value here.
        /// </summary>
        private System.Nullable<ulong> _gcid;
        private string _nick;
        private System.Nullable<uint> _total_fc;
        private System.Nullable<uint> _level;
        private System.Nullable<uint> _is_robot;
        private appear_base _appear_base_data;
        private System.Nullable<int> _vip;
        private int? _fc;
        private string _unique_key;
    }
}

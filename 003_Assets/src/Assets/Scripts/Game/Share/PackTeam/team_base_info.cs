/*
 * Holds one team summary as a message object whose scalars sit in nullable backing fields, so
 * "never set" stays distinct from zero. The uint and ulong properties read through .Value and
 * throw InvalidOperationException if read before assignment. The static GetPBMsgInfo builds a
 * shared descriptor on its first call only, pairing field numbers 1 to 9 with property names, CLR
 * types and wire data types. Field 9 nests team_member_base, so building this descriptor first
 * builds that type's descriptor, and through it team_member_appear_base's.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PBBase;


namespace PackTeam
{
    public class team_base_info : PBBase.IPBData
    {
        /// <summary>
        /// Assigning stores the value and marks it present; reading it while absent throws rather
        /// than returning 0, and the same holds for every other uint or ulong property here.
        /// </summary>
        public uint child_game_type_id
        {
            get { return _child_game_type_id.Value; }
            set { _child_game_type_id = value; }
        }

        public uint id
        {
            get { return _id.Value; }
            set { _id = value; }
        }

        /// <summary>
        /// Strings and the members list have no nullable wrapper and simply return null when unset.
        /// </summary>
        public string captain_nick
        {
            get { return _captain_nick; }
            set { _captain_nick = value; }
        }

        public uint total_fc
        {
            get { return _total_fc.Value; }
            set { _total_fc = value; }
        }

        public uint member_num
        {
            get { return _member_num.Value; }
            set { _member_num = value; }
        }

        public uint is_code
        {
            get { return _is_code.Value; }
            set { _is_code = value; }
        }

        public uint captain_gang_id
        {
            get { return _captain_gang_id.Value; }
            set { _captain_gang_id = value; }
        }

        public ulong captain_gcid
        {
            get { return _captain_gcid.Value; }
            set { _captain_gcid = value; }
        }

        /// <summary>
        /// The getter hands back the stored list reference itself, so adding to the returned list
        /// changes this message; it is null until assigned.
        /// </summary>
        public List<team_member_base> members
        {
            get { return _members; }
            set { _members = value; }
        }
        /// <summary>
        /// Cached descriptor shared by every instance; it stays null until the first GetPBMsgInfo
        /// call fills it.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The null check means registration runs once; later calls return the same object
            // without adding fields again.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.tpCreateMsg = typeof(team_base_info);
                gs_PBMsgInfo.strPkgName = "PackTeam";
                gs_PBMsgInfo.strMsgName = "PackTeam.team_base_info";

                CPBFieldInfo pbField;
                // Each entry pairs a wire tag with the property name as spelled above, its CLR
                // type and its PBMSG_DATATYPE code; captain_gcid at tag 8 is the only 64-bit
                // field.
                pbField = new CPBFieldInfo(1, "child_game_type_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new CPBFieldInfo(2, "id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new CPBFieldInfo(3, "captain_nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new CPBFieldInfo(4, "total_fc", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new CPBFieldInfo(5, "member_num", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new CPBFieldInfo(6, "is_code", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new CPBFieldInfo(7, "captain_gang_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new CPBFieldInfo(8, "captain_gcid", false, false, null, typeof(ulong), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                // The List type plus the nested descriptor describe a repeated sub-message;
                // calling team_member_base.GetPBMsgInfo here ensures that descriptor exists before
                // this one is finished.
                pbField = new CPBFieldInfo(9, "members", true, true, team_member_base.GetPBMsgInfo(), typeof(List<team_member_base>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public team_base_info() { }

        /// <summary>
        /// A freshly constructed instance has every one of these fields absent.
        /// </summary>
        private System.Nullable<uint> _child_game_type_id;
        private System.Nullable<uint> _id;
        private string _captain_nick;
        private System.Nullable<uint> _total_fc;
        private System.Nullable<uint> _member_num;
        private System.Nullable<uint> _is_code;
        private System.Nullable<uint> _captain_gang_id;
        private System.Nullable<ulong> _captain_gcid;
        private List<team_member_base> _members;
    }
}

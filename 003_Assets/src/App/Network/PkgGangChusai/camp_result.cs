/*
 * Describes one camp's result: a camp number, a gang title, a score and a list of member entries,
 * plus a descriptor that maps them to field numbers 1 to 4. Building this descriptor also asks
 * member for its own descriptor, so the nested type's layout exists before field 4 is registered.
 * The list starts empty, so a new instance reads as zero members rather than null.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using PBBase;

namespace PackGangBattleChusai
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class camp_result : IPBData
    {
        private uint? _camp;
        /// <summary>
        /// Unlike the nullable numbers, the title has no separate unset marker; it reads as null
        /// until it is assigned.
        /// </summary>
        private string _gang_title;
        private uint? _score;
        private List<member> _members = new List<member>();

        public camp_result()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGangBattleChusai";

                gs_PBMsgInfo.strMsgName = "camp_result";
                gs_PBMsgInfo.tpCreateMsg = typeof(camp_result);

                {
                    CPBFieldInfo field = new CPBFieldInfo(1, "camp", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(field);
                }

                {
                    CPBFieldInfo field = new CPBFieldInfo(2, "gang_title", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                    gs_PBMsgInfo.AddFldInfo(field);
                }

                {
                    CPBFieldInfo field = new CPBFieldInfo(3, "score", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(field);
                }

                {
                    // Field 4 is the only field here that passes true for both flags, a nested
                    // descriptor and the type List<member>, so it carries a sequence of member
                    // messages rather than a single scalar.
                    CPBFieldInfo field = new CPBFieldInfo(4, "members", true, true, member.GetPBMsgInfo(), typeof(List<member>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                    gs_PBMsgInfo.AddFldInfo(field);
                }

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public uint camp
        {
            get { return _camp.Value; }
            set { _camp = value; }
        }
        public string gang_title
        {
            get { return _gang_title; }
            set { _gang_title = value;}
        }
        public uint score
        {
            get { return _score.Value; }
            set { _score = value; }
        }
        public List<member> members
        {
            get { return _members; }
            set { _members = value;}
        }
    }
}

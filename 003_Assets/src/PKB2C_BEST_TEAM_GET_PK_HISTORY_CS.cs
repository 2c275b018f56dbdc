/*
 * Declares a message that pairs one cs_team_base record with a list of cs_pk_history entries.
 * GetPBMsgInfo builds its cached descriptor by first asking each nested type for its own
 * descriptor, so those descriptors exist before this one is finalized. Unlike the int-backed
 * messages, both properties return their fields directly, so they give null instead of throwing
 * when unset.
 */
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    public class PKB2C_BEST_TEAM_GET_PK_HISTORY_CS : PBBase.IPBData
    {
        static private PBBase.CPBMessageInfo gs_PBMsgInfo;

        //team_info
        private cs_team_base _team_info;
        //members
        private List<PackBestTeam.cs_pk_history> _members;

        #region Constructor
        public PKB2C_BEST_TEAM_GET_PK_HISTORY_CS()
        {
            AwakeFillPBIData();

        }
        #endregion
        #region Method
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {

                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "PKB2C_BEST_TEAM_GET_PK_HISTORY_CS";
                gs_PBMsgInfo.tpCreateMsg = typeof(PackBestTeam.PKB2C_BEST_TEAM_GET_PK_HISTORY_CS);

                {
                    PBBase.CPBFieldInfo pbFldInfo = null;

                    // This is a message-typed field: the nested descriptor comes from
                    // cs_team_base.GetPBMsgInfo, and the data type is PBDT_MESSAGE instead of a
                    // scalar code.
                    pbFldInfo = new PBBase.CPBFieldInfo(
                        1
                    , "team_info"
                    , false
                    , false
                    , PackBestTeam.cs_team_base.GetPBMsgInfo()
                    , typeof(cs_team_base)
                    , (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE
                    , false
                    , false
                    );
                    gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                }

                {
                    PBBase.CPBFieldInfo pbFldInfo = null;

                    // The two flags that stay false for every single-valued field in these files
                    // are true here, together with the List<cs_pk_history> type, and cs_pk_history
                    // supplies the element descriptor.
                    pbFldInfo = new PBBase.CPBFieldInfo(
                        2
                    , "members"
                    , true
                    , true
                    , PackBestTeam.cs_pk_history.GetPBMsgInfo()
                    , typeof(List<PackBestTeam.cs_pk_history>)
                    , (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE
                    , false
                    , false
                    );
                    gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        #endregion


        #region FastProperty

        //team_info
        public PackBestTeam.cs_team_base team_info
        {
            get { return _team_info; }
            set { _team_info = value; }
        }

        //members
        public List<PackBestTeam.cs_pk_history> members
        {
            get { return _members; }
            // The setter stores the caller's list reference itself, so later changes to that list
            // show through this message.
            set { _members = value; }
        }
        #endregion


    }

}

/*
 * Describes a message with no fields to the PBBase framework. One static CPBMessageInfo is built
 * on the first GetPBMsgInfo call and holds the package name, the message name and the type to
 * create. Each constructor call runs AwakeFillPBIData.
 */
using PBBase;

namespace PackBestTeam
{
    public class C2PKB_BEST_TEAM_CS_MATCH_STATUS : PBBase.IPBData
    {
        /// <summary>
        /// Null until GetPBMsgInfo first runs; after that, one instance is shared by all callers.
        /// </summary>
        static private PBBase.CPBMessageInfo gs_PBMsgInfo;

        #region Constructor
        public C2PKB_BEST_TEAM_CS_MATCH_STATUS()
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
                gs_PBMsgInfo.strMsgName = "C2PKB_BEST_TEAM_CS_MATCH_STATUS";
                gs_PBMsgInfo.tpCreateMsg = typeof(PackBestTeam.C2PKB_BEST_TEAM_CS_MATCH_STATUS);
                // Called only after the names and type are set, with no field entries added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        #endregion

    }

}

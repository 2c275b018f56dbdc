/*
 * Declares a message holding one int field, score, as field number 1. GetPBMsgInfo builds the
 * descriptor once and reuses it, and the score value sits in a nullable backing field behind a
 * plain int property.
 */
using PBBase;

namespace PackBestTeam
{
    public class PKM2C_BEST_TEAM_CS_MATCH_LUNKONG : PBBase.IPBData
    {
        static private PBBase.CPBMessageInfo gs_PBMsgInfo;

        //score
        private int? _score;

        #region Constructor
        public PKM2C_BEST_TEAM_CS_MATCH_LUNKONG()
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
                gs_PBMsgInfo.strMsgName = "PKM2C_BEST_TEAM_CS_MATCH_LUNKONG";
                gs_PBMsgInfo.tpCreateMsg = typeof(PackBestTeam.PKM2C_BEST_TEAM_CS_MATCH_LUNKONG);

                {
                    PBBase.CPBFieldInfo pbFldInfo = null;

                    // The field is scalar, so no nested descriptor is passed, and its data type is
                    // PBDT_INT32 to match the int CLR type.
                    pbFldInfo = new PBBase.CPBFieldInfo(
                        1
                    , "score"
                    , false
                    , false
                    , null
                    , typeof(int)
                    , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32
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

        //score
        public int score
        {
            // Reading score before it has been set throws InvalidOperationException, since the
            // nullable has no value.
            get { return _score.Value; }
            set { _score = value; }
        }
        #endregion


    }

}

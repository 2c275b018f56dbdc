/*
 * Declares a message with three int fields, status, end_time and rank, numbered 1 to 3.
 * GetPBMsgInfo builds one descriptor that all instances share, registering each field with its
 * number, name, CLR type and PBDT_INT32 data type before finalizing it. Each value is held in a
 * nullable backing field, so an instance keeps whether a field was ever assigned, while the public
 * properties expose plain ints.
 */
using PBBase;

namespace PackBestTeam
{
    public class PKB2C_BEST_TEAM_CS_MATCH_STATUS : PBBase.IPBData
    {
        static private PBBase.CPBMessageInfo gs_PBMsgInfo;

        //status
        private int? _status;
        //end_time
        private int? _end_time;
        //rank
        private int? _rank;

        #region Constructor
        public PKB2C_BEST_TEAM_CS_MATCH_STATUS()
        {
            AwakeFillPBIData();

        }
        #endregion
        #region Method
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is null only before the first call, so later calls skip the build and
            // reuse the same object.
            if (gs_PBMsgInfo == null)
            {

                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "PKB2C_BEST_TEAM_CS_MATCH_STATUS";
                gs_PBMsgInfo.tpCreateMsg = typeof(PackBestTeam.PKB2C_BEST_TEAM_CS_MATCH_STATUS);

                {
                    PBBase.CPBFieldInfo pbFldInfo = null;

                    // The arguments are field number 1, the name, two flags left false, no nested
                    // descriptor because the field is scalar, then the CLR type int and the INT32
                    // data type, followed by two more false flags.
                    pbFldInfo = new PBBase.CPBFieldInfo(
                        1
                    , "status"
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

                {
                    PBBase.CPBFieldInfo pbFldInfo = null;

                    pbFldInfo = new PBBase.CPBFieldInfo(
                        2
                    , "end_time"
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

                {
                    PBBase.CPBFieldInfo pbFldInfo = null;

                    pbFldInfo = new PBBase.CPBFieldInfo(
                        3
                    , "rank"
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
                // Finalizing happens only after all three fields have been added in ascending
                // field-number order.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        #endregion


        #region FastProperty

        //status
        public int status
        {
            // Reading before any assignment throws InvalidOperationException, because
            // Nullable<int>.Value has no value to return; end_time and rank behave the same way.
            get { return _status.Value; }
            set { _status = value; }
        }

        //end_time
        public int end_time
        {
            get { return _end_time.Value; }
            set { _end_time = value; }
        }

        //rank
        public int rank
        {
            get { return _rank.Value; }
            set { _rank = value; }
        }
        #endregion


    }

}

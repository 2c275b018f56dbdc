/*
 * Declares the entry record used in the members list of PKB2C_BEST_TEAM_GET_PK_HISTORY_CS: a nick
 * string plus four int fields, score, win, lose and lunkong, numbered 1 to 5. GetPBMsgInfo builds
 * one shared descriptor on first use, registers the fields in number order and then finalizes it;
 * the history message calls it to get the element descriptor for its list. The string field is a
 * plain reference that reads as null when unset, while the ints sit in nullable backing fields
 * whose properties throw when read before assignment.
 */
using PBBase;

namespace PackBestTeam
{
    /// <summary>
    /// pk_history
    /// </summary>
    public class cs_pk_history : PBBase.IPBData
    {
        /// <summary>
        /// This field is shared by all instances and built lazily by GetPBMsgInfo, and it stays
        /// null until that method first runs.
        /// </summary>
        static private PBBase.CPBMessageInfo gs_PBMsgInfo;

        //用户昵称
        private string _nick;
        //当前积分
        private int? _score;
        //胜利场次
        private int? _win;
        //失败场次
        private int? _lose;
        //lunkong
        private int? _lunkong;

        #region Constructor
        public cs_pk_history()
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
                gs_PBMsgInfo.strMsgName = "cs_pk_history";
                gs_PBMsgInfo.tpCreateMsg = typeof(cs_pk_history);

                {
                    PBBase.CPBFieldInfo pbFldInfo = null;

                    // Field 1 is the only string field here, so it pairs typeof(string) with
                    // PBDT_STRING instead of the INT32 code the other fields use.
                    pbFldInfo = new PBBase.CPBFieldInfo(
                        1
                    , "nick"
                    , false
                    , false
                    , null
                    , typeof(string)
                    , (int)PBBase.PBMSG_DATATYPE.PBDT_STRING
                    , false
                    , false
                    );
                    gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                }

                {
                    PBBase.CPBFieldInfo pbFldInfo = null;

                    pbFldInfo = new PBBase.CPBFieldInfo(
                        2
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

                {
                    PBBase.CPBFieldInfo pbFldInfo = null;

                    pbFldInfo = new PBBase.CPBFieldInfo(
                        3
                    , "win"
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
                        4
                    , "lose"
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

                    // lunkong is registered like the other ints, as field 5 with PBDT_INT32, and
                    // the descriptor's field order follows the number order of these blocks.
                    pbFldInfo = new PBBase.CPBFieldInfo(
                        5
                    , "lunkong"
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
                // This is called once, after field 5, so the finished descriptor holds all five
                // fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        #endregion


        #region FastProperty

        //用户昵称
        public string nick
        {
            // The getter returns the stored reference as is, which is null on a fresh instance
            // until a value is assigned.
            get { return _nick; }
            set { _nick = value; }
        }

        //当前积分
        public int score
        {
            // Nullable<int>.Value throws InvalidOperationException when score was never set, and
            // win, lose and lunkong follow the same rule.
            get { return _score.Value; }
            set { _score = value; }
        }

        //胜利场次
        public int win
        {
            get { return _win.Value; }
            set { _win = value; }
        }

        //失败场次
        public int lose
        {
            get { return _lose.Value; }
            set { _lose = value; }
        }

        //lunkong
        public int lunkong
        {
            get { return _lunkong.Value; }
            set { _lunkong = value; }
        }
        #endregion
    }

}

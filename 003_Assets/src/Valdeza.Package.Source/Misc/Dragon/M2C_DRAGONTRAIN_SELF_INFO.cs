/*
 * Describes a two-field message with an int score and an int rank, numbered 1 and 2 in the
 * descriptor that GetPBMsgInfo builds on its first call and returns from the static cache
 * afterwards. Both properties wrap the value in a Nullable<int> when set and read Value when got,
 * so reading either one before it is assigned throws InvalidOperationException.
 */
#pragma warning disable 1591

namespace PackDragonTrain
{
    
    public class M2C_DRAGONTRAIN_SELF_INFO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        
        public M2C_DRAGONTRAIN_SELF_INFO()
        {
        }
        
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if ((gs_PBMsgInfo == null))
            {
                // This block runs only while gs_PBMsgInfo is still null, so later calls skip it
                // and share one descriptor instance.
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackDragonTrain";
                gs_PBMsgInfo.strMsgName = "M2C_DRAGONTRAIN_SELF_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DRAGONTRAIN_SELF_INFO);
                PBBase.CPBFieldInfo tmpFldInfo;
                tmpFldInfo = new PBBase.CPBFieldInfo(1, "score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                tmpFldInfo = new PBBase.CPBFieldInfo(2, "rank", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            PBBase.CPBMessageInfo ret;
            ret = gs_PBMsgInfo;
            return ret;
        }
        
        private System.Nullable<int> _score;
        
        public int score
        {
            get
            {
                return this._score.Value;
            }
            set
            {
                // Setting 0 still counts as set, because HasValue becomes true.
                this._score = new System.Nullable<int>(value);;
            }
        }
        
        private System.Nullable<int> _rank;
        
        public int rank
        {
            get
            {
                return this._rank.Value;
            }
            set
            {
                this._rank = new System.Nullable<int>(value);;
            }
        }
    }
}
#pragma warning restore 1591

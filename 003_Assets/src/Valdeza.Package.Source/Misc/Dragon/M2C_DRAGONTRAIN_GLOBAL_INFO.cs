/*
 * Describes a message that holds the score needed to pass, the current score and a ranking list.
 * The first GetPBMsgInfo call builds the descriptor with fields 1 pass_need_score, 2 cur_score and
 * 3 ranks, and later calls reuse it from the static cache. The two int properties throw
 * InvalidOperationException if read before they are set. The ranks property returns whatever list
 * reference was assigned, which is null by default.
 */
#pragma warning disable 1591

namespace PackDragonTrain
{
    
    public class M2C_DRAGONTRAIN_GLOBAL_INFO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        
        public M2C_DRAGONTRAIN_GLOBAL_INFO()
        {
        }
        
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if ((gs_PBMsgInfo == null))
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackDragonTrain";
                gs_PBMsgInfo.strMsgName = "M2C_DRAGONTRAIN_GLOBAL_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DRAGONTRAIN_GLOBAL_INFO);
                PBBase.CPBFieldInfo tmpFldInfo;
                tmpFldInfo = new PBBase.CPBFieldInfo(1, "pass_need_score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                tmpFldInfo = new PBBase.CPBFieldInfo(2, "cur_score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                // In the finish message ranks is field 1, but here it is field 3, so a field's
                // number belongs to its message and not to its name.
                tmpFldInfo = new PBBase.CPBFieldInfo(3, "ranks", true, true, global::PackDragonTrain.ScoreRankItem.GetPBMsgInfo(), typeof(System.Collections.Generic.List<global::PackDragonTrain.ScoreRankItem>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                // This call follows every AddFldInfo call in the block, so a new field entry
                // belongs above it with the next free number, 4.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            PBBase.CPBMessageInfo ret;
            ret = gs_PBMsgInfo;
            return ret;
        }
        
        private System.Nullable<int> _pass_need_score;
        
        public int pass_need_score
        {
            get
            {
                return this._pass_need_score.Value;
            }
            set
            {
                this._pass_need_score = new System.Nullable<int>(value);;
            }
        }
        
        private System.Nullable<int> _cur_score;
        
        public int cur_score
        {
            get
            {
                return this._cur_score.Value;
            }
            set
            {
                this._cur_score = new System.Nullable<int>(value);;
            }
        }
        
        private System.Collections.Generic.List<global::PackDragonTrain.ScoreRankItem> _ranks;
        
        public System.Collections.Generic.List<ScoreRankItem> ranks
        {
            get
            {
                return this._ranks;
            }
            set
            {
                this._ranks = value;
            }
        }
    }
}
#pragma warning restore 1591

/*
 * Wraps a single GeneReward as message field 1 with the PBDT_MESSAGE code. On its first call,
 * GetPBMsgInfo asks GeneReward.GetPBMsgInfo for the nested table, which in turn fetches the cross
 * and Bianyi tables, and caches the result in a static field.
 */
using PBBase;

namespace PackGene
{
    public class M2C_GENE_PEIYANG_CONFIRM : PBBase.IPBData
    {
        private static  PBBase.CPBMessageInfo gs_PBMsgInfo;
//member vars & properties
//REQUIRED: GeneReward reward
        private GeneReward _reward;
        public  GeneReward reward
        {
            // Returns null until a GeneReward is assigned; unlike the int properties elsewhere,
            // reading it never throws.
            get{return _reward;}
            set{_reward = value;}
        }
//methods
        public  M2C_GENE_PEIYANG_CONFIRM() {}
        public  static  PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "M2C_GENE_PEIYANG_CONFIRM";
                gs_PBMsgInfo.strPkgName = "PackGene";
                gs_PBMsgInfo.tpCreateMsg = (typeof(M2C_GENE_PEIYANG_CONFIRM));

                PBBase.CPBFieldInfo fldInfo;

//REQUIRED: GeneReward reward
                fldInfo = new PBBase.CPBFieldInfo(1, "reward", 
                    false, false, GeneReward.GetPBMsgInfo(),
                    typeof(GeneReward) , (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();

            }

            return gs_PBMsgInfo;
        }
        
        
    }
}

/*
 * Describes a message of four required int32 fields, gene_id, quality, star and gold, in two
 * forms: a data object and a static field table that PBBase code reads through GetPBMsgInfo. Each
 * property keeps its value in a Nullable<int>. An instance made with the empty constructor
 * therefore holds no values, and reading any property before assigning it throws
 * InvalidOperationException from Nullable.Value. GetPBMsgInfo builds the table on its first call,
 * caches it in a static field and returns that same instance afterward. GeneReward's table build
 * calls it to describe its bianyi field.
 */
using System;
using PBBase;

namespace PackGene
{
    public class Bianyi : PBBase.IPBData
    {
        /// <summary>
        /// Shared by all instances and null until the first GetPBMsgInfo call fills it in.
        /// </summary>
        private static  PBBase.CPBMessageInfo gs_PBMsgInfo;
//member vars & properties
//REQUIRED: int gene_id
        private System.Nullable<int> _gene_id;
        public  int gene_id
        {
            get{return _gene_id.Value;}
            set{_gene_id = value;}
        }
//REQUIRED: int quality
        private System.Nullable<int> _quality;
        public  int quality
        {
            get{return _quality.Value;}
            set{_quality = value;}
        }
//REQUIRED: int star
        private System.Nullable<int> _star;
        public  int star
        {
            get{return _star.Value;}
            set{_star = value;}
        }
//REQUIRED: int gold
        private System.Nullable<int> _gold;
        public  int gold
        {
            get{return _gold.Value;}
            set{_gold = value;}
        }
//methods
        public  Bianyi() {}
        public  static  PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "Bianyi";
                gs_PBMsgInfo.strPkgName = "PackGene";
                gs_PBMsgInfo.tpCreateMsg = (typeof(Bianyi));

                PBBase.CPBFieldInfo fldInfo;

//REQUIRED: int gene_id
                fldInfo = new PBBase.CPBFieldInfo(1, "gene_id", 
                    false, false, null,
                    typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                // Field numbers run 1 to 4 in the order the properties are declared. Each is
                // registered as a plain int with both leading flags false and no nested table.
                gs_PBMsgInfo.AddFldInfo(fldInfo);

//REQUIRED: int quality
                fldInfo = new PBBase.CPBFieldInfo(2, "quality", 
                    false, false, null,
                    typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

//REQUIRED: int star
                fldInfo = new PBBase.CPBFieldInfo(3, "star", 
                    false, false, null,
                    typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

//REQUIRED: int gold
                fldInfo = new PBBase.CPBFieldInfo(4, "gold", 
                    false, false, null,
                    typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();

            }

            // On every later call the null check fails, so the build is skipped and this same
            // cached instance is returned.
            return gs_PBMsgInfo;
        }
        
        
    }
}

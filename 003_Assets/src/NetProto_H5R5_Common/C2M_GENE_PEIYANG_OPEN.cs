/*
 * Describes a message with one required int32 field, pos, for PBBase code. An instance keeps pos
 * in a Nullable<int>, so reading it before assignment throws. GetPBMsgInfo builds the single-entry
 * table on its first call and caches it in a static field, which every later call returns.
 */
using System;
using PBBase;

namespace PackGene
{
    public class C2M_GENE_PEIYANG_OPEN : PBBase.IPBData
    {
        private static  PBBase.CPBMessageInfo gs_PBMsgInfo;
//member vars & properties
//REQUIRED: int pos
        private System.Nullable<int> _pos;
        public  int pos
        {
            get{return _pos.Value;}
            set{_pos = value;}
        }
//methods
        public  C2M_GENE_PEIYANG_OPEN() {}
        public  static  PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2M_GENE_PEIYANG_OPEN";
                gs_PBMsgInfo.strPkgName = "PackGene";
                gs_PBMsgInfo.tpCreateMsg = (typeof(C2M_GENE_PEIYANG_OPEN));

                PBBase.CPBFieldInfo fldInfo;

//REQUIRED: int pos
                fldInfo = new PBBase.CPBFieldInfo(1, "pos", 
                    false, false, null,
                    typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                // pos is field number 1, a plain int entry with no nested table.
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();

            }

            return gs_PBMsgInfo;
        }
        
        
    }
}

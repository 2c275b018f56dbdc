/*
 * Holds the fields of a PackGene reward message and describes them to PBBase. Fields marked
 * REQUIRED keep a nullable backing value but expose a plain int, while the four quality and star
 * fields expose the nullable value directly. The static GetPBMsgInfo builds one shared descriptor
 * on first call. That descriptor records, for each of the fifteen fields, its field number, name,
 * CLR type and a PBBase data type code, then closes the list with AddFldInfoFinished.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackGene
{
    /// <summary>
    /// Implements PBBase.IPBData, so it can be handled wherever that interface is expected.
    /// </summary>
    public class GeneReward : PBBase.IPBData
    {
        /// <summary>
        /// Shared by every instance. It stays null until GetPBMsgInfo first runs, then holds the
        /// finished descriptor.
        /// </summary>
        private static  PBBase.CPBMessageInfo gs_PBMsgInfo;
//member vars & properties
//REQUIRED: int ch_gene_id
        private System.Nullable<int> _ch_gene_id;
        /// <summary>
        /// Reading this before it is set throws InvalidOperationException, because the getter calls
        /// Value on an empty Nullable&lt;int&gt;. The other plain-int properties behave the same
        /// way.
        /// </summary>
        public  int ch_gene_id
        {
            get{return _ch_gene_id.Value;}
            set{_ch_gene_id = value;}
        }
//REQUIRED: int reward_type
        private System.Nullable<int> _reward_type;
        public  int reward_type
        {
            get{return _reward_type.Value;}
            set{_reward_type = value;}
        }
//REQUIRED: int exp
        private System.Nullable<int> _exp;
        public  int exp
        {
            get{return _exp.Value;}
            set{_exp = value;}
        }
//REQUIRED: List<int> jjs
        private System.Collections.Generic.List<int> _jjs;
        /// <summary>
        /// Has no default list, so jjs is null on a new instance until a list is assigned.
        /// </summary>
        public  System.Collections.Generic.List<int> jjs
        {
            get{return _jjs;}
            set{_jjs = value;}
        }
//REQUIRED: int cz_times
        private System.Nullable<int> _cz_times;
        public  int cz_times
        {
            get{return _cz_times.Value;}
            set{_cz_times = value;}
        }
//REQUIRED: int add_fc
        private System.Nullable<int> _add_fc;
        public  int add_fc
        {
            get{return _add_fc.Value;}
            set{_add_fc = value;}
        }
//REQUIRED: int old_level
        private System.Nullable<int> _old_level;
        public  int old_level
        {
            get{return _old_level.Value;}
            set{_old_level = value;}
        }
//REQUIRED: int new_level
        private System.Nullable<int> _new_level;
        public  int new_level
        {
            get{return _new_level.Value;}
            set{_new_level = value;}
        }
//REQUIRED: cross other
        private cross _other;
        /// <summary>
        /// A reference to a nested message. It stays null until assigned, and it is registered
        /// below as field 9 with the descriptor of cross.
        /// </summary>
        public  cross other
        {
            get{return _other;}
            set{_other = value;}
        }
//REQUIRED: Bianyi bianyi
        private Bianyi _bianyi;
        public  Bianyi bianyi
        {
            get{return _bianyi;}
            set{_bianyi = value;}
        }
//REQUIRED: int add_star
        private System.Nullable<int> _add_star;
        public  int add_star
        {
            get{return _add_star.Value;}
            set{_add_star = value;}
        }
        /// <summary>
        /// Unlike the REQUIRED fields, this getter returns the Nullable itself, so callers can test
        /// HasValue instead of risking an exception.
        /// </summary>
        private System.Nullable<int> _old_quality;
        public  System.Nullable<int> old_quality
        {
            get{return _old_quality;}
            set{_old_quality = value;}
        }
        private System.Nullable<int> _new_quality;
        public  System.Nullable<int> new_quality
        {
            get{return _new_quality;}
            set{_new_quality = value;}
        }
        private System.Nullable<int> _old_star;
        public  System.Nullable<int> old_star
        {
            get{return _old_star;}
            set{_old_star = value;}
        }
        private System.Nullable<int> _new_star;
        public  System.Nullable<int> new_star
        {
            get{return _new_star;}
            set{_new_star = value;}
        }

        /// <summary>
        /// Leaves every field unset: nullable ints empty, and the list and message references null.
        /// </summary>
        public  GeneReward() {}
        /// <summary>
        /// Returns the cached descriptor, building it only when the static field is still null.
        /// </summary>
        public  static  PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The null check makes only the first call do the work; later calls skip straight to
            // the return.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "GeneReward";
                gs_PBMsgInfo.strPkgName = "PackGene";
                // Stores the message's own type alongside the package and message names.
                gs_PBMsgInfo.tpCreateMsg = (typeof(GeneReward));

                PBBase.CPBFieldInfo fldInfo;

//REQUIRED: int ch_gene_id
                fldInfo = new PBBase.CPBFieldInfo(1, "ch_gene_id", 
                    false, false, null,
                    typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                // Each scalar REQUIRED field is registered with both flags false, no nested
                // descriptor, CLR type int and PBDT_INT32.
                gs_PBMsgInfo.AddFldInfo(fldInfo);

//REQUIRED: int reward_type
                fldInfo = new PBBase.CPBFieldInfo(2, "reward_type", 
                    false, false, null,
                    typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

//REQUIRED: int exp
                fldInfo = new PBBase.CPBFieldInfo(3, "exp", 
                    false, false, null,
                    typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

//REQUIRED: List<int> jjs
                fldInfo = new PBBase.CPBFieldInfo(4, "jjs", 
                    true, true, null,
                    typeof(System.Collections.Generic.List<int>) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                // jjs is the only field with the first flag true. It also differs by giving
                // List<int> as its CLR type, while its data type code stays PBDT_INT32, the
                // element type.
                gs_PBMsgInfo.AddFldInfo(fldInfo);

//REQUIRED: int cz_times
                fldInfo = new PBBase.CPBFieldInfo(5, "cz_times", 
                    false, false, null,
                    typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

//REQUIRED: int add_fc
                fldInfo = new PBBase.CPBFieldInfo(6, "add_fc", 
                    false, false, null,
                    typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

//REQUIRED: int old_level
                fldInfo = new PBBase.CPBFieldInfo(7, "old_level", 
                    false, false, null,
                    typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

//REQUIRED: int new_level
                fldInfo = new PBBase.CPBFieldInfo(8, "new_level", 
                    false, false, null,
                    typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

//REQUIRED: cross other
                fldInfo = new PBBase.CPBFieldInfo(9, "other", 
                    false, true, cross.GetPBMsgInfo(),
                    typeof(cross) , (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                // Calling cross.GetPBMsgInfo here builds the nested message's descriptor first, if
                // needed, so field 9 can point at it. Bianyi is handled the same way for field 10.
                gs_PBMsgInfo.AddFldInfo(fldInfo);

//REQUIRED: Bianyi bianyi
                fldInfo = new PBBase.CPBFieldInfo(10, "bianyi", 
                    false, true, Bianyi.GetPBMsgInfo(),
                    typeof(Bianyi) , (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

//REQUIRED: int add_star
                fldInfo = new PBBase.CPBFieldInfo(11, "add_star", 
                    false, false, null,
                    typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                // The field numbers do not follow declaration order. The class declares
                // old_quality and new_quality before the star fields, but here old_star and
                // new_star take 12 and 13, and the quality fields take 14 and 15.
                fldInfo = new PBBase.CPBFieldInfo(12, "old_star", 
                    false, true, null,
                    typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                fldInfo = new PBBase.CPBFieldInfo(13, "new_star", 
                    false, true, null,
                    typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                fldInfo = new PBBase.CPBFieldInfo(14, "old_quality", 
                    false, true, null,
                    typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                fldInfo = new PBBase.CPBFieldInfo(15, "new_quality", 
                    false, true, null,
                    typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                // Runs only after all fifteen AddFldInfo calls, so any field added to this method
                // must be registered above this line.
                gs_PBMsgInfo.AddFldInfoFinished();

            }

            // Every caller receives the same shared instance, whether or not this call built it.
            return gs_PBMsgInfo;
        }
        
        
    }
}

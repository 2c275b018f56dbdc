/*
 * Describes a message that carries a list of int32 values named awarded_score_arr. GetPBMsgInfo
 * registers that single list field once and caches the descriptor in a static field. An instance
 * only holds a reference to the list, which callers create and assign themselves.
 */
using System.Collections.Generic; 
using ProtoBuf; 
using System.Collections.Generic; 
using PBBase; 

namespace PackTaskWeek
{
    public class M2C_TASK_WEEK_TASK_SCORE : IPBData 
    {

        #region IPBData 成员
 
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public  M2C_TASK_WEEK_TASK_SCORE ()
        {
        }
 
        static CPBMessageInfo gs_PBMsgInfo;
    
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo ()
        {
           if(gs_PBMsgInfo == null)
           {
              gs_PBMsgInfo = new CPBMessageInfo();
              gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TASK_WEEK_TASK_SCORE);
              gs_PBMsgInfo.strPkgName = "PackTaskWeek";
              gs_PBMsgInfo.strMsgName = "M2C_TASK_WEEK_TASK_SCORE";
              CPBFieldInfo fldInfo;
              
              // This is the only field in these files whose first two boolean flags are both true.
              // Its CLR type is List<int>, while its element wire type is int32.
              fldInfo = new CPBFieldInfo(1, "awarded_score_arr", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
              gs_PBMsgInfo.AddFldInfo(fldInfo);
              gs_PBMsgInfo.AddFldInfoFinished();
           }
    
           return gs_PBMsgInfo;
        }
        #endregion
        /// <summary>
        /// The constructor creates no list, so this stays null until one is assigned. Unlike the
        /// int? fields, reading it never throws, so callers must check for null before iterating.
        /// </summary>
        private List<int> _awarded_score_arr;
        public List<int> awarded_score_arr
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _awarded_score_arr; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _awarded_score_arr = value; }
        }

    }
}

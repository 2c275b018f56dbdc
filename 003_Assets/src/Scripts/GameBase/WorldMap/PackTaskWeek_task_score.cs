/*
 * Describes a message carrying one int32 value, score. Its single static descriptor is built
 * lazily by GetPBMsgInfo and then reused. The score property stores the value in a nullable
 * backing field. Structurally the class matches the task award message, and only the field name
 * differs.
 */
using ProtoBuf; 
using PBBase; 

namespace PackTaskWeek
{
    public class C2M_TASK_WEEK_TASK_SCORE : IPBData 
    {

        #region IPBData 成员
 
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public  C2M_TASK_WEEK_TASK_SCORE ()
        {
        }
 
        /// <summary>
        /// One descriptor per class. It is filled on the first GetPBMsgInfo call and shared by
        /// every instance afterwards.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo;
    
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo ()
        {
           if(gs_PBMsgInfo == null)
           {
              gs_PBMsgInfo = new CPBMessageInfo();
              gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TASK_WEEK_TASK_SCORE);
              gs_PBMsgInfo.strPkgName = "PackTaskWeek";
              gs_PBMsgInfo.strMsgName = "C2M_TASK_WEEK_TASK_SCORE";
              CPBFieldInfo fldInfo;
              
              // The descriptor name "score" matches the property name below, and it is registered
              // as field number 1.
              fldInfo = new CPBFieldInfo(1, "score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
              gs_PBMsgInfo.AddFldInfo(fldInfo);
              gs_PBMsgInfo.AddFldInfoFinished();
           }
    
           return gs_PBMsgInfo;
        }
        #endregion
        /// <summary>
        /// No default is set, so score has no value until it is assigned. Reading it before
        /// assignment throws InvalidOperationException when the getter unwraps the empty int?.
        /// </summary>
        private int? _score;
        public int score
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (int)_score; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _score = value; }
        }

    }
}

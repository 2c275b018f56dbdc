/*
 * Describes a message type holding a single int32 field, task_id, for the PBBase message layer.
 * GetPBMsgInfo builds the message's descriptor on its first call and caches it in a static field
 * that all instances share. The property below holds the value carried by one message object.
 */
using ProtoBuf; 
using PBBase; 

namespace PackTaskWeek
{
    public class M2C_TASK_WEEK_TASK_AWARD : IPBData 
    {

        #region IPBData 成员
 
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public  M2C_TASK_WEEK_TASK_AWARD ()
        {
        }
 
        /// <summary>
        /// Stays null until GetPBMsgInfo first runs. After that, every call returns this same
        /// descriptor, so its fields are added only once.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo;
    
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo ()
        {
           if(gs_PBMsgInfo == null)
           {
              gs_PBMsgInfo = new CPBMessageInfo();
              gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TASK_WEEK_TASK_AWARD);
              gs_PBMsgInfo.strPkgName = "PackTaskWeek";
              gs_PBMsgInfo.strMsgName = "M2C_TASK_WEEK_TASK_AWARD";
              CPBFieldInfo fldInfo;
              
              // Field number 1 is bound to the name task_id, and its type is given twice: as the
              // CLR type int and as the int32 wire type.
              fldInfo = new CPBFieldInfo(1, "task_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
              gs_PBMsgInfo.AddFldInfo(fldInfo);
              gs_PBMsgInfo.AddFldInfoFinished();
           }
    
           return gs_PBMsgInfo;
        }
        #endregion
        /// <summary>
        /// Stays null until the setter runs. Reading task_id before that throws
        /// InvalidOperationException, because the getter casts an empty int?.
        /// </summary>
        private int? _task_id;
        public int task_id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (int)_task_id; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _task_id = value; }
        }

    }
}

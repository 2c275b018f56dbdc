/*
 * Defines the messages for fetching task entries that carry an end time, a status and a list of
 * targets: an empty request, a reply holding a list of TaskLimit entries, and the TaskLimit and
 * TaskLimitTarget records nested inside it. Each class builds its CPBMessageInfo once in
 * GetPBMsgInfo and caches it in its own static gs_PBMsgInfo, adding fields in number order before
 * calling AddFldInfoFinished. Descriptors nest, so the first call to
 * M2C_TASK_LIMIT_GET.GetPBMsgInfo builds the TaskLimit descriptor, which in turn builds
 * TaskLimitTarget's. Scalar values sit in Nullable backing fields, while lists are plain
 * references.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;
namespace PackTaskLimit
{
    public class TaskLimitTarget : IPBData //任目标短信息
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "Pack";
                gs_PBMsgInfo.strMsgName = "TaskLimitTarget";
                gs_PBMsgInfo.tpCreateMsg = typeof(TaskLimitTarget);
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "target_id", false, false, null, typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // status is registered as uint8 with CLR type Byte, so the property below holds 0
                // to 255.
                fldInfo = new CPBFieldInfo(2, "status", false, false, null, typeof(Byte),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo = null;
       
        private Nullable<int> _target_id;
        public int target_id
        {
            // Both getters unwrap Nullable values with Value, so reading target_id or status
            // before assignment throws InvalidOperationException.
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _target_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _target_id = value; }
        }
        private Nullable<Byte> _status;
        public Byte status
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _status.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _status = value; }
        }
    }
   
    public class TaskLimit : IPBData //任务短消息
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "Pack";
                gs_PBMsgInfo.strMsgName = "TaskLimit";
                gs_PBMsgInfo.tpCreateMsg = typeof(TaskLimit);
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "task_id", false, false, null, typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // end_time is a signed int32 like task_id, and the code attaches no unit or range
                // check to it.
                fldInfo = new CPBFieldInfo(2, "end_time", false, false, null, typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(3, "status", false, false, null, typeof(Byte),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Field 4 is the repeated field. Both flags that are false for the scalar fields
                // are true here, the CLR type is List<TaskLimitTarget>, and TaskLimitTarget's
                // descriptor is passed as the element layout, which builds it first if it does not
                // exist yet.
                fldInfo = new CPBFieldInfo(4, "arr_target", true, true, TaskLimitTarget.GetPBMsgInfo(), typeof(List<TaskLimitTarget>),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo = null;
       
        private Nullable<int> _task_id;
        public int task_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _task_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _task_id = value; }
        }
        private Nullable<int> _end_time;
        public int end_time
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _end_time.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _end_time = value; }
        }
        private Nullable<Byte> _status;
        public Byte status
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _status.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _status = value; }
        }
        private List<TaskLimitTarget> _arr_target;
        public List<TaskLimitTarget> arr_target
        {
            // The class never creates the list itself, so arr_target stays null until something
            // assigns it.
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _arr_target; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _arr_target = value; }
        }
    }
   

    public class C2M_TASK_LIMIT_GET : IPBData //请求活动
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "Pack";
                gs_PBMsgInfo.strMsgName = "C2M_TASK_LIMIT_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TASK_LIMIT_GET);
                // With no fields to add, this descriptor still calls AddFldInfoFinished, as every
                // descriptor here does after its last field.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo = null;
    }



    public class M2C_TASK_LIMIT_GET : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "Pack";
                gs_PBMsgInfo.strMsgName = "M2C_TASK_LIMIT_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TASK_LIMIT_GET);
                // Requesting this descriptor builds TaskLimit's and, through its field 4,
                // TaskLimitTarget's, so one call here prepares all three layouts.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "arr_task", true, true, TaskLimit.GetPBMsgInfo(), typeof(List<TaskLimit>),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private List<TaskLimit> _arr_task;
        public List<TaskLimit> arr_task
        {
            // arr_task starts null and stays so until assigned. As a reference, it hands callers
            // the same list instance the message holds, so changes to that list show up in the
            // message.
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _arr_task; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _arr_task = value; }
        }
    }

}

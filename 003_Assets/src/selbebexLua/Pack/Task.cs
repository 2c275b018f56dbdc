/*
 * Defines three IPBData message classes in package "Pack": a request and a reply that each carry
 * one int32 task_id, and an update that carries one nested ch_task message. Each class's static
 * GetPBMsgInfo builds a descriptor. It registers each field by number, name, CLR type and wire
 * data type, then calls AddFldInfoFinished and caches the result in that class's own gs_PBMsgInfo.
 * Values live in private backing fields behind properties, and the int fields use Nullable<int>,
 * so an unset value is distinct from zero.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;


namespace PackTask
{
    public class C2M_TASK_DELIVER_TASK : IPBData //请求交任务
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only on the first call and cached in gs_PBMsgInfo, so every
            // later call returns that same instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "Pack";
                gs_PBMsgInfo.strMsgName = "C2M_TASK_DELIVER_TASK";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TASK_DELIVER_TASK);
                // Field number 1 is the int32 task_id, with null as the nested descriptor because
                // it is a scalar, and typeof(int) matches the property below.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "task_id", false, false, null, typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo = null;
       
        private Nullable<int> _task_id;
        public int task_id
        {
            // Reading task_id before it has been set throws InvalidOperationException, because the
            // getter unwraps the Nullable backing field with Value.
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _task_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _task_id = value; }
        }
    }



    public class M2C_TASK_DELIVER_TASK : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "Pack";
                gs_PBMsgInfo.strMsgName = "M2C_TASK_DELIVER_TASK";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TASK_DELIVER_TASK);
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "task_id", false, false, null, typeof(int),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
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
    }
   
    public class M2C_TASK_UPDATE_TASK : IPBData //任务信息更新
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "Pack";
                gs_PBMsgInfo.strMsgName = "M2C_TASK_UPDATE_TASK";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TASK_UPDATE_TASK);
                // A nested message field passes ch_task's own descriptor, so the first call here
                // also triggers ch_task.GetPBMsgInfo.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "task", false, false, ch_task.GetPBMsgInfo(), typeof(ch_task),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private ch_task _task;
        public ch_task task
        {
            // Unlike the int fields, task is a plain reference and reads back null when never
            // assigned.
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _task; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { _task = value; }
        }
    }

}

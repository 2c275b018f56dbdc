/*
 * Defines two message classes in the PackTaskLimit package that carry the same two integer fields,
 * task_id and target_id. Each class lazily builds one shared CPBMessageInfo the first time
 * GetPBMsgInfo is called. It records the package name, the message name, the type to instantiate
 * and one descriptor per field, then calls AddFldInfoFinished. Property values sit in nullable
 * backing fields, so a field stays null until it is assigned.
 */
namespace PackTaskLimit
{
    using PBBase;

    public class C2M_TASK_LIMIT_AWARD : IPBData
    {
        /// <summary>
        /// Shared by all instances of the class; it stays null until the first GetPBMsgInfo call
        /// and is reused on every later call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Null means never assigned; the getter's cast to int throws InvalidOperationException
        /// while the field is still null.
        /// </summary>
        private int? _task_id = null;
        private int? _target_id = null;

        public C2M_TASK_LIMIT_AWARD() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackTaskLimit";
                gs_PBMsgInfo.strMsgName = "C2M_TASK_LIMIT_AWARD";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TASK_LIMIT_AWARD);
                CPBFieldInfo tmpFldInfo = null;
                // The first argument is the field number: 1 for task_id here and 2 for target_id
                // below. The name string matches the property name.
                tmpFldInfo = new CPBFieldInfo(1, "task_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                tmpFldInfo = new CPBFieldInfo(2, "target_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                // Called after every field has been added, so the descriptor is complete before it
                // is cached and returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int task_id
        {
            get { return (int)_task_id; }
            set { _task_id = value; }
        }

        public int target_id
        {
            get { return (int)_target_id; }
            set { _target_id = value; }
        }
    }

    /// <summary>
    /// Uses the same field numbers, names and arguments as C2M_TASK_LIMIT_AWARD, registered under
    /// its own message name.
    /// </summary>
    public class M2C_TASK_LIMIT_AWARD : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private int? _task_id = null;
        private int? _target_id = null;

        public M2C_TASK_LIMIT_AWARD() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackTaskLimit";
                gs_PBMsgInfo.strMsgName = "M2C_TASK_LIMIT_AWARD";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TASK_LIMIT_AWARD);
                CPBFieldInfo tmpFldInfo = null;
                tmpFldInfo = new CPBFieldInfo(1, "task_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                tmpFldInfo = new CPBFieldInfo(2, "target_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int task_id
        {
            get { return (int)_task_id; }
            set { _task_id = value; }
        }

        public int target_id
        {
            get { return (int)_target_id; }
            set { _target_id = value; }
        }
    }
}

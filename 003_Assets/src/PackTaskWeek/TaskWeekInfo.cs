/*
 * Declares the PackTaskWeek messages: a per-task record with three ints, a message with no fields,
 * a message holding a list of those records plus counters, a score list and two time values, and a
 * message carrying one task id. Every class builds its CPBMessageInfo lazily in GetPBMsgInfo and
 * caches it in a static field. It adds field descriptors in field-number order, then calls
 * AddFldInfoFinished. M2C_TASK_WEEK_MAIN asks for TaskWeekInfo's descriptor while building its
 * own, so the nested descriptor is created first if it does not exist yet.
 */
namespace PackTaskWeek
{
    using PBBase;
    using System.Collections.Generic;

    public class TaskWeekInfo : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// _task_id, _cond_cnt and _task_status each stay null until set. Reading the matching int
        /// property before that throws InvalidOperationException from the nullable cast.
        /// </summary>
        private int? _task_id = null;
        private int? _cond_cnt = null;
        private int? _task_status = null;

        public TaskWeekInfo() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackTaskWeek";
                gs_PBMsgInfo.strMsgName = "TaskWeekInfo";
                gs_PBMsgInfo.tpCreateMsg = typeof(TaskWeekInfo);
                CPBFieldInfo tmpFldInfo = null;
                // Three scalar fields, numbered 1 to 3. They use identical arguments apart from
                // the number and the name.
                tmpFldInfo = new CPBFieldInfo(1, "task_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                tmpFldInfo = new CPBFieldInfo(2, "cond_cnt", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                tmpFldInfo = new CPBFieldInfo(3, "task_status", false, false, null, typeof(int), 12, false, false);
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

        public int cond_cnt
        {
            get { return (int)_cond_cnt; }
            set { _cond_cnt = value; }
        }

        public int task_status
        {
            get { return (int)_task_status; }
            set { _task_status = value; }
        }
    }

    /// <summary>
    /// Has no fields, so its descriptor holds only the package name, message name and type.
    /// </summary>
    public class C2M_TASK_WEEK_MAIN : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public C2M_TASK_WEEK_MAIN() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackTaskWeek";
                gs_PBMsgInfo.strMsgName = "C2M_TASK_WEEK_MAIN";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TASK_WEEK_MAIN);
                // Still called with zero fields added, so this descriptor is marked complete like
                // the others before being returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }

    public class M2C_TASK_WEEK_MAIN : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Unlike the int fields, the list fields' getters return null directly when unset instead
        /// of throwing. Callers must check for null before iterating.
        /// </summary>
        private List<TaskWeekInfo> _tasks = null;
        private int? _task_num = null;
        private int? _finish_num = null;
        private int? _my_score = null;
        private List<int> _awarded_score_arr = null;
        private int? _begin_time = null;
        private int? _end_time = null;

        public M2C_TASK_WEEK_MAIN() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackTaskWeek";
                gs_PBMsgInfo.strMsgName = "M2C_TASK_WEEK_MAIN";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TASK_WEEK_MAIN);
                CPBFieldInfo tmpFldInfo = null;
                // Calling TaskWeekInfo.GetPBMsgInfo here builds or reuses the element descriptor,
                // so it exists when tasks is registered. The scalar fields pass null in that
                // position.
                tmpFldInfo = new CPBFieldInfo(1, "tasks", true, true, TaskWeekInfo.GetPBMsgInfo(), typeof(List<TaskWeekInfo>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                tmpFldInfo = new CPBFieldInfo(2, "task_num", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                tmpFldInfo = new CPBFieldInfo(3, "finish_num", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                tmpFldInfo = new CPBFieldInfo(4, "my_score", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                // A list of plain ints, so it passes null for the nested descriptor like the
                // scalar fields, while sharing the true, true arguments with tasks.
                tmpFldInfo = new CPBFieldInfo(5, "awarded_score_arr", true, true, null, typeof(List<int>), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                // begin_time and end_time are described exactly like the other int fields,
                // numbered 6 and 7 after the two lists.
                tmpFldInfo = new CPBFieldInfo(6, "begin_time", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                tmpFldInfo = new CPBFieldInfo(7, "end_time", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Returns the stored list instance itself, so changes made through the returned list are
        /// seen by this message.
        /// </summary>
        public List<TaskWeekInfo> tasks
        {
            get { return _tasks; }
            set { _tasks = value; }
        }

        public int task_num
        {
            get { return (int)_task_num; }
            set { _task_num = value; }
        }

        public int finish_num
        {
            get { return (int)_finish_num; }
            set { _finish_num = value; }
        }

        public int my_score
        {
            get { return (int)_my_score; }
            set { _my_score = value; }
        }

        public List<int> awarded_score_arr
        {
            get { return _awarded_score_arr; }
            set { _awarded_score_arr = value; }
        }

        /// <summary>
        /// Reading begin_time or end_time before assignment throws, as with every nullable-backed
        /// int property here.
        /// </summary>
        public int begin_time
        {
            get { return (int)_begin_time; }
            set { _begin_time = value; }
        }

        public int end_time
        {
            get { return (int)_end_time; }
            set { _end_time = value; }
        }
    }

    /// <summary>
    /// Carries a single int field, task_id, numbered 1, under its own message name within
    /// PackTaskWeek.
    /// </summary>
    public class C2M_TASK_WEEK_TASK_AWARD : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private int? _task_id = null;

        public C2M_TASK_WEEK_TASK_AWARD() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackTaskWeek";
                gs_PBMsgInfo.strMsgName = "C2M_TASK_WEEK_TASK_AWARD";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TASK_WEEK_TASK_AWARD);
                CPBFieldInfo tmpFldInfo = null;
                tmpFldInfo = new CPBFieldInfo(1, "task_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Throws if read before being set, like the other int properties.
        /// </summary>
        public int task_id
        {
            get { return (int)_task_id; }
            set { _task_id = value; }
        }
    }
}

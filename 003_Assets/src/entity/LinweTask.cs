/*
 * Record that links a task id, position and type to its array and base details.
 */
namespace entity
{
    public class LinweTask
    {
        public LinweiTaskArray arr_task;
        public LinweiTaskBase base_task;
        public int task_id;
        public int task_pos;
        public int task_type;
    }
}

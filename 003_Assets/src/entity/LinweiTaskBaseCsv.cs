/*
 * Row of task settings: id, weight, sort id, step count, task_time_long, type, title and
 * description; hongbao_param is the only float.
 */
namespace entity
{
    public class LinweiTaskBaseCsv
    {
        public int id;
        public float hongbao_param;
        public int random_weight;
        public int sort_id;
        public int step_num;
        public int task_time_long;
        public int task_type;
        public string task_title;
        public string task_desc;
    }
}

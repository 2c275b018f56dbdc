/*
 * Step count arr_now_step beside arr_total_steps, plus task types held as uint, unlike the int
 * task_type fields elsewhere.
 */
namespace entity
{
    public class LinweiTaskArray
    {
        public int arr_now_step;
        public int arr_total_steps;
        public uint[] task_type_list;
    }
}

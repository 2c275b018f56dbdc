/*
 * Tianfu record whose sort_id matches the PetDefs PET_TIANFU_SORT_ID values. It holds four double
 * effect values and several int fields named like flags, such as is_dead_trigger and
 * is_effect_all.
 */
namespace entity
{
    public class PetTianfuBase
    {
        public int id;
        public int sort_id;
        public int heti_active_sort;
        public string effect_type;
        public double effect_value1;
        public double effect_value2;
        public double effect_value3;
        public double effect_value4;
        public int buffer_id;
        public int is_leijia_effect_value1;
        public int is_dead_trigger;
        public int texiao_id;
        public int is_effect_all;
        public int fight_capacity;
        public string title;
        public string intro;
    }
}

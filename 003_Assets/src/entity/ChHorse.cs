/*
 * Plain holder of eleven integer fields, which are the nine in ChHorseSaveDbField plus cid and
 * add_speed from ChHorseNoSaveDbField.
 */
namespace entity
{
    public class ChHorse
    {

        public int id;
        public int fight_capacity;
        public int addi_harm;
        public int reduce_harm;
        public int fruit_addi_harm;
        public int fruit_reduce_harm;
        public int eat_fruit_num;
        public int evolve_failed_num;
        public int cid;
        public int add_speed;
        public int speed_level;
    }
}

/*
 * Nine integer fields, each also declared in ChHorse but in a different order; no code here copies
 * values between them.
 */
namespace entity
{
    public class ChHorseSaveDbField
    {
        public int eat_fruit_num;
        public int reduce_harm;
        public int fruit_reduce_harm;
        public int speed_level;
        public int fruit_addi_harm;
        public int evolve_failed_num;
        public int addi_harm;
        public int fight_capacity;
        public int id;
    }
}

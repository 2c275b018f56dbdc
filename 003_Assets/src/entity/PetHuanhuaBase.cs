/*
 * Record of float attribute values for one pet_sort_id and huanhua_num. It covers attack as a
 * min_attack to max_attack range, two defences, max_hp, and stats through reduce_harm.
 */
namespace entity
{
    public class PetHuanhuaBase
    {
        public int id;
        public int pet_sort_id;
        public int huanhua_num;
        public float min_attack;
        public float max_attack;
        public float defence_phy;
        public float defence_magic;
        public float max_hp;
        public float douzhi;
        public float critical_hit;
        public float dodge;
        public float parry;
        public float luck;
        public float addi_harm;
        public float reduce_harm;
    }
}

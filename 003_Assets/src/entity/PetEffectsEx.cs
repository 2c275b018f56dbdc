/*
 * Plain data holder for four float effect values, with no logic.
 */
namespace entity
{
    public class PetEffectsEx
    {
        public float rune_reduce_harm_perc;
        public float rune_maxharm_by_target_maxhp;
        public float rune_no_dead;
        public float harm_perc;
    }
}

/*
 * Troop record listing members both as sort ids and as pet ids, with pet_quality, ch_level and two
 * text fields.
 */
namespace entity
{
    public class PetTroopBase
    {
        public int id;
        public string title;
        public int[] pet_sort_ids;
        public int[] pet_ids;
        public int pet_quality;
        public int ch_level;
        public string effect_intro;
        public string condi_intro;
    }
}

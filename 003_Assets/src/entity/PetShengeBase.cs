/*
 * Shenge record linking to a suit by suit_id, with an avatar_type from the PetDefs range 1 to 3
 * and display ids.
 */
namespace entity
{
    public class PetShengeBase
    {
        public int id;
        public int sort_id;
        public int order_by;
        public int avatar_type;
        public int suit_id;
        public string title;
        public string pet_title;
        public int res_id;
        public int pic_id;
        public int old_res_id;
    }
}

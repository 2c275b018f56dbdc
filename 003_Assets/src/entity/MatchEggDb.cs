/*
 * Stored room row: owner cid, other nick, pets, room status and use status, and chosen equip;
 * finish_time and sort_ids are strings, unlike MatchRoom's int finish_time and MatchPet's
 * ArrayList.
 */
namespace entity
{
    public class MatchEggDb
    {
        ///cid 
        public int cid;
        ///other_nick 
        public string other_nick;
        public int pet_id;
        public int room_id;

        public int room_status;

        public int room_usestatus;

        public int chosed_equipid;

        public string finish_time;

        public string sort_ids;

        public int role_petid;

        public int target_petid;
    }
}

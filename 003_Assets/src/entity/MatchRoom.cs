/*
 * State of one room: ids, status, pets, chosen equip, conditions and an int finish_time.
 */
namespace entity
{
    public class MatchRoom
    {
        public int chosed_equipid;
        public int conditions;

        public int finish_time;

        public string other_nick;

        public int pet_id;

        public int role_petid;

        public int room_id;

        public int room_status;

        public int target_petid;
    }
}

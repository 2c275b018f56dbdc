/*
 * Reward string and desc for activity_id over ranks rankb to ranke.
 */
namespace entity
{
    public class PkCharmReward
    {
        public int id;
        public int activity_id;
        public int rankb;
        public int ranke;
        public string desc;
        public string reward;
    }
}

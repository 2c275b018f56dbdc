/*
 * Plain holder of cid, a horse_base flag and add_speed, with no behavior.
 */
namespace entity
{
    public class ChHorseNoSaveDbField
    {
        public int cid;
		public bool horse_base;
        public int add_speed;
    }
}

/*
 * A plain data row with only integer fields, where proba and proba_fake are stored separately.
 */
namespace entity
{
	public class RandRewardPackBase{
		public int id;
		public int group_id;
		public int scene_id;
		public int equip_id;
		public int equip_num;
		public int proba;
		public int proba_fake;
		public int prof;
	}
}

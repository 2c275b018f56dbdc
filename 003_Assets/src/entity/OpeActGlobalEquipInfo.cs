/*
 * Pairs an equip_id with a count; OpeActGlobalRankDef holds a list of these.
 */
namespace entity
{
	public class OpeActGlobalEquipInfo
	{
		public int equip_id;
		public int equip_num;
	}
}

/*
 * Pairs a totem type id with a gang rank, the same first two fields as GangTotem.
 */
namespace entity
{
	public class GangTotemCup
	{
		public int type_id;
		public int gang_rank;
	}
}

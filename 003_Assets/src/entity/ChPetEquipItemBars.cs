/*
 * Plain record pairing a bar size with its pet equip bar id.
 */
namespace entity
{
	public class ChPetEquipItemBars
	{
		public int size;
		public int pet_equip_bar_id;
	}
}

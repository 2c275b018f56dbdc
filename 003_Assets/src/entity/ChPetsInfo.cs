/*
 * Plain record of a character's pets: fight pet id, id counter start, owned count and opened
 * assist troop.
 */
namespace entity
{
	public class ChPetsInfo
	{	
		public int fight_ch_pet_id;
		public int ch_petid_inc_start;
		public int en_own_pet_num;
		public int opened_assist_troop_id;
	}
}

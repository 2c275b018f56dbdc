/*
 * Plain integer record of a pet's aoi ids, space, owner ids, hp, body size, star and pet_base.
 */
namespace entity
{
	public class ChPetNoSaveDbField
	{
		public int aoi_id;
		public int aoi_type;
		public int aoi_obj;
		public int space_id;
		public int cid;
		public int gcid;
		public int parent_aoi_id;
		public int parent_gpid;
		public int hp;
		public int body_size;
		public int star;
		public int pet_base;
	}
}

/*
 * Temple record; goddesses is a single bool, not a collection.
 */
namespace entity
{
	public class Temple
	{
		public int id;
		public int temple_id;
		public int seat_num;
		public bool goddesses;
	}
}

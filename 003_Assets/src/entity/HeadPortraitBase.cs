/*
 * Head portrait record with an image path, vip, gender, prof, silver and gold values, and an
 * orderby sort key.
 */
namespace entity
{
	public class HeadPortraitBase
	{
		public int id;
		public int relative_id;
		public string head_path;
		public int vip;
		public int gender;
		public int prof;
		public int silver;
		public int gold;
		public int orderby;
	}
}

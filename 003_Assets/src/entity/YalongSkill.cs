namespace entity
{
	/// <summary>
	/// Holds one skill row: sort, level, text, three float values and buffer ids.
	/// </summary>
	public class YalongSkill
	{
		public int id;
		public int sort_id;
		public int level;
		public string title;
		public string desc;
		public float value1;
		public float value2;
		public float value3;
		public int[] buffer_ids;
	}
}

namespace entity
{
	/// <summary>
	/// Holds one blessing row: free and gold buffer id arrays, their text, and an array of scene
	/// ids.
	/// </summary>
	public class WanfaBlessing
	{
		public int id;
		public string title;
		public int[] free_buffer_ids;
		public int[] gold_buffer_ids;
		public string free_buffer_desc;
		public string free_buffer_desc_ex;
		public string gold_buffer_desc;
		public string gold_buffer_desc_ex;
		public int[] scene_ids;
		public string desc;
	}
}

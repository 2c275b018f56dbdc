namespace entity
{
	/// <summary>
	/// Holds four float fields numbered 1 to 4, each starting at 0.
	/// </summary>
	public class Yueqi
	{
		public float yq_js_1_perc;
		public float yq_js_2_perc;
		public float yq_js_3_perc;
		public float yq_js_4_perc;
	}
}

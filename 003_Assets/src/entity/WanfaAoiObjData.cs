namespace entity
{
	/// <summary>
	/// Holds per-object fields: camp, score, kills, status values, virus values and end times.
	/// is_zombie is a bool, while the other status values are ints.
	/// </summary>
	public class WanfaAoiObjData
	{
		public int aoi_id;
		public int zhenying;
		public int score;
		public int kill_num;
		public int redname_status;
		public int safe_mode;
		public int star_num;
		public float virus_speed;
		public float virus_value;
		public int virus_tm;
		public int shengcun_prof;
		public bool is_zombie;
		public int group_id;
		public int caiji_end_time;
		public int wabao_end_time;
	}
}

namespace entity
{
	using System.Collections;

	/// <summary>
	/// Holds one wedding row: scene, guest and card limits, gold costs, phase times and many reward
	/// tables. Reward data is split between ArrayList and Hashtable fields, so readers must check
	/// which container each field uses. All of these fields stay null until assigned.
	/// </summary>
	public class Wedding
	{
		public int id;
		public int scene_id;
		public int type;
		public string wedname;
		public int guest_num;
		public int card_num;
		public string card_name;
		public string reward_name;
		public int cost_gold;
		public int cost_vouchgold;
		public ArrayList everyday_plan;
		public int[] phase_time;
		public ArrayList qifen_index_reward;
		public Hashtable toast_reward;
		public Hashtable toastback_reward;
		public ArrayList toast_reachvalue_reward;
		public Hashtable fireworks_reward;
		public Hashtable fireworks_luckrewards;
		public ArrayList gift_reward_preview;
		public Hashtable robball_rewards;
		public int toast_times;
		public int firework_times;
		public int lifuid;
	}
}

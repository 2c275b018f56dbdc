namespace entity
{
	/// <summary>
	/// Defines experience source codes 1 to 3, a level-gap code 4, a minimum level of 45 and
	/// addiction states 1 to 3. It also declares two object-typed instance fields that start as
	/// null.
	/// </summary>
	public class WorldLevelDefs
	{
		public const int WORLD_LV_EXP_DAILYTASK = 1;
		public const int WORLD_LV_EXP_TOLLGATE = 2;
		public const int WORLD_LV_EXP_LINWEI = 3;
		public const int LV_LOWER_THAN_WL = 4;
		public const int MIN_LV_ADD_EXP = 45;
		public const int ADDICTION_NOT = 1;
		public const int ADDICTION_HALF = 2;
		public const int ADDICTION_TRUE = 3;
		public object addict_2_sec;
		public object sortid_2_exp_raidx;
	}
}

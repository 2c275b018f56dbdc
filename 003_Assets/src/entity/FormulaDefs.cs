/*
 * Stores formulas as expression strings over named inputs, plus two coefficient tables that the
 * static constructor fills once and that the strings index. Some strings name others, such as
 * PET_PRACTICE_ADD_HIT inside PET_PRACTICE_ADD_ATTACK, so the value they refer to must be known
 * first.
 */
using System.Runtime.CompilerServices;

namespace entity
{
	public class FormulaDefs
	{
		/// <summary>
		/// For pet_practice_level 25 and pet_star 8: (3300+200)*2/2 = 3500, plus (170+20)*5 = 950,
		/// times 1.0 gives 4450; attack is then ceil(4450*1.5) = 6675.
		/// </summary>
		public const string PET_PRACTICE_ADD_HIT = "ceil(((3300+floor(pet_practice_level/10) *100)*floor(pet_practice_level/10)/2+(170+floor(pet_practice_level/10.01)*10)*(pet_practice_level%10))*PARAMS_PET_STARS[pet_star])";

		public const string PET_PRACTICE_ADD_ATTACK = "ceil(PET_PRACTICE_ADD_HIT*1.5)";

		public const string PET_PRACTICE_ADD_DEFENCE = "ceil(PET_PRACTICE_ADD_HIT*0.5)";

		public const string PET_PRACTICE_ADD_OTHER = "ceil(PET_PRACTICE_ADD_HIT)";

		public const string PET_LILIAN_ADD_ATTACK = "ceil(((1740+floor(pet_lilian_level/10) *260)*floor(pet_lilian_level/10)/2+(100+floor(pet_lilian_level/10.01)*26)*(pet_lilian_level%10))*1.5*PARAMS_PET_STARS[pet_star])";

		public const string PET_LILIAN_ADD_HP = "ceil(PET_LILIAN_ADD_ATTACK*45)";

		public const string PET_LILIAN_ADD_DEFENCE = "ceil(PET_LILIAN_ADD_ATTACK*0.25)";

		public const string DAILY_TASK_REWARD_ZHENQI = " round( (5 * ch_level + 100) * ( 0.16 * task_star*task_star + 0.04*task_star + 0.8)) ";

		public const string DAILY_TASK_REWARD_EXP = " round((15 * ch_level*ch_level + 24*ch_level + 60) * ( 0.16 * task_star*task_star + 0.04*task_star + 0.8 )) ";

		public const string LOOP_TASK_REWARD_EXP = " round((437.5 * ch_level*ch_level + 700*ch_level + 1750) * LOOP_TASK_REWARD_PROBS[task_loop]) ";

		/// <summary>
		/// For equip_level 45: floor(45/20) = 2, so the cap is (2+1)*10 = 30.
		/// </summary>
		public const string EQUIP_QIANGHUA_MAX_LEVEL = " (floor(equip_level/20) + 1) * 10 ";

		public static double[] PARAMS_PET_STARS;

		public static double[] LOOP_TASK_REWARD_PROBS;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static FormulaDefs()
		{
			// Nine entries, so pet_star must be 0 to 8.
			PARAMS_PET_STARS = new double[9]
			{
				0.4,
				0.5,
				0.55,
				0.6,
				0.65,
				0.75,
				0.8,
				0.9,
				1.0
			};
			// Five entries, so task_loop must be 0 to 4.
			LOOP_TASK_REWARD_PROBS = new double[5]
			{
				0.1,
				0.15,
				0.2,
				0.25,
				0.3
			};
		}
	}
}

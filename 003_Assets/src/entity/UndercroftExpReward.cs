/*
 * Holds one experience reward step: a need_exp threshold, an untyped reward ArrayList that stays
 * null until filled, and loop values.
 */
namespace entity
{
	using System.Collections;

	public class UndercroftExpReward
	{
		public int id;
		public int need_exp;
		public ArrayList reward;
		public int loop_layer;
		public int loop_exp;
	}
}

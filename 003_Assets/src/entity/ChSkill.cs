namespace entity
{
	public class ChSkill
	{
		public int skill_id;
		public int level;

		// 技能的 sort_id
		public enum Type
		{
			normal = 0, // 普通攻击
		}
	}
}

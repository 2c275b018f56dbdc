namespace entity
{
	public class ChSkill
	{
		public int skill_id;
		public int level;
	}
}

/*
 * Holds a stored type, level and score; type and level are also fields of GuoShi.
 */
namespace entity
{
	public class GuoShiDb
	{
		public int guoshi_type;
		public int level;
		public int score;
	}
}

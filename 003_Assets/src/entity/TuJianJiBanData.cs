/*
 * Pairs a jiban id with its current level, with no logic.
 */
namespace entity
{
	public class TuJianJiBanData
	{
		public int jiban_id;

		public int level;
	}
}

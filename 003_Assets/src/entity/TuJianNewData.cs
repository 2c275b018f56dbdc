/*
 * Pairs a tujian id with its level, the same shape as TuJianJiBanData.
 */
namespace entity
{
	public class TuJianNewData
	{
		public int tujian_id;

		public int level;
	}
}

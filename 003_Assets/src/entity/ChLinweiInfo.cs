/*
 * Plain record pairing gcid, gpid and nick with a total_hurt tally.
 */
namespace entity
{
	/* 角色领位信息 */
	public class ChLinweiInfo
	{
		public int gcid=0;
		public int gpid=0;
		public string nick=null;
		public int total_hurt=0;
	}
}

/*
 * Per-character scene buffer record; the cd times are long while bomb_mtime stays an int.
 */
namespace entity
{	
	public class ChSceneBuffer
	{		
		public int id;
		public int cid;
		public int num;
		public long cd_expire;
		public long cd_stime;
		public int bomb_mtime;		
	}
}

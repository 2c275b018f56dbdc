/*
 * Maps a quality and star to next_quality, with resource ids stored as strings.
 */
namespace entity
{
	public class GeneUpStar
	{
		public int id;
		public int quality;
		public int next_quality;
		public int star;
		public int node_id;
		public string pre_resid;
		public string resid;
	}
}

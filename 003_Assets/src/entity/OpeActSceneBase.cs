/*
 * Ties an id to a resource given both as res_id and res_name.
 */
namespace entity
{
	public class OpeActSceneBase
	{
		public int id;
		public int res_id;
		public string res_name;
	}
}

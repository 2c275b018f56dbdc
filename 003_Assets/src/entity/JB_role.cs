/*
 * Role state for JB: a start time and a status code, both ints.
 */
namespace entity
{
	public class JB_role
	{
		public int start_time;
		public int status;
	}
}

/*
 * Pairs a target id with an integer status; both stay 0 until assigned.
 */
namespace entity
{
	public class TaskLimitTarget
	{
		public int target_id;
		public int status;
	}
}

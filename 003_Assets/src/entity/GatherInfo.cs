/*
 * Keeps target_ids and time_finishs as object, so both need casts before use.
 */
namespace entity
{
	public class GatherInfo
	{
		public object target_ids;
		public object time_finishs;
	}
}

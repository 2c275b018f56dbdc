/*
 * Defines red name status codes 0 through 3 plus 99, three numeric limits, and one untyped
 * instance field.
 */
namespace entity
{
	public class RedNameDefs
	{
		/// <summary>
		/// The value 99 sits outside the 0 through 3 range.
		/// </summary>
		public const int RED_NAME_STATUS_SAVE = 99;
		
		public const int RED_NAME_STATUS_NORMAL = 0;
		public const int RED_NAME_STATUS_LIGHT = 1;
		public const int RED_NAME_STATUS_MIDDLE = 2;
		public const int RED_NAME_STATUS_SERIOUS = 3;
		
		public const int MAX_LIMIT_REDNAME = 30;
		public const int REDNAME_AUTO_REDUCE_INTERVAL = 2;
		public const int TO_REDNAME_MIN_VALUE = 3;
		
		public object redname_status2buffer_ids;
	}
}

/*
 * Declares fireworks settings as compile-time constants, so unlike the matching FireworksDb fields
 * they cannot be assigned at run time.
 */
namespace entity
{
	public class FireworksConfigDb
	{
		public const string begin_time = "";

		public const string end_time = "";

		public const string baoxiang_ids = "";

		public const string des = "";

		public const int max_pick_num = 0;

		public const int drop_num_per_role = 0;

		public const int login_num = 0;
	}
}

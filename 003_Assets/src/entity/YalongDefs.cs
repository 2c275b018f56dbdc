namespace entity
{
	/// <summary>
	/// Defines a capacity of 300, a default size of 150 and an EXP_2_SILVER value of 4, plus an
	/// untyped possess field.
	/// </summary>
	public class YalongDefs
	{
		public const int MAX_YALONG_CAPACITY = 300;
		public const int DEFAULT_SIZE = 150;
		public const int EXP_2_SILVER = 4;
		public object possess;
	}
}

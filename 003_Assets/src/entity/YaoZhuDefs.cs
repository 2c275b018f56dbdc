namespace entity
{
	/// <summary>
	/// Defines MAX_YAO_TIMES as the compile-time constant 10.
	/// </summary>
	public class YaoZhuDefs
	{
		public const int MAX_YAO_TIMES = 10;
	}
}

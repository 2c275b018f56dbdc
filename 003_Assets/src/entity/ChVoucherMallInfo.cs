/*
 * Empty class with only a no-argument constructor, holding no data.
 */
namespace entity
{
	public class ChVoucherMallInfo
	{
		public ChVoucherMallInfo ()
		{
		}
	}
}

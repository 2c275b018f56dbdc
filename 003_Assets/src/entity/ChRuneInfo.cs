/*
 * Empty class with only a no-argument constructor; it holds no data.
 */
namespace entity
{
	public class ChRuneInfo
	{
		public ChRuneInfo ()
		{
		}
	}
}

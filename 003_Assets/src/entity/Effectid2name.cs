/*
 * Declares an empty class that has no fields or methods.
 */
namespace entity
{
	public class Effectid2name
	{
	}
}

/*
 * Declares GangFieldForDB with no fields or methods, so it carries no data.
 */
namespace entity
{
	public class GangFieldForDB
	{
	}
}

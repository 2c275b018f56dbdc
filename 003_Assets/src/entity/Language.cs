/*
 * Empty class with no members, so its instances carry no data.
 */
namespace entity
{
    public class Language
    {
    }
}

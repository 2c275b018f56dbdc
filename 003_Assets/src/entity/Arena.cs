/*
 * Empty class with only a parameterless constructor and no fields.
 */
namespace entity
{
    public class Arena
    {
        public Arena()
        { }
    }
}

/*
 * Empty class that declares no fields or methods.
 */
namespace entity
{
    public class LinweiInfo
    {
    }
}

/*
 * Declares an empty class with no fields or methods.
 */
namespace entity
{
    public class NotBrushLog
    {
    }
}

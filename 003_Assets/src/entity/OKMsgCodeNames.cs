/*
 * Declares an empty class with no members.
 */
namespace entity
{
    public class OKMsgCodeNames
    {
    }
}

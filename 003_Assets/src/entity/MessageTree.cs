/*
 * One message: its id, the author's nick and the content text.
 */
namespace entity
{
    public class MessageTree
    {
        public string content;
        public int id;

        public string nick;
    }
}

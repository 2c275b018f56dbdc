/*
 * Limits for messages: content length 30, 100 loaded per DB read, 20 at most, 3 of one's own
 * shown.
 */
namespace entity
{
    public class MessageTreeDefs
    {
        public const int MESSAGE_TREE_CONTENT_MAX_LENGTH = 30;
        public const int MESSAGE_TREE_DB_LOAD_NUM = 100;
        public const int MESSAGE_TREE_MAX_NUM = 20;
        public const int MESSAGE_TREE_SHOW_OWN_NUM = 3;
    }
}

/*
 * Mall category row with an id, order_by, sort id and title.
 */
namespace entity
{
    public class MallBase
    {
        public int id;
        public int order_by;
        public int sort_id;
        public string title;
    }
}

/*
 * Plain data holder with five public int fields, each zero until assigned.
 */
namespace entity
{
    public class SceneProgressKey
    {
        public int passed;
        public int star;
        public int left_cnt;
        public int reset_cnt;
        public int fresh_time;
    }
}

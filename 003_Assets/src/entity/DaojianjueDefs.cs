/*
 * Three status codes, 0 to 2, for the prepare, fight and finish stages.
 */
namespace entity
{
    public class DaojianjueDefs
    {
        public const int STATUS_PREPARE = 0;
        public const int STATUS_FIGHT = 1;
        public const int STATUS_FINISH = 2;
        public DaojianjueDefs()
        {
        }
    }
}

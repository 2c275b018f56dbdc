
/*
 * Two star limits as constants: 3 to upgrade, and at most 12 per star.
 */
namespace entity
{
    public class StarDefs
    {
        public const int UPGRADE_NEED_NUM = 3;
        public const int PER_STAR_MAX_NUM = 12;
    }
}

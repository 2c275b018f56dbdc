/*
 * Tower limits: 60 layers, 120 seconds per layer and a 3600-second cap on a run.
 */
namespace entity
{
    public class BabelDefs
    {
        public const int MAX_BABEL_ID = 60;// 封印墟最大层数
        public const int BABEL_RAID_TIME_PER_LAY = 120;// 每层120秒
        /// <summary>
        /// 60 layers at 120 seconds each would take 7200 seconds, so the cap applies from the 31st
        /// layer onward, since 30 layers already use 3600.
        /// </summary>
        public const int BABEL_RAID_MAX_TIME_LONG = 3600;// 最长3600秒
    }
}

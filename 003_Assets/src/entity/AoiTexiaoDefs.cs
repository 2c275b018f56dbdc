namespace entity
{
    public class AoiTexiaoDefs
    {
        /// <summary>
        /// 普通飘字
        /// </summary>
        public const int SORT_SCORE_ADD_PIAOZI = 1;
        /// <summary>
        /// 战局分数累计效果
        /// </summary>
        public const int SORT_FENSHU_ADD_PIAOZI = 2;
    }
}

/*
 * A table row with an id and a float height, and no logic.
 */
namespace entity
{
    // 阵营表: 阵营站位棋盘的高度
    public class ZhenYinBase
    {
        public int id;
        public float board_y;
    }
}

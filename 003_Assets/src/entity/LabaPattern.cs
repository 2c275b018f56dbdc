/*
 * Record of one pattern: a direction, five scroll values scroll1 to scroll5, and three scores,
 * score_3, score_4 and score_5.
 */
namespace entity
{
    public class LabaPattern
    {
        public int direction;
        public int id;
        public int scroll1;
        public int scroll2;
        public int scroll3;
        public int scroll4;
        public int scroll5;
        public int score_3;
        public int score_4;
        public int score_5;
    }
}

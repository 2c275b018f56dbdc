/*
 * Pairs effects and quality with new_effects and new_quality for one id.
 */
namespace entity
{
    public class chItemBarFumo
    {
        public int id;
        public Effects effects;
        public int quality;
        public Effects new_effects;
        public int new_quality;
    }
}

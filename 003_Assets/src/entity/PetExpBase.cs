/*
 * Maps a level and quality pair to an exp amount.
 */
namespace entity
{
    public class PetExpBase
    {
        public int id;
        public int level;
        public int quality;
        public int exp;
    }
}

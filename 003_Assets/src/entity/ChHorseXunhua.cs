/*
 * Holds an id and two int arrays, levels and exps, both null until assigned.
 */
namespace entity
{
    public class ChHorseXunhua
    {
        public int id;
        public int[] levels;
        public int[] exps;
    }
}

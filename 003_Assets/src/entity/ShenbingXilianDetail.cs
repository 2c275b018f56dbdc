/*
 * Row with level, effect_type, weight and a field named values that is typed bool.
 */
namespace entity
{
    public class ShenbingXilianDetail
    {
        public int id;
        public int sort_id;
        public int level;
        public string effect_type;
        public bool values;
        public int weight;
    }
}

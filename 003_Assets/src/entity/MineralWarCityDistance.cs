/*
 * Distance between two cities, city_1 and city_2, kept as one row.
 */
namespace entity
{
    public class MineralWarCityDistance
    {
        public int city_1;
        public int city_2;
        public int distance;
        public int id;
    }
}

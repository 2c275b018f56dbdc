/*
 * Mineral row that ties a quality and order_by to a city through city_id.
 */
namespace entity
{
    public class MineralWarMineral
    {
        public int id;
        public int city_id;
        public int quality;
        public int order_by;
    }
}

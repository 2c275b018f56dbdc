/*
 * Holds one roulette entry as five integers; is_use_gold is stored as an int, not a bool.
 */
namespace entity
{
  public class RouletteLuckBase
  {
    public int id;
    public int equip_id;
    public int equip_num;
    public int is_use_gold;
    public int bx_sort_id;
  }
}

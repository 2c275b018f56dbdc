/*
 * Holds one sort and level with a single odds value and condition value, all plain ints.
 */
namespace entity
{
  public class RotaryJiFenDetail
  {
    public int sort_id;
    public int rotary_level;
    public int odds_value;
    public int cond_value;
  }
}

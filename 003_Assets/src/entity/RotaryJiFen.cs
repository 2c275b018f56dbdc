/*
 * Holds one tier row with start and end pairs for condition and odds; nothing here makes a start
 * value stay at or below its end value.
 */
namespace entity
{
  public class RotaryJiFen
  {
    public int id;
    public int sort_id;
    public int rotary_level;
    public int cond_start;
    public int cond_end;
    public int odds_start;
    public int odds_end;
    public int cost_equip_num;
  }
}

/*
 * Mutable counterpart to RichGiftConfigDb with the same five names as instance fields; begin_time
 * is kept as a string, not a parsed time.
 */
namespace entity
{
  public class RichGiftDb
  {
    public string begin_time;
    public int last_sec;
    public int baoxiang_id;
    public int max_pick_num;
    public int max_drop_num;
  }
}

/*
 * All five members are const, so they are fixed at compile time and cannot be set per instance,
 * unlike the same-named fields in RichGiftDb.
 */
namespace entity
{
  public class RichGiftConfigDb
  {
    public const string begin_time = "";
    public const int last_sec = 0;
    public const int baoxiang_id = 0;
    public const int max_pick_num = 0;
    public const int max_drop_num = 0;
  }
}

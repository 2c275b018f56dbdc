/*
 * Holds one reward record as public fields with no behaviour. incomes is kept as a raw string
 * rather than parsed data, and expire is unsigned while timestamp is a signed int.
 */
namespace entity
{
  public class RewardItem
  {
    public int id;
    public int cid;
    public int sort_id;
    public int module_id;
    public int status;
    public string incomes;
    public int title_id;
    public int intro_id;
    public int share_id;
    public string title;
    public string intro;
    public string share;
    public int timestamp;
    public uint expire;
  }
}

/*
 * Plain data record of four integers with no behaviour; all stay zero until assigned.
 */
namespace entity
{
  public class RewardJewelBoxItem
  {
    public int id;
    public int module_id;
    public int status;
    public int add_time;
  }
}

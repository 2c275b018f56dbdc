/*
 * Plain data holder for three integer counters and flags, with no behaviour; every field starts at
 * zero until assigned.
 */
namespace entity
{
  public class RewardBelvirixInfo
  {
    public int activity_num;
    public int last_fetched_time;
    public int is_vip_gift_fetched;
  }
}

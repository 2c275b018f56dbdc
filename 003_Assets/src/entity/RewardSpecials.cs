/*
 * Two untyped object fields with no behaviour; their values must be cast when read.
 */
namespace entity
{
  public class RewardSpecials
  {
    public object rewards;
    public object sort2uptime;
  }
}

/*
 * Pairs an equipment id with a count as two public integers, with no validation of either.
 */
namespace entity
{
  public class RewardEquipItem
  {
    public int equip_id;
    public int num;
  }
}

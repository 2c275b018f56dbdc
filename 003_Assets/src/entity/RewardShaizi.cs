/*
 * Holds one dice-roll record as public fields. reward_equips is a List of int that starts out
 * null, so code reading it must create it or check it first.
 */
using System.Collections.Generic;

namespace entity
{
  public class RewardShaizi
  {
    public int jie_id;
    public int gcid;
    public string nick;
    public int dianshu;
    public bool is_first;
    public bool is_assigned_reward;
    public int reward_module_id;
    public List<int> reward_equips;
  }
}

/*
 * Holds one special reward definition as plain public fields. Both equipment maps are untyped
 * Hashtables, so readers must cast their keys and values.
 */
using System.Collections;

namespace entity
{
  public class RewardSpecialBase
  {
    public int id;
    public int sort_id;
    public int parent_reward_id;
    public Hashtable reward_equips;
    public Hashtable prof2reward_equips;
    public int is_daily_reward;
    public int cond_v1;
    public int cond_v2;
    public int max_fetch_num;
    public string title;
    public string intro;
  }
}

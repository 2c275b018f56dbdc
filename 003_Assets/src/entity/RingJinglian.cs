/*
 * Holds one refinement level's data; jinglian_effect_values is an untyped Hashtable, so its keys
 * and values must be cast when read.
 */
using System.Collections;

namespace entity
{
  public class RingJinglian
  {
    public int id;
    public int jinglian_level;
    public int need_exp;
    public int silver;
    public Hashtable jinglian_effect_values;
    public int quality;
  }
}

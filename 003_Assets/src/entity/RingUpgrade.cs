/*
 * Holds one upgrade step's data, with separate kill-force and cost fields for the normal and tupo
 * paths. upgrade_equip is an untyped ArrayList, so its elements must be cast.
 */
using System.Collections;

namespace entity
{
  public class RingUpgrade
  {
    public int id;
    public string name;
    public int kill_force;
    public int kill_force_tupo;
    public int upgrade_cost;
    public int upgrade_tupocost;
    public ArrayList upgrade_equip;
  }
}

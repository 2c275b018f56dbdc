/*
 * Defines ring codes as const ints: system open and closed, three breakthrough statuses, the level
 * at which the system opens and two cost types.
 */
using UnityEngine;

namespace entity
{
  public class RingDefs
  {
    public const int RING_SYS_STATUS_OPEN = 1;
    public const int RING_SYS_STATUS_CLOSED = 2;
    /// <summary>
    /// These three codes run 1 to 3 with no zero, so an int field still at its default of 0 matches
    /// none of them.
    /// </summary>
    public const int RING_TUPO_STATUS_NOT_NEED = 1;
    public const int RING_TUPO_STATUS_NOT_TUPO = 2;
    public const int RING_TUPO_STATUS_HAD_TUPO = 3;
    public const int RING_SYS_OPEN_LEV = 60;
    public const int RING_COST_TYPE_UPGRADE = 1;
    public const int RING_COST_TYPE_TUPO = 2;
  }
}

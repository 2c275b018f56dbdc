/*
 * Defines rotary points codes: sort ids 1 to 4 framed by MIN and MAX, day limits, a daily cap and
 * two log operation types.
 */
using UnityEngine;

namespace entity
{
  public class RotaryJiFenDef
  {
    /// <summary>
    /// MIN and MAX equal the first and last sort ids, so going from MIN to MAX visits all four; a
    /// new sort id needs MAX raised.
    /// </summary>
    public const int ROTARY_JIFEN_SORT_ID_MIN = 1;
    public const int ROTARY_JIFEN_SORT_ID_LEVEL = 1;
    public const int ROTARY_JIFEN_SORT_ID_VIP = 2;
    public const int ROTARY_JIFEN_SORT_ID_VOUCHER = 3;
    public const int ROTARY_JIFEN_SORT_ID_CONSUME = 4;
    public const int ROTARY_JIFEN_SORT_ID_MAX = 4;
    public const int ROTARY_JIFEN_OPEN_TIME_LIMIT_DAY = 3;
    public const int ROTARY_JIFEN_END_DAY_IN_ADVANCE = 2;
    public const int ROTARY_JIFEN_RETURN_LIMIT_DAY = 1;
    public const int ROTARY_JIFEN_DAILY_JIFEN_MAX = 157696;
    /// <summary>
    /// Log operation types 1 and 2 are their own codes; nothing here ties them to the sort ids that
    /// share those values.
    /// </summary>
    public const int ROTARY_JIFEN_LOG_OP_TYPE_ROTARY = 1;
    public const int ROTARY_JIFEN_LOG_OP_TYPE_EVENT = 2;
  }
}

/*
 * Defines robot cid ranges and robot sort ids as consts, plus one untyped instance field.
 */
namespace entity
{
  public class RobotDefs
  {
    public const int ROBOT_CID_START = 1;
    public const int ROBOT_CID_END = 1036;
    /// <summary>
    /// The range 1000 to 1011 lies inside the general 1 to 1036 range, so any cid in it also falls
    /// between ROBOT_CID_START and ROBOT_CID_END.
    /// </summary>
    public const int GLOBAL_AREANA_ROBOT_CID_START = 1000;
    public const int GLOBAL_AREANA_ROBOT_CID_END = 1011;
    /// <summary>
    /// BEGIN and END bound the sort ids 1 to 3, so adding a sort id means moving END.
    /// </summary>
    public const int ROBOT_SORT_ID_BEGIN = 1;
    public const int ROBOT_SORT_ID = 1;
    public const int ROBOT_SORT_ID_GANG = 2;
    public const int ROBOT_SORT_ID_TOP = 3;
    public const int ROBOT_SORT_ID_END = 3;
    public object robots_simple;
  }
}

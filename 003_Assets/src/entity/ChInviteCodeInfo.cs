/*
 * Holds one integer, last_up_time, and has no behavior.
 */
namespace entity
{
    public class ChInviteCodeInfo
    {
        public int last_up_time;
    }
}

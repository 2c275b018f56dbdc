/*
 * Integer codes for one client cheat type (1) and three punishment types (101 to 103).
 */
namespace entity
{
    public class ClientCheatDefs
    {
        public const int CHEAT_TYPE_CLOCK_SPEED = 1;
        public const int PUNISH_TYPE_NONE = 101;
        public const int PUNISH_TYPE_MOVE_TO_LAST_SCENE = 102;
        public const int PUNISH_TYPE_LOGOUT = 103;
        public ClientCheatDefs()
        {
        }
    }
}

// Stand-in for the game's server: the role's safe mode info, which SafeModeControl asks for (C2M_SAFE_MODE_INFO_GET)
// at each entry to a scene of sort 1 or 2 (PackSafeMode.M2C_SAFE_MODE_INFO_GET, read by SafeModeModel.RecvSafeModeInfoGet;
// the main UI's top-left bar hides its red name button on it). The stand-in keeps no PK state: no red name, safe mode
// off, no cool time.
namespace GameServer
{
    public partial class GameSocketServer
    {
        public const int C2M_SAFE_MODE_INFO_GET = 6559;
        public const int M2C_SAFE_MODE_INFO_GET = 6560;

        partial class Connection
        {
            void OnSafeModeInfoGet()
            {
                SendPbFields(M2C_SAFE_MODE_INFO_GET, "PackSafeMode.M2C_SAFE_MODE_INFO_GET", "safe_mode_info",
                    "{\"redname\":0,\"safe_mode\":0,\"safe_mode_cool\":0,\"is_rn_dead\":0}", "redname_restore_ltime", "0");
            }
        }
    }
}

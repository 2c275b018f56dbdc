// Stand-in for the game's server: the role's star info (constellation place, stars, strengthened place and level) it
// sends with the logined data, as the client never asks for it (PackStar.M2C_STAR_GET_INFO, read by GamePlugins'
// StarModel.RecvStarInfo; the tollgate panel's star strong page draws from it). A new role's: no place lit, no stars,
// the first place to strengthen at level 0.
namespace GameServer
{
    public partial class GameSocketServer
    {
        public const int M2C_STAR_GET_INFO = 7053;

        partial class Connection
        {
            void SendStarInfo()
            {
                SendPbFields(M2C_STAR_GET_INFO, "PackStar.M2C_STAR_GET_INFO", "id", "0", "star_num", "0", "gx_id", "1", "gx_level", "0");
            }
        }
    }
}

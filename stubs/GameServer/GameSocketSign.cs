// Stand-in for the game's server: the sign-in state it sends as a role logs in, after the opened functions
// (PackSign.M2C_SIGN_GET_INFO, read by GamePlugins' SignModel.RecvSigninfo; the client never asks for it, its
// SendGetSigninfo is empty): nothing signed yet, the login time now.
using System;

namespace GameServer
{
    public partial class GameSocketServer
    {
        public const int M2C_SIGN_GET_INFO = 5693;

        partial class Connection
        {
            void SendSignInfo()
            {
                long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                SendPbFields(M2C_SIGN_GET_INFO, "PackSign.M2C_SIGN_GET_INFO", "sign",
                    "{\"signed_days_num\":0,\"signed_8days_num\":0,\"last_signed_day\":0,\"last_signed_8day\":0,\"accum_time\":0,\"login_time\":" + now + "}");
            }
        }
    }
}

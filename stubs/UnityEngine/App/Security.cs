// Stand-in for the Unity engine: Security, the web player's socket policy. This player is not a web player:
// there is no policy to fetch, so sockets may connect at once.
namespace UnityEngine
{
    public sealed class Security
    {
        public static bool PrefetchSocketPolicy(string ip, int atPort, int timeout) { return !Application.isWebPlayer; }
    }
}

// Stand-in for the game's server: the opened functions it sends as a role logs in, after the character base
// and the scene entry (the client takes it once in the scene; PackOpenFunc.M2C_OPENFUNC_BASE_INFO, read by GamePlugins' FuncOpenModel.RecvBaseInfo). The list is
// data/open_funcs.json, the message's arr_open_func: { open_func_id, condition } each, a condition below 1000 being the
// role level that opens it, 1000 and above a task, 0 none: the functions the client asks about that this server
// does not open are listed first with 0 (known, closed; a later row of the same id wins).
using System.IO;

namespace GameServer
{
    public partial class GameSocketServer
    {
        partial class Connection
        {
            void SendOpenFuncInfo()
            {
                string path = Path.Combine(_server._http.RepoRoot, "stubs", "GameServer", "data", "open_funcs.json");
                if (File.Exists(path))
                    SendPbFields(M2C_OPENFUNC_BASE_INFO, "PackOpenFunc.M2C_OPENFUNC_BASE_INFO", "arr_open_func", File.ReadAllText(path));
            }
        }
    }
}

// Stand-in for the game's server: the game socket (the gateway, "proxy" of the login answer), TCP on 127.0.0.1 only.
// Packets are framed as GamePlugins' GameSocket (Net/GameSocket.cs) writes and reads them; it answers register, ping,
// the role list, random nick and role creation (the roles file, RoleStore), the character login (the character base,
// a PB message written by GamePlugins' own codec, PbCodec, and the scene entry, then the role's appearance,
// GameSocketScene.cs), what the client waits on while it enters the scene, and the server time; it logs every client
// packet. Lines on stdin push messages (GameSocketPush.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// The game socket on 127.0.0.1, at the port the login hands out (HttpServer.GameSocketPort).
    /// A client packet (GameSocket.WriteHead / SendNow; all numbers little-endian):
    ///   u32 pkg_size (the whole packet, head included) | u16 lua_code | u8 EncodeType | [u32 packet id, the main
    ///   socket's head has it] | body | u32 send_packet_id (NetConstant.PROFILE_ENABLE_C2P_PKG_SEQ)
    /// and the whole packet, head too, is XORed with encypt_key[stream_byte_index % 16] (GameSocket.EncryptPkg).
    /// A server packet (GameSocket.OnPack2) is the same head and the body, with no XOR and no trailing sequence.
    /// The client's NetworkControl passes server messages by login state: after register only the role list, role
    /// creation, random nick, server time, character base and common error; after the character base only the server
    /// time, scene entry and skill lists; everything once the scene entry came. So the login answers the character
    /// base and the scene entry together.
    /// </summary>
    public partial class GameSocketServer
    {
        // GameSocket's system codes (OnPack2)
        public const int OP_REGISTER = 1;
        public const int OP_PING = 2;
        public const int OP_QUEUE_SIZE = 3;

        // requests (OpCodes_C2S) and their answers (OpCodes_S2C)
        public const int C2B_CHARACTER_GET_CHARACTER_LIST_BY_PLAYER_ID = 52;
        public const int B2C_CHARACTER_GET_CHARACTER_LIST_BY_PLAYER_ID = 55;
        public const int C2B_CHARACTER_CREATE_NEW_CHARACTER = 56;
        public const int B2C_CHARACTER_CREATE_NEW_CHARACTER = 59;
        public const int C2B_CHARACTER_GET_CHARACTER_NICK = 60;
        public const int B2C_CHARACTER_GET_CHARACTER_NICK = 63;
        public const int C2B_CHARACTER_CHARACTER_LOGIN = 64;
        public const int C2B_GET_SERVER_TIME = 922;
        public const int B2C_GET_SERVER_TIME = 923;
        public const int C2B_COMMON_SERVER_INFO_GET = 928;
        public const int B2C_COMMON_SERVER_INFO_GET = 929;
        public const int M2C_COMMON_ERROR = 934;
        public const int M2C_COMMON_EMPTY = 936;
        public const int C2B_PKSERVER_REGISTER = 2303;
        public const int B2C_PKSERVER_REGISTER = 2304;
        public const int C2B_CHECK_PROTO_VER = 992;
        public const int B2C_CHECK_PROTO_VER = 993;
        public const int C2B_CHARACTER_LOGOUT = 1014;
        public const int B2C_CHARACTER_LOGOUT = 1015;
        public const int M2C_SCENE_ENTRY = 4006;
        public const int C2M_SCENE_ENTER_SCENE_COMPLETE = 4034;
        public const int C2M_CHARACTERS_GET_LOGINED_DATA = 4608;
        public const int M2C_CHARACTERS_GET_LOGINED_DATA = 4609;
        public const int M2C_OPENFUNC_BASE_INFO = 6753;
        public const int M2C_CHARACTER_GET_CHARACTER_BASE = 4619;

        /// <summary>
        /// The stand-in's own error ids, sent as "err" (NetworkControl.ParseOKErrId shows them through
        /// ServerMsgModel.ShowErrorMsg, by the game's server-message table, producedata12, which this checkout lacks).
        /// </summary>
        public const int ERR_NICK_EMPTY = 1001;
        public const int ERR_NICK_TAKEN = 1002;
        public const int ERR_ROLE_FULL = 1003;
        public const int ERR_NO_SUCH_ROLE = 1004;
        public const int ERR_NOT_REGISTERED = 1005;

        /// <summary>SelectRoleModel.CanCreateNewRole: at most 6 roles an account.</summary>
        public const int MAX_ROLES = 6;

        // EncodeType
        public const byte ENC_BINARY = 0;
        public const byte ENC_STRING = 1;
        public const byte ENC_PROBUF = 2;

        // register results (GameSocket.OnPack2, case 1)
        public const byte REGISTER_OK = 0;
        public const byte REGISTER_KEY_INVALID = 1;

        /// <summary>NetConstant.MAX_SMALL_PKG_SIZE</summary>
        public const int MAX_PKG_SIZE = 1 << 20;

        readonly HttpServer _http;
        TcpListener _listener;
        Thread _thread;
        readonly List<Connection> _conns = new List<Connection>();

        public int Port { get; private set; }

        /// <summary>The server's opening day (B2C_COMMON_SERVER_INFO_GET.serv_open_date, yyyyMMdd): the day it started.</summary>
        public readonly DateTime OpenDate = DateTime.Now.Date;

        /// <summary>GameSocket.encypt_key: the server hands out no key, the client's constructor sets 16 zero bytes.</summary>
        public byte[] EncryptKey = new byte[16];

        /// <summary>The roles file; data/roles.json unless Program's --roles names another.</summary>
        public readonly RoleStore Roles;

        /// <summary>GamePlugins' codec, message classes and opcode names; null when GamePlugins.dll is not built.</summary>
        public PbCodec Codec { get; private set; }

        public GameSocketServer(HttpServer http)
        {
            _http = http;
            Port = http.GameSocketPort;
            Roles = new RoleStore(Path.Combine(http.RepoRoot, "stubs", "GameServer", "data", "roles.json"));
        }

        /// <summary>The roles file in use.</summary>
        public string RolesPath
        {
            get { return Roles.FilePath; }
            set { Roles.FilePath = value; }
        }

        /// <summary>The roles of an account, read from the roles file at each request; an empty list when it has none.</summary>
        public JsonArray GetRoles(string account)
        {
            return Roles.GetRoles(account);
        }

        public void Start()
        {
            LoadCodec();
            _listener = new TcpListener(IPAddress.Loopback, Port);
            _listener.Start();
            _thread = new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer.Socket" };
            _thread.Start();
            _http.Command += OnCommand;
            Log("listening on 127.0.0.1:" + Port + ", roles file " + Roles.FilePath
                + (Codec != null ? ", " + (Codec.C2SNames != null ? Codec.C2SNames.Count : 0) + " OpCodes_C2S names, "
                    + Codec.MessageClassCount + " PB message classes" : ", no GamePlugins codec"));
        }

        void LoadCodec()
        {
            string dll = _http.GamePluginsDllPath;
            if (dll == null || !File.Exists(dll))
            {
                Log("GamePlugins.dll not built (" + dll + "): no opcode names, no PB messages");
                return;
            }
            try
            {
                Codec = new PbCodec(dll);
            }
            catch (Exception e)
            {
                Log("cant load GamePlugins' codec: " + e.Message);
            }
        }

        public void Stop()
        {
            _http.Command -= OnCommand;
            if (_listener == null) return;
            try { _listener.Stop(); } catch (Exception) { }
            _listener = null;
            lock (_conns)
                foreach (Connection c in _conns.ToArray())
                    c.Close();
        }

        public void Log(string line)
        {
            TextWriter w = _http.LogWriter;
            if (w == null) return;
            lock (w) w.WriteLine("[sock] " + line);
        }

        public string OpName(int op)
        {
            string name;
            if (Codec != null && Codec.C2SNames != null && Codec.C2SNames.TryGetValue(op, out name))
                return name;
            // GameSocket's own system codes that the enum leaves out
            if (op == OP_REGISTER) return "(register)";
            if (op == OP_QUEUE_SIZE) return "(get queue size)";
            return "(" + op + ")";
        }

        public string S2CName(int op)
        {
            string name;
            if (Codec != null && Codec.S2CNames != null && Codec.S2CNames.TryGetValue(op, out name))
                return name;
            return "(" + op + ")";
        }

        /// <summary>A constant of GamePlugins (entity.CharacterDefs ...), or def when the codec is not loaded.</summary>
        int GameConst(string type_name, string name, int def)
        {
            return Codec != null ? Codec.GetConst(type_name, name, def) : def;
        }

        void AcceptLoop()
        {
            while (_listener != null)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    break;
                }
                var conn = new Connection(this, client);
                lock (_conns)
                    _conns.Add(conn);
                new Thread(conn.Run) { IsBackground = true, Name = "GameServer.Socket." + conn.id }.Start();
            }
        }

        static int _next_conn_id;
        static readonly Random _rand = new Random();

        // random nicks (C2B_CHARACTER_GET_CHARACTER_NICK): two syllables, a number when both are taken
        static readonly string[] NICK_HEAD = { "Yun", "Feng", "Xue", "Lan", "Qing", "Mo", "Ling", "Tian", "Shan", "Bai", "Jin", "Zi", "Ruo", "Hua", "Chen", "Yu" };
        static readonly string[] NICK_TAIL_1 = { "feng", "tian", "long", "shan", "jian", "hai", "yang", "chen", "xing", "hu" };
        static readonly string[] NICK_TAIL_2 = { "lan", "xue", "yue", "ling", "yan", "er", "qing", "hua", "yun", "xi" };

        string RandomNick(int gender)
        {
            string[] tail = gender == 2 ? NICK_TAIL_2 : NICK_TAIL_1;
            string nick;
            lock (_rand)
                nick = NICK_HEAD[_rand.Next(NICK_HEAD.Length)] + tail[_rand.Next(tail.Length)];
            if (!Roles.NickTaken(nick))
                return nick;
            for (int i = 2; ; i++)
                if (!Roles.NickTaken(nick + i))
                    return nick + i;
        }

        static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>One client's socket.</summary>
        partial class Connection
        {
            public readonly int id;
            readonly GameSocketServer _server;
            readonly TcpClient _client;
            readonly NetworkStream _stream;
            long _recv_index;           // bytes read so far: the client's _byte_index, for the XOR
            uint _send_packet_id;
            bool _head_has_packet_id = true;  // the main socket's head carries the packet id; found again at register
            string _account;
            uint _pid;
            long _gcid;                 // the role logged in, 0 before the character login
            int _aoi_id;

            public Connection(GameSocketServer server, TcpClient client)
            {
                id = Interlocked.Increment(ref _next_conn_id);
                _server = server;
                _client = client;
                _client.NoDelay = true;
                _stream = client.GetStream();
            }

            /// <summary>Registered (a valid login ticket): pushes go to it.</summary>
            public bool IsRegistered { get { return _account != null; } }
            public string Account { get { return _account; } }
            public long Gcid { get { return _gcid; } }

            int HeadSize { get { return _head_has_packet_id ? 11 : 7; } }

            public void Run()
            {
                _server.Log("#" + id + " connected from " + _client.Client.RemoteEndPoint);
                string why = "closed by client";
                try
                {
                    byte[] pkg;
                    while ((pkg = ReadPacket()) != null)
                        OnPacket(pkg);
                }
                catch (Exception e)
                {
                    why = e.Message;
                }
                try { _client.Close(); } catch (Exception) { }
                lock (_server._conns)
                    _server._conns.Remove(this);
                _server.Log("#" + id + " " + why);
            }

            public void Close()
            {
                try { _client.Close(); } catch (Exception) { }
            }

            bool ReadExact(byte[] buff, int offset, int count)
            {
                while (count > 0)
                {
                    int n = _stream.Read(buff, offset, count);
                    if (n <= 0) return false;
                    offset += n;
                    count -= n;
                }
                return true;
            }

            // GameSocket.EncryptPkg undone: byte i of the stream was XORed with encypt_key[i % 16]
            void Decrypt(byte[] buff, int offset, int count)
            {
                byte[] key = _server.EncryptKey;
                for (int i = 0; i < count; i++)
                    buff[offset + i] ^= key[(int)((_recv_index + i) % key.Length)];
                _recv_index += count;
            }

            /// <summary>A whole packet, head included and decrypted; null when the client closed.</summary>
            byte[] ReadPacket()
            {
                var size_buf = new byte[4];
                if (!ReadExact(size_buf, 0, 4)) return null;
                Decrypt(size_buf, 0, 4);
                uint size = BitConverter.ToUInt32(size_buf, 0);
                if (size < 7 || size >= MAX_PKG_SIZE)
                    throw new InvalidDataException("bad packet size " + size);
                var pkg = new byte[size];
                Array.Copy(size_buf, pkg, 4);
                if (!ReadExact(pkg, 4, pkg.Length - 4)) return null;
                Decrypt(pkg, 4, pkg.Length - 4);
                return pkg;
            }

            void OnPacket(byte[] pkg)
            {
                int op = BitConverter.ToUInt16(pkg, 4);
                byte enc = pkg[6];
                if (op == OP_REGISTER)
                    _head_has_packet_id = FindRegisterHead(pkg);
                int body_len = pkg.Length - HeadSize - 4;   // less the trailing send_packet_id
                string json = enc == ENC_STRING ? ReadJson(pkg, HeadSize, pkg.Length - 4) : null;
                object pb = null;
                string pb_text = null;
                if (enc == ENC_PROBUF)
                    pb = DecodeProbuf(op, pkg, body_len, out pb_text);
                _server.Log("#" + id + " recv op:" + op + " " + _server.OpName(op) + ", enc:" + EncName(enc)
                    + ", len:" + pkg.Length + " (body " + Math.Max(body_len, 0) + ")" + (json != null ? " " + json : "")
                    + (pb_text != null ? " " + pb_text : ""));

                JsonObject req = null;
                if (json != null)
                {
                    try { req = JsonNode.Parse(json) as JsonObject; }
                    catch (Exception) { }
                }

                switch (op)
                {
                    case OP_REGISTER:
                        OnRegister(pkg);
                        break;
                    case OP_PING:
                        Send(OP_PING, ENC_BINARY, null);
                        break;
                    case OP_QUEUE_SIZE:
                        Send(OP_QUEUE_SIZE, ENC_BINARY, BitConverter.GetBytes(0));
                        break;
                    case C2B_CHARACTER_GET_CHARACTER_LIST_BY_PLAYER_ID:
                        OnGetRoleList();
                        break;
                    case C2B_CHARACTER_GET_CHARACTER_NICK:
                        OnGetNick(req);
                        break;
                    case C2B_CHARACTER_CREATE_NEW_CHARACTER:
                        OnCreateRole(req);
                        break;
                    case C2B_CHARACTER_CHARACTER_LOGIN:
                        OnCharacterLogin(req);
                        break;
                    case C2B_CHECK_PROTO_VER:
                        OnCheckProtoVer(pb);
                        break;
                    case C2B_COMMON_SERVER_INFO_GET:
                        OnGetServerInfo();
                        break;
                    case C2M_CHARACTERS_GET_LOGINED_DATA:
                        SendJson(M2C_CHARACTERS_GET_LOGINED_DATA, new JsonObject());
                        SendStarInfo();
                        break;
                    case C2M_SCENE_GET_OBJ_APPEAR_DATA:
                        OnGetObjAppearData(req);
                        break;
                    case C2B_CHARACTER_LOGOUT:
                        _gcid = 0;
                        SendJson(B2C_CHARACTER_LOGOUT, new JsonObject());
                        break;
                    case C2B_GET_SERVER_TIME:
                        OnGetServerTime(req);
                        break;
                    case C2B_PKSERVER_REGISTER:
                        // the PK server's address (GlobalPkModel.RecvGetPkInfo): this game socket plays the PK server too
                        SendJson(B2C_PKSERVER_REGISTER, new JsonObject { ["host_key"] = "127.0.0.1", ["ip_key"] = "127.0.0.1", ["port_key"] = _server.Port });
                        break;
                    case C2B_WEDDING_ENTRY:
                        OnWeddingEntry();
                        break;
                    case C2M_SCENE_WANFA_AOI_DATA_GET: OnWanfaAoiDataGet(pb); break;
                    case C2B_COMMON_SYS_CONFIG_SET: OnSetSysConfig(req); break;
                    case C2M_SAFE_MODE_INFO_GET: OnSafeModeInfoGet(); break;
                    case C2PKM_SAFE_MODE_SET: OnSafeModeSetPk(pb); break;
                    case C2M_SAFE_MODE_SET: OnSafeModeSet(pb); break;
                    default:
                        // a request the stand-in has no answer for: M2C_COMMON_EMPTY, which NetworkControl drops
                        // unread in every login state; it keeps the client's delay check (a send with nothing
                        // received after it for 0.5 s shows the delay panel) quiet
                        if (op > 50 && _account != null)
                            Send(M2C_COMMON_EMPTY, ENC_BINARY, null);
                        break;
                }
            }

            /// <summary>A ProBuf body decoded by GamePlugins' codec with the message class named like the opcode, and its text for the log.</summary>
            object DecodeProbuf(int op, byte[] pkg, int body_len, out string text)
            {
                text = null;
                PbCodec codec = _server.Codec;
                if (codec == null || body_len <= 0)
                    return null;
                Type t = codec.FindMessageForOp(_server.OpName(op));
                if (t == null)
                {
                    text = "(no message class " + _server.OpName(op) + ")";
                    return null;
                }
                string err;
                object msg = codec.Decode(t, pkg, HeadSize, HeadSize + body_len, out err);
                if (msg == null)
                {
                    text = "(" + t.FullName + " not decoded: " + err + ")";
                    return null;
                }
                JsonNode j = codec.ToJson(msg);
                text = t.FullName + " " + (j != null ? j.ToJsonString() : "{}");
                return msg;
            }

            /// <summary>
            /// The role list, as SelectRoleModel.RecvGetRoleList reads it: ban_type (1 = banned, with ban_expire),
            /// is_rand_nick (1: the create panel asks the server for a random nick), online_gcid, and charinfo, the
            /// roles (entity.CharacterListBase by field name).
            /// </summary>
            void OnGetRoleList()
            {
                var ht = new JsonObject();
                ht["ban_type"] = 0;
                ht["is_rand_nick"] = 1;
                ht["online_gcid"] = 0;
                ht["charinfo"] = _server.Roles.GetRoles(_account);
                SendJson(B2C_CHARACTER_GET_CHARACTER_LIST_BY_PLAYER_ID, ht);
            }

            /// <summary>
            /// A random nick (CreateRoleModel.SendGetNick sends the gender as its one value; RecvGetNick reads "nick"),
            /// one no role has.
            /// </summary>
            void OnGetNick(JsonObject req)
            {
                int gender = 1;
                if (req != null)
                    foreach (var kv in req)
                        gender = (int)RoleStore.GetLong(req, kv.Key, 1);
                var ht = new JsonObject();
                ht["nick"] = _server.RandomNick(gender);
                SendJson(B2C_CHARACTER_GET_CHARACTER_NICK, ht);
            }

            /// <summary>
            /// Role creation (CreateRoleModel.SendCreateRole: nick, picture, sex, area, profession, hair_color,
            /// sink_color (the cloth color), hairstyle, device_id). The server's checks give "err" (empty nick, nick
            /// taken, too many roles); otherwise a new role with a new gcid goes into the roles file and the answer
            /// has what RecvCreateRole reads: gcid and character (entity.Character by field name).
            /// </summary>
            void OnCreateRole(JsonObject req)
            {
                string nick = req != null ? RoleStore.GetString(req, "nick") : null;
                int err = 0;
                if (_account == null)
                    err = ERR_NOT_REGISTERED;
                else if (nick == null || nick.Trim().Length == 0)
                    err = ERR_NICK_EMPTY;
                else if (_server.Roles.NickTaken(nick.Trim()))
                    err = ERR_NICK_TAKEN;
                else if (_server.Roles.GetRoles(_account).Count >= MAX_ROLES)
                    err = ERR_ROLE_FULL;
                if (err != 0)
                {
                    _server.Log("#" + id + " create role \"" + nick + "\" refused: err " + err);
                    var e = new JsonObject();
                    e["err"] = err;
                    SendJson(B2C_CHARACTER_CREATE_NEW_CHARACTER, e);
                    return;
                }

                var role = new JsonObject();
                role["gcid"] = 0;
                role["nick"] = nick.Trim();
                role["gender"] = RoleStore.GetLong(req, "sex", 1);
                role["prof"] = RoleStore.GetLong(req, "profession", 1);
                role["level"] = 1;
                role["vip"] = 0;
                role["picture"] = RoleStore.GetLong(req, "picture");
                role["hair_color"] = RoleStore.GetLong(req, "hair_color");
                role["hairstyle"] = RoleStore.GetLong(req, "hairstyle");
                role["cloth_color"] = RoleStore.GetLong(req, "sink_color");
                role["created"] = Now();
                role["last_login_time"] = "";
                role["scene"] = _server.GameConst("entity.CharacterDefs", "CHARACTER_DEFAULT_SCENE_ID", 10021);
                role["x"] = _server.GameConst("entity.CharacterDefs", "CHARACTER_DEFAULT_POS_X", 29);
                role["y"] = _server.GameConst("entity.CharacterDefs", "CHARACTER_DEFAULT_POS_Y", 20);
                long gcid = _server.Roles.AddRole(_account, role);
                _server.Log("#" + id + " created role gcid:" + gcid + " \"" + role["nick"] + "\" for account " + _account + " in " + _server.Roles.FilePath);

                var ch = new JsonObject();
                foreach (string key in new[] { "gcid", "nick", "gender", "prof", "level", "vip", "picture", "hair_color", "hairstyle", "cloth_color" })
                    ch[key] = role[key].DeepClone();
                var ht = new JsonObject();
                ht["gcid"] = gcid;
                ht["character"] = ch;
                SendJson(B2C_CHARACTER_CREATE_NEW_CHARACTER, ht);
            }

            /// <summary>
            /// The character login (PluginLoaderModel.SendLogin: gcid, mode, session_key (the scene the client asks
            /// for, 0 from role select)): the character base, the PB M2C_CHARACTER_GET_CHARACTER_BASE that
            /// RecvCharacterBase reads (PackCharacter.Character from the role), then the scene entry of the role's scene.
            /// </summary>
            void OnCharacterLogin(JsonObject req)
            {
                long gcid = req != null ? RoleStore.GetLong(req, "gcid") : 0;
                JsonObject role = _account != null ? _server.Roles.FindRole(_account, gcid) : null;
                if (role == null)
                {
                    _server.Log("#" + id + " character login: account " + _account + " has no role gcid:" + gcid);
                    var e = new JsonObject();
                    e["err"] = ERR_NO_SUCH_ROLE;
                    SendJson(M2C_COMMON_ERROR, e);
                    return;
                }
                _gcid = gcid;
                _aoi_id = (int)(gcid % 1000000);
                _server.Roles.UpdateRole(_account, gcid, r => r["last_login_time"] = Now());

                object msg = CharacterBase(role);
                if (msg != null)
                    SendPb(M2C_CHARACTER_GET_CHARACTER_BASE, msg);
                SendSceneEntry(role);
                SendMainRoleAppear(role);
                SendOpenFuncInfo();
                SendSignInfo();
                SendSysConfig(role);
            }

            /// <summary>
            /// PackCharacter.M2C_CHARACTER_GET_CHARACTER_BASE { ch }: some starting values (level 1, the default speed
            /// of entity.CharacterDefs, hp, attack ...), then every role field named like a field of PackCharacter.Character.
            /// </summary>
            object CharacterBase(JsonObject role)
            {
                PbCodec codec = _server.Codec;
                if (codec == null)
                {
                    _server.Log("#" + id + " no GamePlugins codec: cant send the character base");
                    return null;
                }
                string err;
                Type t_msg = codec.FindMessage("PackCharacter.M2C_CHARACTER_GET_CHARACTER_BASE", out err);
                Type t_ch = codec.FindMessage("PackCharacter.Character", out err);
                if (t_msg == null || t_ch == null)
                {
                    _server.Log("#" + id + " character base: " + err);
                    return null;
                }
                object ch = codec.NewMessage(t_ch);
                var defaults = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("aoi_id", _aoi_id.ToString()),
                    new KeyValuePair<string, string>("level", "1"),
                    new KeyValuePair<string, string>("exp", "0"),
                    new KeyValuePair<string, string>("vip", "0"),
                    new KeyValuePair<string, string>("valid", "1"),
                    new KeyValuePair<string, string>("ban_type", "0"),
                    new KeyValuePair<string, string>("is_actived", "1"),
                    new KeyValuePair<string, string>("speed", _server.GameConst("entity.CharacterDefs", "CAHRACTER_DEFAULT_SPEED", 6).ToString()),
                    new KeyValuePair<string, string>("hp", ROLE_HP.ToString()),
                    new KeyValuePair<string, string>("max_hp", ROLE_HP.ToString()),
                    new KeyValuePair<string, string>("min_attack", "100"),
                    new KeyValuePair<string, string>("max_attack", "120"),
                    new KeyValuePair<string, string>("defence_phy", "50"),
                    new KeyValuePair<string, string>("defence_magic", "50"),
                    new KeyValuePair<string, string>("gold", "0"),
                    new KeyValuePair<string, string>("game_gold", "0"),
                    new KeyValuePair<string, string>("silver", "0"),
                    new KeyValuePair<string, string>("player_id", _pid.ToString()),
                    new KeyValuePair<string, string>("id", ((int)(RoleStore.GetLong(role, "gcid") & 0x7fffffff)).ToString()),
                    new KeyValuePair<string, string>("unique_key", "role" + RoleStore.GetLong(role, "gcid")),  // the role's key across servers
                };
                foreach (var kv in defaults)
                {
                    string e = codec.SetField(ch, kv.Key, kv.Value);
                    if (e != null) _server.Log("#" + id + " character base: " + e);
                }
                foreach (var kv in role)
                {
                    var f = codec.Fields(t_ch).Find(x => x.name == kv.Key && x.prop != null);
                    if (f == null || kv.Value == null) continue;
                    try
                    {
                        f.prop.SetValue(ch, codec.FromJson(kv.Value, f.prop.PropertyType, f), null);
                    }
                    catch (Exception e)
                    {
                        _server.Log("#" + id + " character base: role field " + kv.Key + ": " + (e.InnerException ?? e).Message);
                    }
                }
                var f_ch = codec.Fields(t_msg).Find(x => x.name == "ch" && x.prop != null);
                if (f_ch == null)
                {
                    _server.Log("#" + id + " character base: " + t_msg.FullName + " has no field ch");
                    return null;
                }
                object msg = codec.NewMessage(t_msg);
                f_ch.prop.SetValue(msg, ch, null);
                return msg;
            }

            /// <summary>
            /// M2C_SCENE_ENTRY, a JSON message, as SceneModel.RecvEnterScene reads it: keyed by the numbers of
            /// PackScene.Lack: scene id, line, x, y, scene instance, server time (ms), the role's aoi id.
            /// </summary>
            void SendSceneEntry(JsonObject role)
            {
                int scene = (int)RoleStore.GetLong(role, "scene", _server.GameConst("entity.CharacterDefs", "CHARACTER_DEFAULT_SCENE_ID", 10021));
                long x = RoleStore.GetLong(role, "x", _server.GameConst("entity.CharacterDefs", "CHARACTER_DEFAULT_POS_X", 29));
                long y = RoleStore.GetLong(role, "y", _server.GameConst("entity.CharacterDefs", "CHARACTER_DEFAULT_POS_Y", 20));
                var ht = new JsonObject();
                ht[LackKey("oE93NuCVLd", 1)] = scene;
                ht[LackKey("fDhej12LZP", 2)] = 1;
                ht[LackKey("Ctexk1G9B9", 3)] = x;
                ht[LackKey("Lmb0anGoEm", 4)] = y;
                ht[LackKey("EKbPF80Y93", 5)] = SCENE_INS_ID;
                ht[LackKey("zlShDnNt9N", 6)] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                ht[LackKey("eQeD7UiPFv", 7)] = _aoi_id;
                SendJson(M2C_SCENE_ENTRY, ht);
            }

            /// <summary>A key of the scene messages: the number of PackScene.Lack's member (as GamePlugins defines it).</summary>
            string LackKey(string member, int def)
            {
                return _server.GameConst("PackScene.Lack", member, def).ToString();
            }

            /// <summary>PackCommon.B2C_CHECK_PROTO_VER { ServerVersion }: the client's own version back.</summary>
            void OnCheckProtoVer(object req)
            {
                string ver = "2016030101";
                if (req != null && _server.Codec != null)
                {
                    var j = _server.Codec.ToJson(req) as JsonObject;
                    if (j != null && j["ClientVersion"] != null)
                        ver = j["ClientVersion"].ToJsonString();
                }
                SendPbFields(B2C_CHECK_PROTO_VER, "PackCommon.B2C_CHECK_PROTO_VER", "ServerVersion", ver);
            }

            /// <summary>
            /// PackCommon.B2C_COMMON_SERVER_INFO_GET, as ServerInfoModel keeps it: the opening day (yyyyMMdd, the
            /// toplists compare it so), world level 0, no lifelong card, the level cap of entity.CharacterDefs.
            /// </summary>
            void OnGetServerInfo()
            {
                SendPbFields(B2C_COMMON_SERVER_INFO_GET, "PackCommon.B2C_COMMON_SERVER_INFO_GET",
                    "serv_open_date", _server.OpenDate.ToString("yyyyMMdd"),
                    "is_lifelong_card_open", "false",
                    "google_gift_code_key", "",
                    "world_level", "0",
                    "is_open_ios_actcode", "false",
                    "charater_max_level", _server.GameConst("entity.CharacterDefs", "CHARACTER_LEVEL_MAX", 240).ToString(),
                    "boss_war_open_week", "0",
                    "boss_war_open_hour", "0");
            }

            /// <summary>A PB message of a GamePlugins class with fields given as name, value text, ...</summary>
            void SendPbFields(int op, string class_name, params string[] fields)
            {
                PbCodec codec = _server.Codec;
                if (codec == null)
                {
                    _server.Log("#" + id + " no GamePlugins codec: cant send " + class_name);
                    return;
                }
                string err;
                Type t = codec.FindMessage(class_name, out err);
                if (t == null)
                {
                    _server.Log("#" + id + " " + err);
                    return;
                }
                object msg = codec.NewMessage(t);
                for (int i = 0; i + 1 < fields.Length; i += 2)
                {
                    err = codec.SetField(msg, fields[i], fields[i + 1]);
                    if (err != null)
                    {
                        _server.Log("#" + id + " " + class_name + ": " + err);
                        return;
                    }
                }
                SendPb(op, msg);
            }

            /// <summary>
            /// The server time, as TimerModel.RecvServerTime reads it: ms, the client's send time sent back; Id, the
            /// server's time in ms since 1970-01-01 UTC; TimeArg, the server's time zone in hours (TimeUtils.SetServerTime).
            /// </summary>
            void OnGetServerTime(JsonObject req)
            {
                long client_ms = req != null ? RoleStore.GetLong(req, "ms") : 0;
                DateTimeOffset now = DateTimeOffset.UtcNow;
                var ht = new JsonObject();
                ht["ms"] = client_ms;
                ht["Id"] = now.ToUnixTimeMilliseconds();
                ht["TimeArg"] = (int)TimeZoneInfo.Local.GetUtcOffset(now).TotalHours;
                SendJson(B2C_GET_SERVER_TIME, ht);
            }

            /// <summary>
            /// A String body (GameSocket.Send of a string: BinByteBufWriter.WriteString), a varint length and UTF-8
            /// text, from pos up to end; null when it does not fit.
            /// </summary>
            static string ReadJson(byte[] pkg, int pos, int end)
            {
                int len = 0, shift = 0;
                while (true)
                {
                    if (pos >= end || shift > 28) return null;
                    byte b = pkg[pos++];
                    len |= (b & 0x7f) << shift;
                    if ((b & 0x80) == 0) break;
                    shift += 7;
                }
                if (len < 0 || pos + len > end) return null;
                return Encoding.UTF8.GetString(pkg, pos, len);
            }

            /// <summary>
            /// A JSON message, as GameSocket.DecodeJson reads it: a varint length and the UTF-8 text, not compressed
            /// (a first byte of 1 would mean LZF; JSON text starts with '{').
            /// </summary>
            public void SendJson(int op, JsonObject ht, string what = "answer")
            {
                string text = ht.ToJsonString();
                byte[] str = Encoding.UTF8.GetBytes(text);
                var body = new MemoryStream();
                uint len = (uint)str.Length;
                while (len >= 0x80)
                {
                    body.WriteByte((byte)(len | 0x80));
                    len >>= 7;
                }
                body.WriteByte((byte)len);
                body.Write(str, 0, str.Length);
                _server.Log("#" + id + " " + what + " op:" + op + " " + _server.S2CName(op) + ", enc:String " + text);
                Send(op, ENC_STRING, body.ToArray());
            }

            /// <summary>A PB message, written by GamePlugins' codec, as the body of a ProBuf packet; false when it cant be encoded.</summary>
            public bool SendPb(int op, object msg, string what = "answer")
            {
                PbCodec codec = _server.Codec;
                string err;
                byte[] body = codec.Encode(msg, out err);
                if (body == null)
                {
                    _server.Log("#" + id + " " + what + " op:" + op + " " + _server.S2CName(op) + " " + msg.GetType().FullName + " " + err);
                    return false;
                }
                JsonNode j = codec.ToJson(msg);
                _server.Log("#" + id + " " + what + " op:" + op + " " + _server.S2CName(op) + ", enc:ProBuf " + msg.GetType().FullName
                    + " " + (j != null ? j.ToJsonString() : "{}"));
                Send(op, ENC_PROBUF, body);
                return true;
            }

            static string EncName(byte enc)
            {
                switch (enc)
                {
                    case ENC_BINARY: return "Binary";
                    case ENC_STRING: return "String";
                    case ENC_PROBUF: return "ProBuf";
                }
                return enc.ToString();
            }

            /// <summary>
            /// The register body (GameSocket.Register): u32 aid, u32 pid, key as a varint length and UTF-8 bytes
            /// (BinByteBufWriter.WriteString), then the trailing u32 sequence. True when it fits the head with the
            /// packet id (11 bytes), false when it fits the short head (7 bytes).
            /// </summary>
            static bool FindRegisterHead(byte[] pkg)
            {
                int aid; uint pid; string key;
                if (ParseRegister(pkg, 11, out aid, out pid, out key)) return true;
                if (ParseRegister(pkg, 7, out aid, out pid, out key)) return false;
                return true;
            }

            static bool ParseRegister(byte[] pkg, int pos, out int aid, out uint pid, out string key)
            {
                aid = 0; pid = 0; key = null;
                if (pos + 9 > pkg.Length) return false;
                aid = (int)BitConverter.ToUInt32(pkg, pos);
                pid = BitConverter.ToUInt32(pkg, pos + 4);
                pos += 8;
                int len = 0, shift = 0;
                while (true)
                {
                    if (pos >= pkg.Length || shift > 28) return false;
                    byte b = pkg[pos++];
                    len |= (b & 0x7f) << shift;
                    if ((b & 0x80) == 0) break;
                    shift += 7;
                }
                if (len < 0 || pos + len + 4 != pkg.Length) return false;
                key = Encoding.UTF8.GetString(pkg, pos, len);
                return true;
            }

            void OnRegister(byte[] pkg)
            {
                int aid; uint pid; string key;
                byte result = REGISTER_KEY_INVALID;
                if (ParseRegister(pkg, HeadSize, out aid, out pid, out key))
                {
                    // the token, player id and server of a login ticket (HttpServer.HandleLogin: upid = pid, aid = server id)
                    HttpServer.LoginTicket ticket;
                    lock (_server._http.LoginTickets)
                        _server._http.LoginTickets.TryGetValue(key, out ticket);
                    HttpServer.GameServerEntry entry = ticket != null ? _server._http.FindServer(ticket.server_id) : null;
                    if (ticket != null && ticket.pid == pid && entry != null && entry.id == aid)
                    {
                        result = REGISTER_OK;
                        _account = ticket.account;
                        _pid = pid;
                    }
                    _server.Log("#" + id + " register aid:" + aid + ", pid:" + pid + ", key:" + key
                        + (result == REGISTER_OK ? " -> ok, account:" + _account : " -> key invalid"));
                }
                else
                    _server.Log("#" + id + " register: bad body");
                Send(OP_REGISTER, ENC_BINARY, new byte[] { result });
            }

            /// <summary>A packet in the form GameSocket.OnPack2 reads: u32 size, u16 op, u8 encode type, [u32 packet id], body.</summary>
            public void Send(int op, byte enc, byte[] body)
            {
                int body_len = body != null ? body.Length : 0;
                int len;
                lock (_stream)
                {
                    int head = HeadSize;
                    var pkg = new byte[head + body_len];
                    Array.Copy(BitConverter.GetBytes((uint)pkg.Length), 0, pkg, 0, 4);
                    Array.Copy(BitConverter.GetBytes((ushort)op), 0, pkg, 4, 2);
                    pkg[6] = enc;
                    if (_head_has_packet_id)
                        Array.Copy(BitConverter.GetBytes(++_send_packet_id), 0, pkg, 7, 4);
                    if (body_len > 0)
                        Array.Copy(body, 0, pkg, head, body_len);
                    _stream.Write(pkg, 0, pkg.Length);
                    len = pkg.Length;
                }
                _server.Log("#" + id + " send op:" + op + ", len:" + len);
            }
        }
    }
}

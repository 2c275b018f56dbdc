// Stand-in for the game's server: the game socket (the gateway, "proxy" of the login answer), TCP on 127.0.0.1 only.
// Packets are framed as GamePlugins' GameSocket (Net/GameSocket.cs) writes and reads them; it answers register, ping,
// the role list (from data/roles.json) and the server time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Loader;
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
    /// </summary>
    public class GameSocketServer
    {
        // GameSocket's system codes (OnPack2)
        public const int OP_REGISTER = 1;
        public const int OP_PING = 2;
        public const int OP_QUEUE_SIZE = 3;

        // JSON requests (OpCodes_C2S) and their answers (OpCodes_S2C)
        public const int C2B_CHARACTER_GET_CHARACTER_LIST_BY_PLAYER_ID = 52;
        public const int B2C_CHARACTER_GET_CHARACTER_LIST_BY_PLAYER_ID = 55;
        public const int C2B_GET_SERVER_TIME = 922;
        public const int B2C_GET_SERVER_TIME = 923;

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
        Dictionary<int, string> _c2s_names;

        public int Port { get; private set; }

        /// <summary>GameSocket.encypt_key: the server hands out no key, the client's constructor sets 16 zero bytes.</summary>
        public byte[] EncryptKey = new byte[16];

        /// <summary>
        /// data/roles.json: each account's roles, { "account": [ role, ... ] }, a role with the fields of
        /// entity.CharacterListBase (gcid, nick, gender, prof, level ...). An account not in it has no roles.
        /// </summary>
        public string RolesPath;

        public GameSocketServer(HttpServer http)
        {
            _http = http;
            Port = http.GameSocketPort;
            RolesPath = Path.Combine(http.RepoRoot, "stubs", "GameServer", "data", "roles.json");
        }

        /// <summary>The roles of an account, read from RolesPath at each request; an empty list when it has none.</summary>
        public JsonArray GetRoles(string account)
        {
            var roles = new JsonArray();
            if (account == null || !File.Exists(RolesPath))
                return roles;
            JsonObject all;
            lock (this)
                all = JsonNode.Parse(File.ReadAllText(RolesPath)) as JsonObject;
            JsonArray list = all != null ? all[account] as JsonArray : null;
            if (list != null)
                foreach (JsonNode role in list)
                    roles.Add(role != null ? role.DeepClone() : null);
            return roles;
        }

        public void Start()
        {
            _c2s_names = LoadOpNames(_http.GamePluginsDllPath, "OpCodes_C2S");
            _listener = new TcpListener(IPAddress.Loopback, Port);
            _listener.Start();
            _thread = new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer.Socket" };
            _thread.Start();
            Log("listening on 127.0.0.1:" + Port + (_c2s_names != null ? ", " + _c2s_names.Count + " OpCodes_C2S names" : ", no OpCodes_C2S names"));
        }

        public void Stop()
        {
            if (_listener == null) return;
            try { _listener.Stop(); } catch (Exception) { }
            _listener = null;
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
            if (_c2s_names != null && _c2s_names.TryGetValue(op, out name))
                return name;
            // GameSocket's own system codes that the enum leaves out
            if (op == OP_REGISTER) return "(register)";
            if (op == OP_QUEUE_SIZE) return "(get queue size)";
            return "(" + op + ")";
        }

        /// <summary>The names of an opcode enum of GamePlugins.dll, read by reflection in a context of its own (unloaded after).</summary>
        static Dictionary<int, string> LoadOpNames(string dll_path, string enum_name)
        {
            if (dll_path == null || !File.Exists(dll_path))
                return null;
            var alc = new AssemblyLoadContext("OpCodes", true);
            try
            {
                Assembly asm;
                using (var fs = File.OpenRead(dll_path))
                    asm = alc.LoadFromStream(fs);
                Type t = asm.GetType(enum_name, false);
                if (t == null || !t.IsEnum)
                    return null;
                var names = new Dictionary<int, string>();
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    int v = Convert.ToInt32(f.GetRawConstantValue());
                    if (!names.ContainsKey(v)) names[v] = f.Name;
                }
                return names;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                alc.Unload();
            }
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
                new Thread(conn.Run) { IsBackground = true, Name = "GameServer.Socket." + conn.id }.Start();
            }
        }

        static int _next_conn_id;

        /// <summary>One client's socket.</summary>
        class Connection
        {
            public readonly int id;
            readonly GameSocketServer _server;
            readonly TcpClient _client;
            readonly NetworkStream _stream;
            long _recv_index;           // bytes read so far: the client's _byte_index, for the XOR
            uint _send_packet_id;
            bool _head_has_packet_id = true;  // the main socket's head carries the packet id; found again at register
            string _account;

            public Connection(GameSocketServer server, TcpClient client)
            {
                id = Interlocked.Increment(ref _next_conn_id);
                _server = server;
                _client = client;
                _client.NoDelay = true;
                _stream = client.GetStream();
            }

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
                _server.Log("#" + id + " " + why);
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
                int body = pkg.Length - HeadSize - 4;   // less the trailing send_packet_id
                string json = enc == ENC_STRING ? ReadJson(pkg, HeadSize, pkg.Length - 4) : null;
                _server.Log("#" + id + " recv op:" + op + " " + _server.OpName(op) + ", enc:" + EncName(enc)
                    + ", len:" + pkg.Length + " (body " + Math.Max(body, 0) + ")" + (json != null ? " " + json : ""));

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
                    case C2B_GET_SERVER_TIME:
                        OnGetServerTime(json);
                        break;
                }
            }

            /// <summary>
            /// The role list, as SelectRoleModel.RecvGetRoleList reads it: ban_type (1 = banned, with ban_expire),
            /// is_rand_nick, online_gcid, and charinfo, the roles (entity.CharacterListBase by field name).
            /// </summary>
            void OnGetRoleList()
            {
                var ht = new JsonObject();
                ht["ban_type"] = 0;
                ht["is_rand_nick"] = 0;
                ht["online_gcid"] = 0;
                ht["charinfo"] = _server.GetRoles(_account);
                SendJson(B2C_CHARACTER_GET_CHARACTER_LIST_BY_PLAYER_ID, ht);
            }

            /// <summary>
            /// The server time, as TimerModel.RecvServerTime reads it: ms, the client's send time sent back; Id, the
            /// server's time in ms since 1970-01-01 UTC; TimeArg, the server's time zone in hours (TimeUtils.SetServerTime).
            /// </summary>
            void OnGetServerTime(string json)
            {
                long client_ms = 0;
                try
                {
                    JsonObject req = json != null ? JsonNode.Parse(json) as JsonObject : null;
                    if (req != null && req["ms"] != null)
                        client_ms = req["ms"].GetValue<long>();
                }
                catch (Exception) { }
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
            /// A JSON answer, as GameSocket.DecodeJson reads it: a varint length and the UTF-8 text, not compressed
            /// (a first byte of 1 would mean LZF; JSON text starts with '{').
            /// </summary>
            void SendJson(int op, JsonObject ht)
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
                _server.Log("#" + id + " answer op:" + op + " " + S2CName(op) + ", enc:String " + text);
                Send(op, ENC_STRING, body.ToArray());
            }

            static string S2CName(int op)
            {
                switch (op)
                {
                    case B2C_CHARACTER_GET_CHARACTER_LIST_BY_PLAYER_ID: return "B2C_CHARACTER_GET_CHARACTER_LIST_BY_PLAYER_ID";
                    case B2C_GET_SERVER_TIME: return "B2C_GET_SERVER_TIME";
                }
                return "(" + op + ")";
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
                int head = HeadSize;
                int body_len = body != null ? body.Length : 0;
                var pkg = new byte[head + body_len];
                Array.Copy(BitConverter.GetBytes((uint)pkg.Length), 0, pkg, 0, 4);
                Array.Copy(BitConverter.GetBytes((ushort)op), 0, pkg, 4, 2);
                pkg[6] = enc;
                if (_head_has_packet_id)
                    Array.Copy(BitConverter.GetBytes(++_send_packet_id), 0, pkg, 7, 4);
                if (body_len > 0)
                    Array.Copy(body, 0, pkg, head, body_len);
                lock (_stream)
                    _stream.Write(pkg, 0, pkg.Length);
                _server.Log("#" + id + " send op:" + op + ", len:" + pkg.Length);
            }
        }
    }
}

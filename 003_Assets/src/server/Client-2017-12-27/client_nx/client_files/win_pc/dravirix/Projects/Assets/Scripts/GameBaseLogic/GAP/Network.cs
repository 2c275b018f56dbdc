/*
 * Network holds up to four GameSocket connections: main, global PK, dynamic PK and voice. It
 * routes each outgoing request to one of them by opcode, and lets callers poll incoming packets
 * from them. GetSendSocket asks GetOpcodeFlag for a pool, then picks a live socket for it, and
 * logs each routed send in a bounded list. GetNextPacket reads the sockets in a fixed priority
 * order, and Tick releases packets that were held while a Lua call was in progress. CloseSocket
 * adds a socket's byte counters to the _prev totals before closing it, so the traffic totals
 * survive reconnects. The other socket setters copy block_recv_lua_code from _sock, so
 * SetMainSocket must be called before them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;
using UnityEngine;
using Net;

    public class Network
{
    /////////////////////////////////////////////////////
    // Common Members
    //

    private GameSocket _sock;  // 与切换服务器使用
    private GameSocket _sock2; // 游戏全局，背包，登录等协议
    private GameSocket _sock3; // 战斗内动态协议

    private GameSocket _sockVoice; // 语音聊天服务器socket

    private int _SERVER_PROTO_VER;  // 服务器的协议版本号

    /// <summary>
    /// 停止发送心跳超时的收包总量
    /// 当连接断开时，会把当时的socket收取包总量暂时保存在这个变量中，并在Total时自动加上
    /// </summary>
    private int _prev_recv_size = 0;
    /// <summary>
    /// Sent-byte counterpart of _prev_recv_size: bytes from closed sockets, added back in
    /// TotalSendSize.
    /// </summary>
    private int _prev_send_size = 0;

    /// <summary>
    /// Log of recently routed sends, created with a size limit of 100. GetSendSocket fills it
    /// through AddToSendList, and GetLastSendList exposes it.
    /// </summary>
    private MaxSizeList<PackTimeInfo> _send_list = new MaxSizeList<PackTimeInfo>(100);

    /// <summary>
    /// 字典，ProBuf编码表
    /// </summary>
    private static Dictionary<uint, uint> PBCBinPkgList = new Dictionary<uint, uint>();

    /// <summary>
    /// Encoder owned by this instance. SendProbuf uses it to turn an IPBData object into bytes.
    /// </summary>
    private PBEncode.CPBEncode g_PBEncode = new PBEncode.CPBEncode();

    // 协议所使用的socket分类
    private const int MAIN_POOL = 1;   // 主socket
    /// <summary>
    /// Pool codes returned by GetOpcodeFlag. For PK_POOL, GetSendSocket uses _sock3 when it exists,
    /// otherwise _sock2.
    /// </summary>
    private const int PK_POOL = 2;     // 全局/动态socket
    private const int VOICE_POOL = 3;  // 语音socket

    /////////////////////////////////////////////////////
    // Common Services
    //

    /// <summary>
    /// 获取与服务器相关的网络sock
    /// </summary>
    /// <returns></returns>
    public GameSocket GetMainSocket()
    {
        return _sock;
    }

    /// <summary>
    /// Replacing the main socket also drops both PK sockets and the voice socket, because they
    /// belong to the old server session. Closing them adds their byte counts to the _prev totals,
    /// so TotalSendSize and TotalRecvSize do not go backwards.
    /// </summary>
    public void SetMainSocket( GameSocket s ) {
        // 先关闭现有的连接
        if ( _sock != null ) CloseSocket( ref _sock, "SetMainSocket" );
        if ( _sock2 != null ) CloseSocket( ref _sock2, "SetMainSocket" );
        if ( _sock3 != null ) CloseSocket( ref _sock3, "SetMainSocket" );
        
        _sock = null;   // 先清空前一个socket，防止由于CloseSocket导致sock的isclose被设置，导致sock3不能创建成功
        _sock2 = null;  // 先清空前一个socket，防止由于CloseSocket导致sock的isclose被设置，导致sock3不能创建成功
        _sock3 = null;

        CloseSocket( ref _sockVoice, "SetMainSocket" );
        _sockVoice = null;  // 清空语音通话sock实例

        _sock = s;
    }

    /// <summary>
    /// 设置语音通话后台通信的socket
    /// </summary>
    /// <param name="s"></param>
    public void SetVoiceSocket( GameSocket s ) {
        // Passing null just closes the current voice socket and leaves the field empty.
        if ( _sockVoice != null ) CloseSocket( ref _sockVoice, "SetSockVoice" + s );

        _sockVoice = s;

        if ( _sockVoice == null ) return;

        // The new voice socket inherits the main socket's receive block code. This dereferences
        // _sock, so the main socket must already be set.
        _sockVoice.block_recv_lua_code = _sock.block_recv_lua_code;
    }

    /// <summary>
    /// 设置global的socket值，global可以理解为不与当前地图绑定的长连接
    /// </summary>
    /// <returns></returns>
    public void SetGlobalPkSocket( GameSocket s ) {
        if ( _sock2 != null ) CloseSocket( ref _sock2, "SetGlobalPkSocket" + s );

        _sock2 = s;
        // Copies the block code so the new socket filters the same opcode as the main one. This
        // needs _sock to be non-null.
        if ( _sock2 != null ) _sock2.block_recv_lua_code = _sock.block_recv_lua_code;
    }

    /// <summary>
    /// 设置指定的动态socket
    /// </summary>
    /// <returns></returns>
    public void SetDynamicGlobalSocket( GameSocket s ) {
        // 先关闭现有的连接
        if ( _sock3 != null ) CloseSocket( ref _sock3 );

        _sock3 = s;
        if ( _sock3 != null ) _sock3.block_recv_lua_code = _sock.block_recv_lua_code;
    }

    /// <summary>
    /// 关闭所有socket连接
    /// </summary>
    /// <param name="msg"></param>
    public void Close( string msg ) {
        // Each CloseSocket call nulls the field through its ref parameter. The byte totals stay
        // correct because the counts are kept in the _prev fields.
        CloseSocket( ref _sock, msg );
        CloseSocket( ref _sock2, msg );
        CloseSocket( ref _sock3, msg );
        CloseSocket( ref _sockVoice, msg );
    }

    /// <summary>
    /// 关闭邦派级长连接
    /// </summary>
    /// <param name="msg"></param>
    public void ClosePK ( string msg ) {
        CloseSocket( ref _sock2, msg );
    }

    /// <summary>
    /// 关闭网络动态长连接
    /// </summary>
    /// <param name="msg"></param>
    public void CloseDynamicPk( string msg ) {
        CloseSocket( ref _sock3, msg );
    }

    /// <summary>
    /// 关闭语音通话长连接
    /// </summary>
    /// <param name="msg"></param>
    public void CloseVoice( string msg ) {
        CloseSocket( ref _sockVoice, msg );
    }

    /// <summary>
    /// 记录socket已发送的字节和已接收的字节，并且断开session
    /// </summary>
    /// <param name="s"></param>
    /// <param name="msg"></param>
    private void CloseSocket( ref GameSocket s, string msg = null ) {
        // Counters are read before Close so the closed socket's traffic stays in the totals. A
        // null socket is ignored, and the caller's field is always left null.
        if ( s != null ) {
            _prev_send_size += s.TotalSendSize;
            _prev_recv_size += s.TotalRecvSize;

            s.Close( msg );
        }
        s = null;
    }

    /// <summary>
    /// socket的已发送字节总数
    /// </summary>
    public int TotalSendSize
    {
        [MethodImpl( MethodImplOptions.NoInlining )]
        get {
            // Example: a main socket sent 500 bytes and was closed, so _prev_send_size is 500. A
            // new main socket has sent 200 bytes, so the total is 700.
            int size = 0;
            if ( _sock != null ) size += _sock.TotalSendSize;
            if ( _sock2 != null ) size += _sock2.TotalSendSize;
            if ( _sock3 != null ) size += _sock3.TotalSendSize;

            if ( _sockVoice != null ) size += _sockVoice.TotalSendSize;

            size += _prev_send_size;
            return size;
        }
    }
    /// <summary>
    /// socket的已接收到的字节总数
    /// </summary>
    public int TotalRecvSize
    {
        [MethodImpl( MethodImplOptions.NoInlining )]
        get {
            // Same scheme as TotalSendSize, but it starts from the saved total of closed sockets.
            int size = _prev_recv_size;
            if ( _sock != null ) size += _sock.TotalRecvSize;
            if ( _sock2 != null ) size += _sock2.TotalRecvSize;
            if ( _sock3 != null ) size += _sock3.TotalRecvSize;

            if ( _sockVoice != null ) size += _sockVoice.TotalRecvSize;

            return size;
        }
    }

    ////
    //// Properties
    ////


    public int SERVER_PROTO_VER
    {
        [MethodImpl( MethodImplOptions.NoInlining )]
        get { return _SERVER_PROTO_VER; }
        [MethodImpl( MethodImplOptions.NoInlining )]
        set { _SERVER_PROTO_VER = value; }
    }

    /// <summary>
    /// 主socket是否已连接
    /// </summary>
    public bool IsConnected
    {
        [MethodImpl( MethodImplOptions.NoInlining )]
        get { return _sock != null && _sock.IsConnected; }
    }

    /// <summary>
    /// 主socket是否已关闭
    /// </summary>
    public bool IsClosed
    {
        // With no main socket this is false, so IsConnected and IsClosed can both be false at
        // once.
        [MethodImpl( MethodImplOptions.NoInlining )]
        get { return _sock != null && _sock.IsClosed; }
    }

    public bool IsKickByOther
    {
        // Reads the kick flag from the main socket's sock_info. It is false when there is no main
        // socket.
        [MethodImpl( MethodImplOptions.NoInlining )]
        get { return _sock != null && _sock.sock_info.IsKickByOther; }
    }


    /// <summary>
    /// 获得心跳超时的GameSocket最后一次收发包的时间
    /// </summary>
    /// <param name="time_send"></param>
    /// <param name="time_recv"></param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GetLastTimes(out float time_send, out float time_recv)
    {
        // The voice socket is not included. A missing socket counts as time 0, so it never wins
        // the maximum.
        float sock_time_send = 0f;
        float sock_time_recv = 0f;

        float sock2_time_send = 0f;
        float sock2_time_recv = 0f;

        float sock3_time_send = 0f;
        float sock3_time_recv = 0f;

        if ( _sock != null )
        {
            sock_time_send = _sock.time_last_send;
            sock_time_recv = _sock.time_last_recv;
        }

        if ( _sock2 != null )
        {
            sock2_time_send = _sock2.time_last_send;
            sock2_time_recv = _sock2.time_last_recv;
        }

        if ( _sock3 != null )
        {
            sock3_time_send = _sock3.time_last_send;
            sock3_time_recv = _sock3.time_last_recv;
        }
        // Example: send times 12.0, 15.5 and 0 (no _sock3) give time_send = 15.5. Each result is
        // the latest time across the three sockets.
        time_send = Mathf.Max( sock_time_send, sock2_time_send );
        time_recv = Mathf.Max( sock_time_recv, sock2_time_recv );

        time_send = Mathf.Max( time_send, sock3_time_send );
        time_recv = Mathf.Max( time_recv, sock3_time_recv );
    }
 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<PackTimeInfo> GetLastSendList()
    {
        // Returns the list held by _send_list, not a snapshot.
        return _send_list.List;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToSendList( PackTimeInfo info ) {
        _send_list.Add( info );
    }

    /// <summary>
    /// 获得主socket的socketinfo
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SocketInfo GetMainSockInfo()
    {
        return _sock == null ? null : _sock.sock_info;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RegisterPBCBinPkgId( uint lua_code ) {
        // A static registry shared by every Network instance. Registering the same code twice is
        // ignored, and the stored value equals the key.
        if ( PBCBinPkgList.ContainsKey(lua_code) ) { return; }
        PBCBinPkgList.Add( lua_code, lua_code );
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsPBCBinPkg( uint lua_code ) {
        return PBCBinPkgList.ContainsKey( lua_code );
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendProbuf(OpCodes_C2S lua_code, object data)
    {
        // A non-IPBData object throws before anything is sent. Null data sends an empty buffer
        // with a null datatype.
        string data_json = "";
        string data_debug = "";

        bool cs = true;
        BinByteBufWriter buff = new BinByteBufWriter();
        System.Type datatype = null;
        GameSocket sock = null;
        if ( data != null ) {
            datatype = data.GetType();
            if ( !typeof( PBBase.IPBData ).IsAssignableFrom( datatype ) ) {
                throw new System.ArgumentException( "data type not exist." );
            }
            try {
                // If encoding throws and HandleException returns true, the send still goes ahead
                // with whatever is in buff, and cs stays true.
                cs = g_PBEncode.Encode( (int)lua_code, (PBBase.IPBData)data, ref data_json, ref data_debug, buff );
            } catch ( System.Exception e ) {
                if ( !MyExpception.HandleException( e ) ) { throw; }
            }
            datatype = data.GetType();
        }
        // The socket is chosen after encoding. If routing returns null, the encoded buffer is
        // dropped and nothing is logged as sent.
        sock = GetSendSocket( lua_code );
        if ( sock == null ) { return; }
        Log.AddNetLog( "--C2S[{0}] {1}:{2} Send PBBin,size:{3} cs:{4} data:{5} debuginfo:{6}",
                    sock.Name, lua_code, (int)lua_code, buff.GetLength(), cs, data_debug, data_json );
        sock.SendProbuf( (UInt32)lua_code, buff, datatype );
    }
    /// <summary>
    /// 发送原始的二进制数据包
    /// </summary>
    /// <param name="lua_code"></param>
    /// <param name="write_handler"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendBinary( OpCodes_C2S lua_code, Action<BinByteBufWriter> write_handler ) {
        // WriteHead writes the header with Binary encoding. The caller's handler then appends the
        // body, and Send transmits it. With no socket, the handler is never called.
        GameSocket sock = GetSendSocket( lua_code );
        if ( sock != null ) {
            Log.AddNetLog( "--C2S[{0}] {1}:{2} Send " + Net.EncodeType.Binary,
                        sock.Name, lua_code, (int)lua_code );

            BinByteBufWriter writer = sock.WriteHead( (UInt32)lua_code, Net.EncodeType.Binary );

            write_handler.Invoke( writer );
            sock.Send( writer );
        }
    }
 //通过网络包发送，注意是将所有的json对象字符编码后发送的
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendPacket(OpCodes_C2S lua_code, string str)
    {
        // The string is sent unchanged. The overloads below all build a JSON string and end here.
        GameSocket sock = GetSendSocket( lua_code );
        if ( sock == null ) return;
        sock.Send( (UInt32)lua_code, str );
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendPacket(OpCodes_C2S lua_code, System.Collections.Hashtable ht)
    {
        // The Hashtable is turned into a JSON object string by MiniJSON before sending.
        SendPacket(lua_code, MiniJSON.JsonEncode(ht));
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendPacket( OpCodes_C2S lua_code )
    {
        // A request with no parameters still sends an empty JSON object.
        SendPacket(lua_code, "{}");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendPacket ( OpCodes_C2S lua_code, params object[] args ) {
        //json化所有的参数
        System.Text.StringBuilder sb2 = new System.Text.StringBuilder();
        sb2.Append( "{" );
        // args are read as key, value pairs. Example: ("id", 5, "name", "a") produces
        // {"id":5,"name":"a"}. If the count is odd, the last key is dropped, and no args gives
        // "{}". Keys are inserted as they are, without escaping.
        for ( int i = 0; i < args.Length - 1; i += 2 ) {
            if ( i > 0 ) sb2.Append(",");

            sb2.Append( "\"" + args[i] + "\":" );
            MiniJSON.SerializeValue( args[i + 1], sb2 );
        }
        sb2.Append( "}" );

        SendPacket( lua_code, sb2.ToString() );
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private GameSocket GetSendSocket(OpCodes_C2S lua_code)
    {
        GameSocket sock;
        // Voice opcodes return _sockVoice directly, even when it is null. They skip both the error
        // log and the send list.
        int flag = GetOpcodeFlag(lua_code);
        if ( flag == VOICE_POOL ) return _sockVoice;

        // The main socket is the default. When neither PK socket exists, only CMM-prefixed opcodes
        // are refused.
        sock = _sock;
        // _sock3 takes priority over _sock2. Example: a PK_POOL opcode goes to _sock3 when both
        // exist, and to _sock2 when only _sock2 does.
        if ( _sock3 != null ) {
            if ( flag == MAIN_POOL ) sock = _sock;
            else if ( flag == PK_POOL ) sock = _sock3;
            else sock = null;
        } else if ( _sock2 != null ) {
            if ( flag == MAIN_POOL ) sock = _sock;
            else if ( flag == PK_POOL ) sock = _sock2;
            else sock = null;
        } else if ( lua_code.ToString().StartsWith( "CMM" ) ) {
            sock = null;
        }

        if ( sock == null ) {
            Log.LogError( "Send Data By Invalid sock!!， opCode:{0}", lua_code );
            return null;
        }

        //黑盒日志
        PackTimeInfo info = new PackTimeInfo( (uint)lua_code, sock.Name );
        AddToSendList( info );

        return sock;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static int GetOpcodeFlag(OpCodes_C2S opcode)
    {
        // 语音
        if ( opcode.ToString().StartsWith( "C2V_" ) ) return VOICE_POOL;
        if ( opcode.ToString().StartsWith( "CV_" ) ) return VOICE_POOL;
        if ( opcode.ToString().StartsWith( "CMM" ) ) return PK_POOL;
        if ( opcode == OpCodes_C2S.C2B_CHARACTER_CHARACTER_LOGIN ) return PK_POOL;

        // Outside global and dynamic PK, every other opcode uses the main socket.
        bool in_pk = PluginMM.globak_pk.IsEntered || PluginMM.dynamic_pk.IsEntered;
        if ( !in_pk ) return MAIN_POOL;

        // Ranges are inclusive. Example: opcode value 4010 returns PK_POOL while in PK, but
        // MAIN_POOL once the early return above has run outside PK.
        if ( (int)opcode >= 4003 && (int)opcode <= 4061
            || (int)opcode >= 1102 && (int)opcode <= 1121
            || opcode == OpCodes_C2S.C2M_SCENE_MOVE_SCENE_BY_TRANSFER
            || opcode == OpCodes_C2S.C2M_FIGHT_FIGHT
            || opcode == OpCodes_C2S.C2M_FIGHT_CLIENT_FIGHT_HARM
            || opcode == OpCodes_C2S.C2M_CH_SKILL_SKILLS_INFO_GET
            || opcode == OpCodes_C2S.C2M_CH_SKILL_SLOT_UPDATE
            || opcode == OpCodes_C2S.C2M_FIGHT_CLIENT_ZI_BAO
            || opcode == OpCodes_C2S.C2M_FIGHT_UPDATE_FIGHT_RADIX
            || opcode == OpCodes_C2S.C2M_SCENE_GET_OBJ_APPEAR_DATA
            || opcode == OpCodes_C2S.C2M_CH_HORSE_RIDE
            || opcode == OpCodes_C2S.C2M_SCENE_BUFFER_GET
            || opcode == OpCodes_C2S.C2M_SCENE_BUFFER_USE
            || opcode == OpCodes_C2S.C2M_SAFE_MODE_GET_TMP_ENEMYS
            || (int)opcode >= 5803 && (int)opcode <= 5811
            || opcode == OpCodes_C2S.C2M_SUBLINE_FINISH
            || opcode == OpCodes_C2S.C2M_REWARD_HONGBAO_FETCH
            || opcode == OpCodes_C2S.C2M_RELIVE_RELIVE
            || opcode == OpCodes_C2S.C2M_BARRAGE_MSG
            || opcode == OpCodes_C2S.C2M_RELIVE_GET_INFO
            || opcode == OpCodes_C2S.C2M_SCENE_WANFA_AOI_DATA_GET
            || opcode == OpCodes_C2S.C2M_OUTDOOR_IN_OUT_PKAREA
            || opcode == OpCodes_C2S.C2PKB_CHAT_TEAM
            || opcode == OpCodes_C2S.C2PKB_CHAT_SCENE
            || opcode == OpCodes_C2S.C2PKB_TOPLIST_GET
            || opcode == OpCodes_C2S.C2PKM_SAFE_MODE_SET ) return PK_POOL;

        return MAIN_POOL;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NetPack GetNextPacket()
    {
        // Returns at most one packet per call. A socket is read only when every socket before it
        // returned null, so a busy main socket delays the others. Returns null when all sockets
        // are empty.
        NetPack pack = null;
        if ( _sock != null ) {
            pack = _sock.Read();
            if ( pack != null ) return pack;
        }

        if ( _sock2 != null ) {
            pack = _sock2.Read();
            if ( pack != null ) return pack;
        }

        if ( _sock3 != null ) {
            pack = _sock3.Read();
            if ( pack != null ) return pack;
        }

        if ( _sockVoice != null ) {
            pack = _sockVoice.Read();
        }
        return pack;
    }

    public void Tick() {
        // For each socket, M_InLuaPCall is decremented once per tick. Held packets are passed to
        // LuaPlugin.Instance.OnMessage in dequeue order, and only on the tick when the counter
        // drops to zero. A counter already at zero is left alone.
        GameSocket[] sockets = new GameSocket[] { _sock, _sock2, _sock3 , _sockVoice };
        foreach ( GameSocket sock in sockets ) {
            if ( sock != null ) {
                if ( sock.sock_info.M_InLuaPCall > 0 ) {
                    sock.sock_info.M_InLuaPCall--;
                    if ( sock.sock_info.M_InLuaPCall == 0 && sock.sock_info.M_LongTime_Events.Count > 0 ) {
                        while ( sock.sock_info.M_LongTime_Events.Count > 0 ) {
                            NetPack net_pack = sock.sock_info.M_LongTime_Events.Dequeue();
                            LuaPlugin.Instance.OnMessage( net_pack );
                        }

                    }
                }
            }
        }
    }
    /// <summary>
    /// This property is write-only. The value reaches only the sockets present now, and sockets set
    /// later copy it from _sock in their setters.
    /// </summary>
    public uint BlockRecvLuaCode
    {
        [MethodImpl( MethodImplOptions.NoInlining )]
        set {
            if ( _sock2 != null ) _sock2.block_recv_lua_code = value;
            if ( _sock != null ) _sock.block_recv_lua_code = value;
            if ( _sock3 != null ) _sock3.block_recv_lua_code = value;
            if ( _sockVoice != null ) _sockVoice.block_recv_lua_code = value;
        }
    }

}

/*
 * Runs one game server connection over a packet socket. Outgoing packets get a header (size field,
 * 2-byte op code, 1-byte encode type, and an optional 4-byte packet id). SendNow fills in the
 * header, XORs the whole packet with a 16-byte key at a running byte index, and sends it. The
 * ConnectAndRegister coroutine connects, waits for the registration reply (polling queue size
 * while waiting in line), then pings and closes on unanswered requests. Incoming packets go
 * through OnPack2: system op codes 1–8 update the shared SocketInfo, and other packets become
 * NetPack entries in a locked queue that Read drains.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;


namespace Net
{
    /// <summary>
    /// Instance counters such as _byte_index and _send_packet_id advance with every packet sent, so
    /// every outgoing packet of one connection must pass through SendNow in sending order.
    /// </summary>
    public class GameSocket : PackedSocket
    {
        #region var
        /// <summary>
        /// Static, so one subscription covers every GameSocket; it is raised from RaiseSocketError
        /// during the next app update, with this socket and the formatted message.
        /// </summary>
        public static event Action<GameSocket, string> SocketErrorEvent;

        public string Name { get { return _name; } }
        public string Ip { get { return _ip; } }

        private string _ip;
        private int _port;
        private int _aid;
        private uint _pid;
        private string _key;
        private bool _alive;
        /// <summary>
        /// Incremented at the start of each SendNow call, so the first packet sent carries 1; it is
        /// written into the header only when packet ids are enabled.
        /// </summary>
        private uint _send_packet_id;

        /// <summary>
        /// Running count of bytes already passed through EncryptPkg; it selects the key byte for
        /// each position, so one packet's key stream continues where the previous packet's stopped.
        /// </summary>
        private uint _byte_index;
        /// <summary>
        /// Filled by OnPack2 and drained by Read, always under a lock on the list itself.
        /// </summary>
        private List<NetPack> _recv_list = new List<NetPack>();

        public static bool Debug_DisableRecv;
        /// <summary>
        /// Read holds the queue head back while its lua code equals this value; 0 blocks nothing
        /// and uint.MaxValue pauses all reading.
        /// </summary>
        public uint block_recv_lua_code; // 不接收该包
        /// <summary>
        /// Set by SendNow after each send; compared with time_last_recv in IsTimeout.
        /// </summary>
        public float time_last_send;
        /// <summary>
        /// Set by OnPack2 on every received packet, system ones included.
        /// </summary>
        public float time_last_recv;
        /// <summary>
        /// Cleared right after the timeout ping in ConnectAndRegister; any packet received
        /// afterwards sets it again.
        /// </summary>
        public bool has_recv;

        /// <summary>
        /// Holds state, message, queue size and maintenance data, exposed through sock_info; every
        /// state change goes through SetState.
        /// </summary>
        private SocketInfo _info = new SocketInfo();

        // 解压游戏数据开放的缓冲区
        private DynArray<byte> _decode_buff = new DynArray<byte>();

        /// <summary>
        /// Set to true at the start of every ConnectAndRegister call and passed to SetBigPkgSZ. The
        /// size-field width read through GetPkgHdrPkgSize (4 bytes, otherwise 2 as WriteHead treats
        /// it) moves every other header offset.
        /// </summary>
        private static bool g_bBigPkgSZ;

        public bool IsAlive { get { return _alive; } }

        // name: socket 名 (日志/包来源); enable_packet_id: 包头是否带客户端包序号
        public GameSocket( string name , bool enable_packet_id )
        {
            _name = name;
            // Fixed for the socket's lifetime; it changes the header size for both built and
            // parsed packets.
            _bEnableClientPacketId = enable_packet_id;
            encypt_key = new byte[16]; // 服务器不下发密钥: 全 0 密钥, 异或后数据不变
        }
        #endregion

        #region Offset

        /// <summary>
        /// Reused by DecodeJson to time each decode, so decodes on one socket must not overlap.
        /// </summary>
        private Stopwatch _sw = new Stopwatch();


        /// <summary>
        /// Header layout is [size][op code 2][encode type 1][packet id 4 if enabled][data]. With a
        /// 4-byte size field the op code sits at 4, the encode type at 6, the packet id at 7, and
        /// data starts at 11 with ids or at 7 without.
        /// </summary>
        public int GetOpCodeOffset( ) { return GetPkgHdrPkgSize(); }
        public int GetEncodeTypeOffset( ) { return GetOpCodeOffset() + 2; } // 编码类型偏移
        public int GetPacketIdOffset( ) { return GetEncodeTypeOffset() + 1; }	//  包 id 偏移

        /// <summary>
        /// Header size without the packet id: 7 with a 4-byte size field, 5 with a 2-byte one.
        /// </summary>
        public int GetPacketHeadSizeBasic( )
        {
            return GetPacketIdOffset();
        }

        public int GetPacketHeadSize( )
        {
            return GetPacketIdOffset() + (_bEnableClientPacketId ? 4 : 0);
        }

        /// <summary>
        /// Data begins directly after the header, so this equals GetPacketHeadSize.
        /// </summary>
        public int GetPacketDataOffset( )
        {
            return GetPacketHeadSize();
        }

        protected bool _bEnableClientPacketId;

        protected bool IsPkgHdrEnablePacketId()
        {
            return _bEnableClientPacketId;
        }

        protected bool _bDontTraceMsgRspTimeout;

        #endregion // end Offset

        #region from Socket
        /// <summary>
        /// Both the error and the close paths map to the Error state; SetState decides from msg
        /// whether the event is reported.
        /// </summary>
        protected override void OnError( string msg )
        {
            SetState( ConnectState.Error , msg );
        }

        protected override void OnClose( string msg )
        {
            SetState( ConnectState.Error , msg );
        }

        // 设置 socket 状态
        private void SetState( ConnectState state , string msg )
        {
            // Only real transitions are logged and stored; repeating the current state, even with
            // a new message, changes nothing, so the first error message is kept.
            if ( _info.state != state )
            {
                Log.LogGameState( "[{0}]connect state change to {1},msg:{2}" , state , msg ,_name);

                // An Error state with a null message is stored without logging or reporting.
                if ( state == ConnectState.Error && null != msg )
                {
                    Log.AddNetLog( "sock {0} closed: {1}" , _name , msg );

                    // 主动关闭不抛错误
                    if ( msg != RegID.NetClose && msg != RegID.NetCloseByClient )
                    {
                        // Closes with RegID.NetClose or NetCloseByClient are only logged; any
                        // other message is logged as an error and queued for SocketErrorEvent.
                        var str_msg = string.Format( "Socket{0} error: {1}" , _name , msg );
                        Log.LogError( str_msg );
                        RaiseSocketError( str_msg );
                    }
                }

                // The state is stored after the report is queued, and the queued handler runs on a
                // later update, so listeners see the new state.
                _info.state = state;
                _info.msg = msg;
            }
        }

        private void RaiseSocketError( string msg )
        {

            // The null check happens when the deferred action runs, so handlers subscribed between
            // now and the next update still receive the error.
            BaseApp.NextUpdateEvent += ( ) =>
            {
                if ( null != SocketErrorEvent )
                {
                    SocketErrorEvent( this , msg );
                }
            };
        }

        #endregion

        public SocketInfo sock_info { get { return _info; } }


        #region ConnectAndRegister

        /// <summary>
        /// Coroutine for the whole life of a connection; it yields numbers and Task.Call results to
        /// the task runner and ends when the socket closes or stops being connected.
        /// </summary>
        public IEnumerator ConnectAndRegister( string host , string ip , int port , int aid , uint pid , string key )
        {
            // 30s 强制 ping 一次
            float ping_interval = 30f;

            // 3s 没有回应视为超时
            float ping_timeout = 3f;

            // 超时后等待回应的时间
            float RES_CONNECT_WAIT_PINGBACK = 4f;

            // Send time of the last request already reported as timed out; passed by ref so one
            // unanswered send triggers only one timeout.
            float timeout_pingback = 0f;

            // Must be set before Connect so that the header sizes used by Register and OnPack2
            // match the new width.
            g_bBigPkgSZ = true;
            SetBigPkgSZ( g_bBigPkgSZ );

            // A null host falls back to the ip so GetBestIp always gets a host name.
            if ( null == host )
            {
                host = ip;
            }

            string best_ip = NetworkUtils.GetBestIp( host , ip );

            Log.LogInfo( "ConnectAndRegister host={0},ip={1},port={2} , aid={3} , pid={4} ,best_ip ={5} ",
                       host , ip , port , aid , pid , best_ip );

            // The chosen address replaces ip for the policy fetch, the connect and _ip.
            ip = best_ip;

            _ip = ip;
            _port = port;
            _aid = aid;
            _pid = pid;
            _key = key;

            _alive = true;

            // _alive stays true until the running task leaves; IsAlive reports it.
            Task.SetLeave( ( ) =>
            {
                _alive = false;
            } );

            // A null message means this transition is never reported as an error.
            SetState( ConnectState.Connect , null );

            // Outside the editor the policy fetch is retried until it succeeds; in the editor the
            // loop condition is false after the first attempt, whatever the result.
            if ( Application.isWebPlayer || Application.isEditor )
            {
                // 拉取 socket 安全策略，编辑器下失败也继续连接
                while ( !Security.PrefetchSocketPolicy( ip , port , 3000 ) && !Application.isEditor )
                {
                    yield return 100;
                }
            }

            //do connect
            Connect( ip , port );

            // Register is sent from OnConnect, not here; if the socket closes before connecting,
            // the coroutine ends.
            while ( !IsConnected )
            {
                if ( IsClosed )
                {
                    yield break;
                }

                yield return 100;
            }

            // 等待注册成功
            while ( _info.state != ConnectState.RegisterOK )
            {
                if ( IsClosed )
                {
                    yield break;
                }

                // While in the waiting list, each cycle asks for the queue size; op-code-3 replies
                // update QueueSize and switch to RegisterOK when the size reaches 0.
                if ( _info.state == ConnectState.InWaitingList )
                {
                    SendGetQueueSize();
                }

                // RegisterOK is set by OnPack2 from the server's reply; this loop only polls for
                // it.
                yield return 5000;
            }

            // The first forced ping comes one full interval after registration.
            float next_ping_ts = AppTime.unscaledTime + ping_interval;

            while ( IsConnected )
            {
                // Scheduled ping: reschedule, send, then wait ping_timeout before the timeout
                // check runs.
                if ( AppTime.unscaledTime >= next_ping_ts )
                {
                    next_ping_ts = AppTime.unscaledTime + ping_interval;
                    SendPing();
                    yield return Task.Call( _WaitTime( ping_timeout ) );
                }

                // Any send left unanswered for ping_timeout counts once. Example: a send at t=100
                // with no packet received since then triggers at t=103, and that same send never
                // triggers again.
                if ( IsTimeout( time_last_send , time_last_recv , ref timeout_pingback , ping_timeout ) )
                {
                    next_ping_ts = AppTime.unscaledTime + ping_interval;
                    SendPing();
                    // Cleared after SendPing has updated time_last_send, so only packets arriving
                    // during the wait below count as a reply.
                    has_recv = false;
                    yield return Task.Call( _WaitTime( RES_CONNECT_WAIT_PINGBACK ) );

                    // No packet at all during the wait: show the tip, pause, close with the
                    // timeout reason, and break so pinging stops.
                    if ( !has_recv )
                    {
                        if ( BuilderConfig.lang_id == "act" )
                        {
                            BaseMM.notice.ShowTip( "strNetConnectTimeout12" , false , false );
                        }
                        else
                        {
                            BaseMM.notice.ShowTip( "strNetConnectTimeout" , false , false );
                        }

                        yield return 1000;

                        Close( RegID.NetCloseByTimeout );
                        break;
                    }
                }

                yield return null;
            }

            // Reached however the loop ends, whether through the timeout close or a lost
            // connection.
            Log.LogGameState( "ping pong loop end, the Socket is closed" );
        }
        #endregion

        /// <summary>
        /// Resets the static switches when the type is first used: small-size headers and both
        /// debug switches off.
        /// </summary>
        static GameSocket( )
        {
            g_bBigPkgSZ = false;
            Debug_DisableRecv = false;
            Debug_NetDelay = 0;
        }
        static public int Debug_NetDelay;


        /// <summary>
        /// Checks unscaled time once per frame, so time scale does not affect it; a duration of 0
        /// or less ends at once.
        /// </summary>
        private IEnumerator _WaitTime( float duration )
        {
            float finis_time = AppTime.unscaledTime + duration;
            while ( AppTime.unscaledTime < finis_time )
            {
                yield return null;
            }
        }

        /// <summary>
        /// Changes nothing except last_timeout. Example: send at 10, receive at 8, now 13.5,
        /// timeout 3: pass is 3.5, so it returns true and sets last_timeout to 10.
        /// </summary>
        public static bool IsTimeout( float time_send , float time_recv , ref float last_timeout , float timeout )
        {
            bool ret = false;

            if ( time_send != last_timeout		// 之前没有超时
             && time_send > time_recv )	// 发出请求之后没有收到回应
            {
                var pass = AppTime.unscaledTime - time_send;

                if ( pass >= timeout )		// 超出等待时间
                {
                    last_timeout = time_send;
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Registration goes out as soon as the base socket reports the connection.
        /// </summary>
        protected override void OnConnect()
        {
            Register();
        }

        /// <summary>
        /// Builds a binary op-code-1 packet with aid as uint32, pid and key. It calls SendNow
        /// directly, skipping the IsConnected check in Send(bw).
        /// </summary>
        private void Register()
        {
            Log.LogGameState( "sock register aid={0} pid={1}" , _aid , _pid );

            BinByteBufWriter bw = WriteHead( 1 , EncodeType.Binary );
            bw.WriteUInt32( (uint)_aid );
            bw.WriteUInt32( _pid );
            bw.WriteString( _key );

            SendNow( bw );

            // The hex dump is taken after SendNow has already run on this buffer.
            if ( App.config.trace_bin_sndrcv && null != PBBase.CPBBase.g_pIPBLogger )
            {
                string hex = "";

                PBBase.CPBBase.Bin2Txt(bw.GetBuffer(), bw.GetWriteFrom(), bw.GetWritePos() - bw.GetWriteFrom(), ref hex);

                PBBase.CPBBase.g_pIPBLogger.WriteLog(PBBase.PBDefines.CodeInfo, PBBase.PBDefines.Bin, string.Format(
                    "bin_sndrcv pkg register hex_data={0}", hex)
                    );
            }
        }

        private void SendGetQueueSize()
        {
            Log.AddNetLog( "sock {0} send get queue size" , _name );
            // Op code 3 with neither string nor bytes sends a bare Binary header.
            Send( 3 , null , null );
        }

        private void SendPing()
        {
            // Registers a PackTimeInfo for op code 2 with the network before sending an empty
            // op-code-2 packet.
            PackTimeInfo pti = new PackTimeInfo( 2 , _name );
            PluginApp.network.AddToSendList(pti);
            Send( 2 , null , null );
        }

        /// <summary>
        /// A non-null sdata wins: the packet is String-encoded and bdata is ignored. Otherwise the
        /// packet is Binary with bdata appended, or header only. Nothing goes out while
        /// disconnected.
        /// </summary>
        public void Send( uint lua_code , string sdata , byte[] bdata = null )
        {
            Log.AddNetLog( "sock {0} send pkg lua_code:{1}, op_code:{2}, str_content:{3}, bytes_content:{4}" , _name , lua_code , (OpCodes_C2S)lua_code , sdata , bdata );

            BinByteBufWriter bw = null;

            if ( sdata != null )
            {
                bw = WriteHead( lua_code , EncodeType.String );
                bw.WriteString( sdata );
                Send( bw );
                return;
            }

            bw = WriteHead( lua_code , EncodeType.Binary );

            if ( bdata != null )
            {
                bw.WriteBytes( bdata , bdata.Length , 0 );

                if ( App.config.trace_bin_sndrcv && null != PBBase.CPBBase.g_pIPBLogger )
                {
                    string hex_str = "";

                    PBBase.CPBBase.Bin2Txt(bdata, 0, bdata.Length, ref hex_str);

                    PBBase.CPBBase.g_pIPBLogger.WriteLog(PBBase.PBDefines.CodeInfo, PBBase.PBDefines.Bin, string.Format(
                        "bin_sndrcv pkg send string lua_code={0:D} name={1} bytecnt={2:D} hexstr={3:s}",
                        lua_code, ((OpCodes_C2S)lua_code).ToString(), bdata.Length, hex_str )
                    );
                }
            }

            Send( bw );
        }

        public void SendProbuf( uint lua_code , BinByteBufWriter bwData , Type tp )
        {
            // Empty data sends a ProBuf header alone; otherwise the first GetLength bytes of
            // bwData's buffer follow the header.
            if ( bwData.GetLength() <= 0 )
            {
                BinByteBufWriter _raw_buff = WriteHead( lua_code , EncodeType.ProBuf );
                Send( _raw_buff );
                return;
            }

            BinByteBufWriter raw_buff = WriteHead( lua_code , EncodeType.ProBuf );
            raw_buff.WriteBytes( bwData.GetBuffer() , bwData.GetLength() , 0 );

            Send( raw_buff );
        }


        // 写包头
        public BinByteBufWriter WriteHead( uint lua_code , EncodeType enc_type )
        {
            if ( App.config.trace_bin_sndrcv && null != PBBase.CPBBase.g_pIPBLogger )
            {
                PBBase.CPBBase.g_pIPBLogger.WriteLog(PBBase.PBDefines.CodeInfo, PBBase.PBDefines.Bin, string.Format(
                    "bin_sndrcv pkg write head lua_code:{0}, op_code:{1}, enc_type:{2}" 
        		    , lua_code, (OpCodes_C2S)lua_code, enc_type )
                );
            }

            // The size and packet-id fields are written as zero placeholders that SendNow fills
            // once the body is complete, so every buffer from WriteHead must be sent through
            // SendNow.
            BinByteBufWriter bw = new BinByteBufWriter();

            bw.enableTraceBin( App.config.trace_encdec_detail );

            if ( 4 == GetPkgHdrPkgSize() )
            {
                bw.WriteUInt32( 0 );		// 包长度
            }
            else
            {
                bw.WriteUInt16( 0 );		// 包长度
            }

            // The lua code is cut to 16 bits to fit the op-code field.
            bw.WriteUInt16( (UInt16)lua_code );
            bw.WriteByte( (byte)enc_type );

            if ( IsPkgHdrEnablePacketId() )
            {
                bw.WriteUInt32( 0 );	// 包序号待定
            }

            // Network.IsPBCBinPkg decides per lua code which mode the writer uses.
            bw.SetPBC( Network.IsPBCBinPkg( lua_code ) );

            return bw;
        }

        /// <summary>
        /// 封装发送接口
        /// </summary>
        /// <param name="bw"></param>
        public void Send( BinByteBufWriter bw )
        {
            // Packets are dropped without notice while not connected; only Register bypasses this
            // check.
            if ( IsConnected )
            {
                SendNow( bw );
            }
        }

        /// <summary>
        /// XORs each byte with encypt_key[(_byte_index + i) % 16] and then advances _byte_index by
        /// the length. Example: with _byte_index 30, byte 0 uses key[14], then key[15], key[0] and
        /// so on; after 10 bytes the index is 40.
        /// </summary>
        private void EncryptPkg( byte[] data , uint iLen )
        {
            byte key;

            // The key length must be 16 to match the modulo above.
            PBAssert.AssertTrue( encypt_key.Length == 16 );

            for ( int i = 0 ; i < iLen ; ++i )
            {
                key = encypt_key[(int)( ( _byte_index + i ) % 16 )];

                data[i] ^= key;
            }

            _byte_index += iLen;
        }

        private byte[] encypt_key;
        private static int _next_pack_id = 0;

        private void SendNow( BinByteBufWriter bw )
        {
            // Incremented even when neither id field is written, so ids stay in step with the
            // packets actually sent.
            _send_packet_id ++;

            if ( NetConstant.PROFILE_ENABLE_C2P_PKG_SEQ )
            {
                // Written before the length is taken, so this value is counted in the size field.
                bw.nonPBCWriteUInt( _send_packet_id );
            }

            PBAssert.AssertTrue( bw.GetLength() < NetConstant.MAX_SMALL_PKG_SIZE );

            // The size field holds the whole packet length including itself. Example: a ping with
            // a 2-byte size field, no packet id and nothing else written is 5 bytes and stores 5
            // at offset 0.
            if ( 4 == GetPkgHdrPkgSize() )
            {
                uint pkg_size = (uint)bw.GetLength();
                bw.SetUInt32( 0 , pkg_size );
            }
            else
            {
                // Lengths above 65535 would be truncated by the cast; the assert above bounds
                // them.
                ushort pkg_size = (ushort)bw.GetLength();
                bw.SetUInt16( 0 , pkg_size );
            }

            if ( IsPkgHdrEnablePacketId() )
            {
                bw.SetUInt32( GetPacketIdOffset() , _send_packet_id );
            }

            if ( App.config.trace_bin_sndrcv && null != PBBase.CPBBase.g_pIPBLogger )
            {
                ushort lua_code = 0;

                // Reads the op code back only when the buffer reaches the op-code offset, and only
                // for the trace line.
                if ( bw.GetLength() > GetOpCodeOffset() )
                {
                    bw.GetUInt16( GetOpCodeOffset() , ref lua_code );
                }

                string hex_str = "";

                PBBase.CPBBase.Bin2Txt(bw.GetBuffer(), 0, bw.GetLength(), ref hex_str);

                string str = string.Format( "bin_sndrcv pkg send lua_code:{0}, op_code:{1}, bytes_size:{2}, hex_data={3}" , lua_code , (OpCodes_C2S)lua_code , bw.GetLength() , hex_str );
                PBBase.CPBBase.g_pIPBLogger.WriteLog(PBBase.PBDefines.CodeInfo, PBBase.PBDefines.Bin, str);
            }

            // Encryption covers the entire packet, including the size field, and runs after the
            // header is final and after tracing, so the trace shows the bytes before XOR.
            EncryptPkg( bw.GetBuffer() , (uint)bw.GetLength() );

            this.Send( bw.GetBuffer() , bw.GetLength() );

            // Records the send time for IsTimeout; a send skipped while disconnected does not
            // reach this line.
            time_last_send = AppTime.unscaledTime;
        }

        /// <summary>
        /// Takes the oldest packet. It returns null when the queue is empty, when reading is paused
        /// with uint.MaxValue, or when the head's lua code equals a nonzero block_recv_lua_code; a
        /// blocked head stays in place and holds back every later packet.
        /// </summary>
        public NetPack Read( )
        {
            NetPack p = null;

            // 暂停接收
            if ( block_recv_lua_code == uint.MaxValue )
            {
                return null;
            }

            lock ( _recv_list )
            {
                if ( 0 < _recv_list.Count )
                {
                    p = _recv_list[0];

                    if ( 0 < block_recv_lua_code && block_recv_lua_code == p.lua_code )
                    {
                        p = null;
                    }
                    else
                    {
                        _recv_list.RemoveAt( 0 );
                    }
                }
            }

            return p;
        }

        protected override void OnPack(byte[] buff)
        {
            OnPack2(buff);
        }

        private void OnPack2( byte[] buff )
        {
            // buff is parsed as one whole packet starting at its size field, so its length is the
            // packet size.
            int size = buff.Length;

            // BitConverter reads a signed 16-bit value in machine byte order.
            int op_code = BitConverter.ToInt16( buff , GetOpCodeOffset() );

            byte encode_type = buff[GetEncodeTypeOffset()];

            int packet_id = 0;

            if ( IsPkgHdrEnablePacketId() )
            {
                packet_id = BitConverter.ToInt32( buff , GetPacketIdOffset() );
            }

            int head_size = GetPacketHeadSize();
            int offset = GetPacketDataOffset();

            // Every packet, system or not, counts as a reply for the ping timeout.
            time_last_recv = AppTime.unscaledTime;
            has_recv = true;

            NetPack p;

            switch ( op_code )
            {
                case 1: // 注册结果
                    {
                        // The first data byte is the result: 0 completes registration, 2 enters
                        // the waiting list with a placeholder size of 99 until op 3 reports the
                        // real size, and any other value goes to Error.
                        int result = buff[offset];

                        switch ( result )
                        {
                            case 0:
                                _info.IsMaintain = false;
                                _info.QueueSize = 0;
                                SetState( ConnectState.RegisterOK , null );
                                break;
                            case 1:
                                Error( Lang.GetString( "strNetRegisterKeyInvalid" ) );
                                break;
                            case 2:
                                SetState( ConnectState.InWaitingList , null );
                                _info.QueueSize = 99;
                                break;
                            case 3:
                                Error( "!!!register failed: server is full" );
                                break;
                            case 4:
                                Error( "!!!register failed: account is locked" );
                                break;
                            case 5:
                                Error( "!!!receive pkg not supported by client version" );
                                break;
                            default:
                                Error( "!!!register failed, result:" + result );
                                break;
                        }
                    }
                    return;
                case 2: // pong
                    // A pong is queued as a NetPack with no body so consumers can see it.
                    p = AddPack( (uint)op_code , packet_id , encode_type );
                    AddPack( p );
                    return;
                case 3: // 排队人数
                    // Queue-size replies are ignored outside the waiting list; a size of 0
                    // completes registration and ends the wait loop in ConnectAndRegister.
                    if ( _info.state == ConnectState.InWaitingList )
                    {
                        int size_of_queue = BitConverter.ToInt32( buff , offset );
                        Log.LogGameState( "queue size:{0}" , size_of_queue );

                        _info.QueueSize = size_of_queue;

                        if ( 0 == size_of_queue )
                        {
                            SetState( ConnectState.RegisterOK , null );
                        }
                    }
                    return;
                case 4: // 被其他人登录踢下线
                    _info.IsKickByOther = true;
                    Error( Lang.GetString( "strNetKickByOther" ) );
                    return;
                case 5: // 服务器维护
                    {
                        // Read as int32 at the data offset; 0 or less becomes 3000. The value is
                        // divided by 1000 and added as seconds, so 90000 puts the end 90 seconds
                        // ahead.
                        int maintain_ms = BitConverter.ToInt32( buff , offset );

                        if ( maintain_ms <= 0 )
                        {
                            maintain_ms = 3000;
                        }

                        int minute = maintain_ms / 1000;

                        Log.AddNetLog( "sock {0} server maintain" , _name );

                        _info.IsMaintain = true;
                        _info.MaintainEndTime = DateTime.Now.AddSeconds( minute );
                    }
                    return;
                case 6:
                    Error( Lang.GetString( "strBaseStationNewVersion" ) );
                    return;
                case 7:
                    Error( Lang.GetString( "strNetServerClosed" ) );
                    return;
                case 8: // 服务器错误信息
                    {
                        int str_offset = offset;
                        // The text is a 7-bit encoded length followed by UTF-8 bytes; str_offset
                        // is moved past the length prefix.
                        int len = ByteUtils.Read7BitEncodedInt( buff , ref str_offset );
                        string str = Encoding.UTF8.GetString( buff , str_offset , len );

                        Error( Lang.GetString( "strNetServerError" , str ) );
                    }
                    return;
            }

            // 其余系统协议号不支持
            if ( 0 < op_code && op_code <= 50 && op_code != 45 )
            {
                Error( Lang.GetString( "strNetUnknownSysMsg" , op_code ) );
                return;
            }

            p = AddPack( (uint)op_code , packet_id , encode_type );

            // String bodies are decoded now. Binary and ProBuf keep buff with the body's position
            // and size. An unknown encode type is queued with no data.
            switch ( encode_type )
            {
                case (byte)EncodeType.String:
                    DecodeJson( buff , size , offset , p );
                    break;
                case (byte)EncodeType.Binary:
                    p.bpos = offset;
                    p.bsize = size - head_size;
                    p.bdata = buff;
                    break;
                case (byte)EncodeType.ProBuf:
                    p.bpos = offset;
                    p.bsize = size - head_size;
                    p.bdata = buff;
                    p.is_probuf = true;
                    break;
            }

            PBBase.CPBMessageInfo pHandlerInfo;

            // Only logs a mismatch between the encode type and the protobuf registration; the
            // packet is queued either way.
            bool bRes = PBBase.CPBBase.GetPBMsgInfo( (int)p.lua_code , out pHandlerInfo );

            if ( bRes )
            {
                if ( !p.is_probuf )
                {
                    Log.LogError( "!!!probuf msg received as non probuf, lua_code={0}" , p.lua_code );
                }
            }
            else if ( p.is_probuf )
            {
                Log.LogError( "!!!probuf msg not registered, lua_code={0}" , (int)p.lua_code );
            }

            AddPack( p );
        }

        /// <summary>
        /// Builds an empty NetPack stamped with this socket, the creation time, the receiving
        /// socket's name and a fresh client pack id.
        /// </summary>
        private NetPack AddPack( uint lua_code , int packet_id , int enc_type )
        {
            NetPack ret = new NetPack();
            ret.socket_obj_rcv = this;
            ret.time_create = AppTime.unscaledTime;
            ret.cpid = GetClientPackId( );
            ret.sock_name = _name;
            ret.lua_code = lua_code;

            ret.packet_id = packet_id;

            ret.enc_type = enc_type;

            return ret;
        }

        private void AddPack( NetPack p )
        {
            lock ( _recv_list )
            {
                _recv_list.Add( p );
            }
        }

        /// <summary>
        /// The body is a 7-bit length, a byte checked as the compression flag, then the payload.
        /// </summary>
        private void DecodeJson( byte[] buff , int buff_size , int offset , NetPack p )
        {
            try
            {
                _sw.ResetAndStart();

                var args_size = ByteUtils.Read7BitEncodedInt( buff , ref offset );

                var compressed = buff[offset];

                string str = null;
                if ( compressed == 1 )
                {
                    Lzf.LZF lzf = new Lzf.LZF();
                    var start = offset + 1;
                    var len = buff_size - start;
                    // Grows the output to 20 times the compressed size; Decompress is bounded by
                    // MaxLength, and a result of 0 or less leaves str null.
                    _decode_buff.Grow( len * 20 );
                    var readed = lzf.Decompress( buff , start , len , _decode_buff.Array , _decode_buff.MaxLength );
                    if ( readed > 0 )
                    {
                        str = Encoding.UTF8.GetString( _decode_buff.Array , 0 , readed );
                    }
                }
                else
                {
                    // Checks that args_size bytes starting at offset fit inside the buffer before
                    // reading them as text.
                    if ( buff.Length < offset + args_size )
                    {
                        Log.LogError( "!!!bad JSON bytes , lua_code={0}, buff_size={1} , offset={2} , args_size={3} , raw={4}" , p.lua_code , buff.Length , offset , args_size , ByteUtils.FormatBytes( buff ) );
                        Error( "Bad JSON byte buffer" );
                    }
                    else
                    {
                        str = Encoding.UTF8.GetString( buff , offset , args_size );
                    }
                }

                // Null or empty text leaves p.str and p.ht unset; p.ht is null when the JSON is
                // not an object.
                if ( !string.IsNullOrEmpty( str ) )
                {
                    p.str = str;
                    p.ht = MiniJSON.JsonDecode( str ) as Hashtable;
                }

                p.time_decode = (int)_sw.StopAndGetTimeMs();
            }
            catch(Exception e)
            {
                // Exceptions go to MyExpception.HandleException and are rethrown only when it
                // returns false; the finally block stops the stopwatch on every path.
                if(!MyExpception.HandleException(e))
                    throw;
            }
            finally
            {
                _sw.Stop();
            }

        }

        public static int GetClientPackId( )
        {
            // One atomic counter shared by all sockets, so ids increase across every socket and
            // the first id is 1.
            return Interlocked.Increment( ref _next_pack_id );
        }
    }

    // GameSocket
}

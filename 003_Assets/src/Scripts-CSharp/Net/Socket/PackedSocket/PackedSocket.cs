/*
 * Splits a TCP byte stream into length-prefixed packets for subclasses, using the socket's
 * Begin/End asynchronous calls. Connect opens a fresh socket. Once connected, a read loop
 * alternates between a 2- or 4-byte header and a body sized by that header, passing each completed
 * body to OnPack. Outgoing buffers are queued and sent one at a time, with each send completion
 * starting the next. Close and Error reset all read and send state, and callbacks compare against
 * the current socket so results from a replaced socket are dropped.
 */
using System;
using System.Runtime.CompilerServices;
using System.Net.Sockets;
using System.Collections.Generic;

public abstract class PackedSocket {
    string _ip = null;
    int _port = 0;
    Socket _sock = null;
    protected string _name;
    /// <summary>
    /// The buffer's length is the full size taken from the header, but its first header-size bytes
    /// are never filled from the stream and stay zero.
    /// </summary>
    protected abstract void OnPack(byte[] data);
    /// <summary>
    /// Read at the start of every header and body read, so changing it while connected changes how
    /// the next frame is parsed.
    /// </summary>
    protected bool _bIsBigPkgHdr = true;

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    protected void SetBigPkgSZ(bool bIsBigPkgSZ)
    {
        this._bIsBigPkgHdr = bIsBigPkgSZ;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public int GetPkgHdrPkgSize()
    {
        return this._bIsBigPkgHdr ? 4 : 2;
    }

    /// <summary>
    /// True from BeginConnect until its callback runs, which keeps IsClosed false during that
    /// window.
    /// </summary>
    bool _is_connecting = false;

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    ~PackedSocket() {
        Close("~析构函数");
    }

    private class PacketOut {
        public byte[] buff;
        public int len;
    }
    /// <summary>
    /// Also serves as the lock object guarding _is_sending.
    /// </summary>
    private Queue<PacketOut> _send_list = new Queue<PacketOut>();
    private bool _is_sending = false;

    /// <summary>
    /// The receive buffer is filled from _data_offset up to _data_size; this flag says whether that
    /// buffer is a header or a body.
    /// </summary>
    private bool _is_read_head = false;
    private int _data_size = 0;
    private int _data_offset = 0;
    private byte[] _data_buffer = null;

    public int TotalSendSize { [MethodImplAttribute(MethodImplOptions.NoInlining)] get { return _total_send_size; } }
    public int TotalRecvSize { [MethodImplAttribute(MethodImplOptions.NoInlining)] get { return _total_recv_size; } }

    /// <summary>
    /// Send bytes are counted when a send is started, not when it completes.
    /// </summary>
    private int _total_send_size = 0;
    private int _total_recv_size = 0;

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public int GetSendQueueSize() {
        lock (_send_list) {
            return _send_list.Count;
        }
    }
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    protected virtual void OnError(string msg) {}
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    protected virtual void OnClose(string msg) {}

    public bool IsConnected { [MethodImplAttribute(MethodImplOptions.NoInlining)] get { return ((_sock != null) && (_sock.Connected)); } }
    public bool IsClosed { [MethodImplAttribute(MethodImplOptions.NoInlining)] get { return ((_sock == null) || (_sock.Connected == false)) && (_is_connecting == false); } }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    protected void Error(string msg) {
        msg = "发生异常[" + msg + "]，socket[" + _name;
        OnError(msg);
        Close(msg);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public void Close(string msg) {
        try {
            // The socket is captured before Clear nulls _sock, so IsConnected already reads false
            // for any callback arriving during the shutdown.
            var sock = _sock;
            Clear();
            if (sock == null) {
                return;
            }
            if (sock.Connected) {
                OnClose(msg);
                sock.Shutdown(SocketShutdown.Both);
            }
            sock.Close();
        } catch(Exception ex) {
            // Error calls Close again, but _sock is null by then, so that second call returns
            // early instead of recursing.
            Error("socket close error:" + ex.Message);
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void Clear() {
        _ip = null;
        _port = 0;
        _sock = null;

        lock (_send_list) {
            _send_list.Clear();
            _is_sending = false;
        }

        _is_read_head = false;

        _is_connecting = false;

        _data_size = 0;
        _data_offset = 0;
        _data_buffer = null;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    protected virtual void OnConnect() {}

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public void Connect(string ip, int port ) {
        try {
            Close("Connect");

            AddressFamily family;
            // Any colon selects IPv6, for example "::1"; IPv4 text and host names use
            // InterNetwork.
            if (ip.IndexOf(':') >= 0) {
                family = AddressFamily.InterNetworkV6;
            } else {
                family = AddressFamily.InterNetwork;
            }

            _ip = ip;
            _port = port;
            _sock = new Socket(family, SocketType.Stream, ProtocolType.Tcp);
            // Disables Nagle batching so small packets are sent immediately.
            _sock.NoDelay = true;

            _sock.BeginConnect(_ip, _port, OnConnect, _sock);
            _is_connecting = true;
        } catch(Exception ex) {
            Error("Connect Exception: " + ex.Message);
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void OnConnect(IAsyncResult ret) {
        // A callback from a socket replaced by a later Connect or Close is ignored.
        if (ret.AsyncState != _sock) {
            return;
        }

        try {
            _is_connecting = false;
            _sock.EndConnect(ret);
            // Receiving starts before the subclass hook runs, so replies to anything OnConnect
            // sends are not missed.
            ReadHead();
            OnConnect();
        } catch(Exception ex) {
            Error("Connect Exception: " + ex.Message);
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public void Send(byte[] buff, int len) {
        PacketOut p = null;

        p = new PacketOut();
        p.buff = buff;
        p.len = len;

        lock (_send_list) {
            _send_list.Enqueue(p);
        }

        ContinueSend();
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void ContinueSend() {
        PacketOut p = null;
        lock (_send_list) {
            // Keeps at most one BeginSend outstanding; OnSend clears the flag and pulls the next
            // packet.
            if (_is_sending || _send_list.Count <= 0) {
                return;
            }
            p = _send_list.Dequeue();
            _is_sending = true;
        }

        try {
            _sock.BeginSend(p.buff, 0, p.len, SocketFlags.None, OnSend, _sock);
            _total_send_size += p.len;
        } catch(Exception ex) {
            Error("Send Error: " + ex.Message);
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void OnSend(System.IAsyncResult ar) {
        var sock = ar.AsyncState as Socket;
        try {
            var sz = sock.EndSend(ar);
        } catch(Exception ex) {
            if (sock == _sock) {
                Error("Send Error: " + ex.Message);
            }
            return;
        }
        // A completion from an old socket must not clear _is_sending or drain the queue of the
        // current one.
        if (sock != _sock) {
            return;
        }
        lock (_send_list) {
            _is_sending = false;
        }
        ContinueSend();
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void ReadHead() {
        _data_size = GetPkgHdrPkgSize();
        _data_offset = 0;
        _data_buffer = new byte[_data_size];
        _is_read_head = true;
        ReadContinue();
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void ReadData(int pack_len) {
        _is_read_head = false;
        _data_size = pack_len;
        // The header is counted in pack_len. For example, with a 2-byte header holding 10, the
        // buffer is 10 bytes and 8 more are read into offsets 2 to 9.
        _data_offset = GetPkgHdrPkgSize();
        _data_buffer = new byte[_data_size];
        ReadContinue();
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void ReadContinue() {
        try {
            if (IsConnected == false) {
                return;
            }

            var read_len = _data_size - _data_offset;
            if (read_len <= 0) {
                Log.LogError("ReadContinue, sock is closed or disconnected, _data_offset={0},_data_size={1},_data_buffer.Length={2}", _data_offset, _data_size, _data_buffer.Length);
            }

            if (_data_buffer.Length != (_data_offset+read_len))
            {
                Log.LogError("ReadContinue, read_len and offset undermine, _data_buffer.Length={0}, _data_offset={1}, read_len={2}", _data_buffer.Length, _data_offset, read_len);
            }

            // No state is passed, so OnRead checks IsConnected rather than comparing sockets.
            _sock.BeginReceive(_data_buffer, _data_offset, read_len, SocketFlags.None, OnRead, null);
        } catch(Exception ex) {
            Error("ReadData Exception: " + ex.Message);
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void OnRead(System.IAsyncResult ar) {
        SocketError err = SocketError.Success;
        try {
            if (IsConnected == false) {
                return;
            }
            var read_len = _sock.EndReceive(ar, out err);
            _data_offset += read_len;
            _total_recv_size += read_len;

            // Zero bytes means the peer has finished sending or the receive failed, so the
            // connection is closed.
            if (read_len <= 0) {
                Error("Tcp Socket Error: " + err.ToString());
                return;
            }

            // A short read asks for the remaining bytes into the same buffer.
            if (_data_offset != _data_size) {
                if (_data_offset > _data_size) {
                    Log.LogInfo("OnRead, peer close connection, _data_offset={0}, _data_size={1}, read_len ={2}", read_len, _data_offset, _data_size);
                }
                ReadContinue();
                return;
            }

            if ( _is_read_head) {
                // BitConverter uses the machine's byte order, so both ends must agree on it.
                var v_r_data_siz = (GetPkgHdrPkgSize() == 2) ? BitConverter.ToUInt16(_data_buffer, 0) : BitConverter.ToUInt32(_data_buffer, 0);
                var pack_size = (int)v_r_data_siz;
                // No new receive is issued here, so reading stops while the socket stays open.
                if (pack_size == 0) {
                    Log.LogInfo("OnRead, sock is closed or disconnected");
                    return;
                }
                // A 4-byte value above int.MaxValue becomes negative; allocating the buffer then
                // throws, which lands in the catch below and closes the connection.
                ReadData(pack_size);
            } else {
                OnPack(_data_buffer);
                // After a body is delivered, the loop starts again with the next header.
                ReadHead();
            }
        } catch(Exception ex) {
            Error("OnRead Exception: " + ex);
        }
    }
}

/*
 * Defines a message type holding game_type_id, ip, port and host. A static GetPBMsgInfo builds and
 * caches a PBBase.CPBMessageInfo on its first call, registering those four fields with first
 * arguments 1 to 4 in declaration order. The two int properties are backed by nullable ints and
 * the two string properties by plain strings. As a result, an unset int throws when read, while an
 * unset string reads as null.
 */
using System;
using System.Runtime.CompilerServices;

namespace PackPKServer
{
    public class pkserver_address : PBBase.IPBData
    {
        /// <summary>
        /// Shared across all instances; it stays null until GetPBMsgInfo first runs.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo;

        public System.Int32 game_type_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (_game_type_id.Value);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _game_type_id = value;
            }
        }
        private System.Int32? _game_type_id;
        public string ip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null when ip was never set, since no default is applied.
                return (_ip);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ip = value;
            }
        }
        private string _ip;
        public System.Int32 port
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading port before it is set throws InvalidOperationException from the empty
                // nullable.
                return (_port.Value);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _port = value;
            }
        }
        private System.Int32? _port;
        public string host
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (_host);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _host = value;
            }
        }
        private string _host;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public pkserver_address()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (pkserver_address.gs_PBMsgInfo == null)
            {
                pkserver_address.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                pkserver_address.gs_PBMsgInfo.strPkgName = "PackPKServer";
                pkserver_address.gs_PBMsgInfo.strMsgName = "pkserver_address";
                pkserver_address.gs_PBMsgInfo.tpCreateMsg = typeof(pkserver_address);
                PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, "game_type_id", false, false, null, typeof(int), 12, false, false);
                pkserver_address.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // String fields are registered with typeof(string) and 20 as the seventh argument,
                // while the int fields use typeof(int) and 12.
                cPBFieldInfo = new PBBase.CPBFieldInfo(2, "ip", false, false, null, typeof(string), 20, false, false);
                pkserver_address.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new PBBase.CPBFieldInfo(3, "port", false, false, null, typeof(int), 12, false, false);
                pkserver_address.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new PBBase.CPBFieldInfo(4, "host", false, false, null, typeof(string), 20, false, false);
                pkserver_address.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // AddFldInfoFinished comes after all four AddFldInfo calls, so the descriptor is
                // closed only once every field is in it.
                pkserver_address.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return pkserver_address.gs_PBMsgInfo;
        }
    }
}

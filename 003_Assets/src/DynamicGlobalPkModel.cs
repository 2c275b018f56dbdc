/*
 * Keeps the most recent PK server addresses, keyed by game type, and the most recent PK server
 * login info sent by the server. Callbacks registered at app init fill the address table and the
 * LoginInfo field. GetAddress reads the table, and EventLoginInfo fires after LoginInfo is set. A
 * restart empties the address table but leaves LoginInfo as it is.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class DynamicGlobalPkModel : Model
{
    public DynamicGlobalPkControl control;

    public event Action EventLoginInfo;

    public int join_game_id;
    public int join_room_id;

    public PackPKServer.B2C_OTHER_PKSERVER_LOGIN_INFO LoginInfo;

    Dictionary<int, PackPKServer.pkserver_address> _servers_address = new Dictionary<int, PackPKServer.pkserver_address>();

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OTHER_PKSERVER_ADDRESS, RecvDynamicPkServerConfig, typeof(PackPKServer.B2C_OTHER_PKSERVER_ADDRESS));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OTHER_PKSERVER_LOGIN_INFO, RecvDynamicPkLoginInfo, typeof(PackPKServer.B2C_OTHER_PKSERVER_LOGIN_INFO));
    }

    public override void OnRestart()
    {
        _servers_address.Clear();
    }

    public PackPKServer.pkserver_address GetAddress(int game_type_id)
    {
        // Returns null when no address is stored for that game type.
        return _servers_address.ContainsKey(game_type_id) ? _servers_address[game_type_id] : null;
    }

    void RecvDynamicPkServerConfig(object obj)
    {
        var protoBuf = obj as PackPKServer.B2C_OTHER_PKSERVER_ADDRESS;
        if (protoBuf == null) return;
        // The table is cleared before the list check, so a message without a list leaves the table
        // empty. Entries sharing a game_type_id overwrite earlier ones, so the last one wins.
        _servers_address.Clear();
        if (protoBuf.pkservers == null) return;
        foreach (var server in protoBuf.pkservers)
        {
            _servers_address[server.game_type_id] = server;
        }
    }

    void RecvDynamicPkLoginInfo(object obj)
    {
        var protoBuf = obj as PackPKServer.B2C_OTHER_PKSERVER_LOGIN_INFO;
        // Assigned before the listener check, so LoginInfo holds the cast result, possibly null,
        // even when nobody is subscribed.
        LoginInfo = protoBuf;
        if (EventLoginInfo == null) return;
        EventLoginInfo();
    }
}

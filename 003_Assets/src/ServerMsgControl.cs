/*
 * Holds a ServerMsgModel reference in a Control subclass whose app-init hook does nothing.
 */
using UnityEngine;


class ServerMsgControl: Control
{
    

    public ServerMsgModel model;


    public override void OnAppInit()
    {
    }


}

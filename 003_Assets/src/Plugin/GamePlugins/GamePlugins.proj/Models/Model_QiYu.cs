/*
 * Requests one robot opponent from the server for either of two purposes and caches the reply.
 * AskBianshen and AskGangFriend send the same request with server_sort_id 3 and 2. The callback
 * uses that id to store the first returned robot in the matching field, and ignores empty replies
 * and other ids. A getter returns null until its reply arrives, or after its Clear call.
 */
using System;
using System.Linq;
using PackRobot;
using UnityEngine;
using PackArena;

public class QiYuModel : Model
{
    public QiYuControl control;

    private ChArenaDetail _bianshen_attrib;
    private ChArenaDetail _gang_friedn_attrib;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(M2C_ROBOT_GET_ROBOT_NORMAL), ON_M2C_ROBOT_GET_ROBOT_NORMAL);
    }

    private void ON_M2C_ROBOT_GET_ROBOT_NORMAL(object obj)
    {
        M2C_ROBOT_GET_ROBOT_NORMAL resp = (M2C_ROBOT_GET_ROBOT_NORMAL)obj;
        // An empty reply leaves the earlier cached robot in place.
        bool flag = resp.robots == null || resp.robots.Count <= 0;
        if (flag)
        {
            return;
        }
        if (resp.server_sort_id == 2)
        {
            _gang_friedn_attrib = resp.robots[0];
        }
        else
        {
            flag = resp.server_sort_id != 3;
            if (flag)
            {
                return;
            }
            _bianshen_attrib = resp.robots[0];
        }
    }

    public void AskBianshen()
    {
        C2M_ROBOT_GET_ROBOT_NORMAL req = new C2M_ROBOT_GET_ROBOT_NORMAL();
        // Both requests send client_sort_id 1 and robot_num 1, so only server_sort_id tells the
        // replies apart.
        req.client_sort_id = 1;
        req.server_sort_id = 3;
        req.robot_num = 1;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ROBOT_GET_ROBOT_NORMAL, req);
    }

    public ChArenaDetail GetBianshenTarget()
    {
        return this._bianshen_attrib;
    }

    public void ClearLastBianshenAttrib()
    {
        this._bianshen_attrib = null;
    }

    public void AskGangFriend()
    {
        C2M_ROBOT_GET_ROBOT_NORMAL req = new C2M_ROBOT_GET_ROBOT_NORMAL();
        req.client_sort_id = 1;
        req.server_sort_id = 2;
        req.robot_num = 1;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ROBOT_GET_ROBOT_NORMAL, req);
    }

    public ChArenaDetail GetGangFriend()
    {
        return this._gang_friedn_attrib;
    }

    public void ClearLastGangFriend()
    {
        this._gang_friedn_attrib = null;
    }
}

/*
 * Client model that asks the server for robot opponents and reports a match result. OnAppInit
 * hooks counter changes to a red-dot flag and registers handlers for the robot-list and finish
 * replies. SendGetRobot empties robotList and sends a request; RecvGetRobot refills the list and
 * raises OnRobotUpdate. SendGameFinish clears rewardList and sends the result; RecvGameFinish
 * stores the reply, shows the result panel through control, which must be assigned before a reply
 * arrives, and raises OnGameEnd.
 */
using System.Collections.Generic;
using UnityEngine;
using PackG2v2;
using PackArena;
using mygui2;
using System;

public class G2v2Model : Model
{
    public G2v2Control control;
    public M2C_G2v2_FINISH rewardList;
    public event Action OnRobotUpdate;
    public event Action OnGameEnd;
    
    public List<ChArenaDetail> robotList = new List<ChArenaDetail>();

    public bool is_miaosha;
    public override void OnAppInit()
    {
        PluginMM.counter.model.CountersChangeEvent += counterUpdate;
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_ROBOT_GET_ROBOT, RecvGetRobot, typeof(PackRobot.M2C_ROBOT_GET_ROBOT));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_G2v2_FINISH, RecvGameFinish, typeof(M2C_G2v2_FINISH));
    }

    void counterUpdate()
    {
        bool open = PluginMM.func_open.IsFuncOpen(65);
        PackCounters.counter counter = PluginMM.counter.GetCounter(27);
        string strPath = "UI_Flag/Daily/MiddleUpEntry_" + DailyWanfaUILogic.GetItemName(DailyActiveDef.G2v2Type);
        // The red dot appears only when function 65 is open, counter 27 exists and its
        // now_storeup_count exceeds count; every other case removes the flag.
        if (open && counter != null)
        {
            if (counter.now_storeup_count > counter.count)
            {
                UILogic.AddFlag(strPath, FlagType.RedDot);
            }
            else
            {
                UILogic.RemoveFlag(strPath);
            }
        }
        else
        {
            UILogic.RemoveFlag(strPath);
        }
    }

    public void SendGetRobot(int num)
    {
        PackRobot.C2M_ROBOT_GET_ROBOT cs = new PackRobot.C2M_ROBOT_GET_ROBOT();
        cs.sort_id = 1;
        cs.fight_capacity = (uint)PluginMM.role.model.role.fight_capacity;
        cs.robot_num = num;
        // The list stays empty from the request until RecvGetRobot fills it.
        robotList.Clear();

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ROBOT_GET_ROBOT, cs);
    }

    void RecvGetRobot(object obj)
    {
        var s = obj as PackRobot.M2C_ROBOT_GET_ROBOT;

        // Clearing before the copy makes each reply replace the list instead of adding to it.
        robotList.Clear();
        if (s.robots != null)
        {
            for (int i = 0; i < s.robots.Count; ++i)
            {
                robotList.Add(s.robots[i]);
            }
        }

        Log.LogInfo("M2C_ROBOT_GET_ROBOT:" + (s.robots != null ? s.robots.Count : 0));
        if (OnRobotUpdate == null)
            return;
        OnRobotUpdate();
    }

    public void SendGameFinish(int result, bool useSpeedflag = false)
    {
        PackG2v2.C2M_G2V2_FINISH cs = new PackG2v2.C2M_G2V2_FINISH();
        cs.result = result;
        cs.is_miaosha = useSpeedflag;
        // Stays null until RecvGameFinish stores the server reply.
        rewardList = null;
        this.is_miaosha = useSpeedflag;
        PluginMM.network.SendOfflinePack(OpCodes_C2S.C2M_G2V2_FINISH, OpCodes_S2C.M2C_G2v2_FINISH, cs);
    }

    void RecvGameFinish(object obj)
    {
        M2C_G2v2_FINISH sc = obj as M2C_G2v2_FINISH;

        Log.LogInfo("RecvGameFinish");
        rewardList = sc;

        // A result of 1 passes true to the panel; any other value passes false.
        if (sc.result == 1)
            control.ShowResultPanel(true);
        else
            control.ShowResultPanel(false);

        if (OnGameEnd != null)
        {
            OnGameEnd();
        }
    }
}

/*
 * Reports finished event sub-levels to the server and keeps the server's finish replies. OnAppInit
 * registers the reply handler, and the handler stores each reply in _finish_info before raising
 * OnRecvFinishInfo.
 */
using PackEventWanfa;
using System;

public class EventSceneModel : Model
{
    public event Action OnRobotUpdate;
    public event Action OnGameEnd;//关卡结束事件
    public M2C_EVENT_WANFA_SUB_FINISH _finish_info;//最近一场玩法结束信息
    public event Action OnRecvFinishInfo;//收到玩法结束信息

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_EVENT_WANFA_SUB_FINISH, RecvM2C_EVENT_WANFA_SUB_FINISH, typeof(M2C_EVENT_WANFA_SUB_FINISH));
    }
    public void SendC2M_EVENT_WANFA_SUB_FINISH(int event_sub_id,int finish_time = 0)
    {
        C2M_EVENT_WANFA_SUB_FINISH data = new C2M_EVENT_WANFA_SUB_FINISH();
        data.event_sub_id = event_sub_id;
        data.finish_time = finish_time;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_EVENT_WANFA_SUB_FINISH, data);
    }
    private void RecvM2C_EVENT_WANFA_SUB_FINISH(object obj)
    {
        M2C_EVENT_WANFA_SUB_FINISH info = (M2C_EVENT_WANFA_SUB_FINISH)obj;
        // Each reply overwrites the previous one. The event passes no arguments, so subscribers
        // must read the reply from _finish_info.
        _finish_info = info;
        if (OnRecvFinishInfo != null)
            OnRecvFinishInfo();
    }
}

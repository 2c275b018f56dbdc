/*
 * Keeps client state for a ranking monument: the top-ranked character's appearance, other
 * characters' appearances cached by id, and a flag for whether the top data is real. Send methods
 * issue requests, and the callbacks registered in OnAppInit store each reply, then raise an event
 * or rebuild the figure in the scene. Entering a scene rebuilds that figure from
 * firstRoleAppearInfo, and leaving a scene destroys it and clears the cache. A day change clears
 * the cache and asks again for the top character.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using obj;

public class FengbeiModel : Model
{
    public FengbeiControl control;

    public event Action<Hashtable> OnGetFirstInfo;
    public event Action OnRoleAvatorUpdate;
    //UI第一名信息(同时也是该袍哥形象)
    public PackCenterToplist.CenterCharacterAppear firstRoleAppearInfo;

    /// <summary>
    /// The figure built in the scene from firstRoleAppearInfo; it is destroyed before each rebuild
    /// and on leaving a scene, so at most one exists.
    /// </summary>
    ObjAppear m_roleappear;

    //存储其它人的形象信息
    public Dictionary<ulong, PackCenterToplist.CenterCharacterAppear> avator_dic = new Dictionary<ulong, PackCenterToplist.CenterCharacterAppear>();
    //奖励信息
    private Hashtable rewardinfo;

    /// <summary>
    /// Id of the most recent appearance request; RecvGetApear stores each reply under whichever id
    /// was requested last.
    /// </summary>
    ulong req_gcid;

    /// <summary>
    /// Set only by an open top-character reply: true when that reply is not marked default, false
    /// when it is, and unchanged by a closed reply.
    /// </summary>
    public bool data_valid_flag = false;

    /// <summary>
    /// Replies to the Send methods are handled only once these callbacks are registered.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_TOPLIST_CENTER_FC_MONUMENT, RecvGetInfo);
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_TOPLIST_CENTER_FC_CHARACTER_APPEAR, RecvGetApear, typeof(PackCenterToplist.B2C_TOPLIST_CENTER_FC_CHARACTER_APPEAR));
        PluginMM.scene.EnterSceneEvent += enterscene;
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TOPLIST_CENTER_FC_MONUMENT_AWARD, RecvGetReward, typeof(PackCenterToplist.M2C_TOPLIST_CENTER_FC_MONUMENT_AWARD));
        PluginMM.scene.LeaveSceneEvent += leavescen;
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_TOPLIST_CENTER_FC_TOP_ONE_CHARACTER_APPEAR, RecvGetFirstApear, typeof(PackCenterToplist.B2C_TOPLIST_CENTER_FC_TOP_ONE_CHARACTER_APPEAR));
    }

    void leavescen()
    {
        avator_dic.Clear();

        if (m_roleappear == null)
            return;

        m_roleappear.Destroy();
        m_roleappear = null;
    }

    void enterscene()
    {
        updateFengbeiRole();
    }

    public override void OnDayChange()
    {
        avator_dic.Clear();
        SendGetFirstApear();
    }
  //活动界面对应功能是否开启
    public bool isOpen()
    {
        // Both the area function check and a received top-character appearance are needed; either
        // one missing gives false.
        if (!PluginMM.func_open.IsFuncOpenForArea(170, false))
            return false;
        else if (firstRoleAppearInfo == null)
            return false;
        else
            return true;
    }

    //被立者特效
    void updateFengbeiRole()
    {
        if (!PluginMM.func_open.IsFuncOpenForArea(170, false))
            return;

        // With the function open but no top data yet, only a request is sent; the reply handler
        // calls this method again, so the figure appears once data arrives.
        if(firstRoleAppearInfo == null)
        {
            //活动开启且第一名的角色信息未收到，所以隐藏位置角色，主界面不显示问题
            Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317556));
            SendGetFirstApear();
            return;
        }

        // The old figure is destroyed before the scene check, so moving to a scene that is not the
        // main city leaves no stale figure behind.
        if (m_roleappear != null)
        {
            m_roleappear.Destroy();
            m_roleappear = null;
        }

        if (!PluginMM.scene.IsMainCityOrNewCommer)
        {
            Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317656));
            return;
        }

        //袍哥
        var main_role = PluginMM.scene.FindGo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317532));
        bool valid = main_role != null;

        if (!valid)
        {
            Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317618));
            return;
        }

        RoleAppearData role_data = new RoleAppearData();

        role_data.model_quality = ObjModelQuality.High;

        role_data.gender = firstRoleAppearInfo.gender;
        role_data.prof = firstRoleAppearInfo.prof;
        // Nullable appearance fields fall back to 0 when the reply leaves them out.
        role_data.hairstyle = firstRoleAppearInfo.hairstyle == null ? 0 : firstRoleAppearInfo.hairstyle.Value;
        role_data.hair_color = firstRoleAppearInfo.hair_color == null ? 0 : firstRoleAppearInfo.hair_color.Value;
        role_data.weaponid = firstRoleAppearInfo.weaponid;
        role_data.avatar_id = firstRoleAppearInfo.avatar;
        role_data.wing_equip_id = firstRoleAppearInfo.wing_base_id;
        role_data.cloth_color = firstRoleAppearInfo.cloth_color == null ? 0 : firstRoleAppearInfo.cloth_color.Value;

        // The appearance is created from the data, attached to the scene object found above, and
        // then given the same data.
        m_roleappear = ObjUtils.CreateAppear(role_data);

        m_roleappear.Init(main_role, true);

        m_roleappear.SetData(role_data);
    }

    //获取角色信息
    public PackCenterToplist.CenterCharacterAppear get_avatorinfo(ulong gcid, bool need_req = false)
    {
        // With need_req false, a cached entry is returned, or on a miss a request is sent and null
        // returned; OnRoleAvatorUpdate fires once the reply fills the cache. With need_req true,
        // the cache is skipped, a request is always sent and null is returned.
        PackCenterToplist.CenterCharacterAppear rt = null;

        if (!need_req)
        {
            if (!avator_dic.TryGetValue(gcid, out rt))
                SendGetApear(gcid);
            return rt;
        }

        SendGetApear(gcid);
        return null;
    }

    //领奖
    public void SendGetReward()
    {
        PackCenterToplist.C2M_TOPLIST_CENTER_FC_MONUMENT_AWARD req = new PackCenterToplist.C2M_TOPLIST_CENTER_FC_MONUMENT_AWARD();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TOPLIST_CENTER_FC_MONUMENT_AWARD, req);
    }

    //领奖返回
    void RecvGetReward(object obj)
    {
        PackCenterToplist.M2C_TOPLIST_CENTER_FC_MONUMENT_AWARD rt = obj as PackCenterToplist.M2C_TOPLIST_CENTER_FC_MONUMENT_AWARD;
    }

    //通知场景服请求数据
    public void SendGetInfo()
    {
        PluginApp.network.SendPacket(OpCodes_C2S.C2B_TOPLIST_CENTER_FC_MONUMENT);

    }

    //数据返回
    public void RecvGetInfo(bool ok, Hashtable ht)
    {
        // The raw table reaches listeners only on success; a failed reply raises nothing.
        if (ok)
        {
            if (OnGetFirstInfo != null)
                OnGetFirstInfo(ht);
        }
    }

    //通知场景服请求数据
    public void SendGetApear(ulong gcid)
    {
        PackCenterToplist.C2B_TOPLIST_CENTER_FC_CHARACTER_APPEAR req = new PackCenterToplist.C2B_TOPLIST_CENTER_FC_CHARACTER_APPEAR();
        //在获取形象的接口传过来
        req.view_gcid = gcid;

        // Recorded so the reply, which is filed by this id, lands under the right key.
        req_gcid = gcid;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_TOPLIST_CENTER_FC_CHARACTER_APPEAR, req);
    }

    //获取数据
    void RecvGetApear(object obj)
    {
        var data = obj as PackCenterToplist.B2C_TOPLIST_CENTER_FC_CHARACTER_APPEAR;
        // An existing entry for the id is overwritten, so a repeat request refreshes the cache.
        avator_dic[req_gcid] = data.appear;

        if (OnRoleAvatorUpdate != null)
            OnRoleAvatorUpdate();
    }

    //通知场景服请求第一名形象数据
    public void SendGetFirstApear()
    {
        PackCenterToplist.C2B_TOPLIST_CENTER_FC_TOP_ONE_CHARACTER_APPEAR req = new PackCenterToplist.C2B_TOPLIST_CENTER_FC_TOP_ONE_CHARACTER_APPEAR();
        Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317686));
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_TOPLIST_CENTER_FC_TOP_ONE_CHARACTER_APPEAR, req);
    }
    //获取数据
    void RecvGetFirstApear(object obj)
    {
        Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317730));
        var data = obj as PackCenterToplist.B2C_TOPLIST_CENTER_FC_TOP_ONE_CHARACTER_APPEAR;
        // A closed reply clears the top data, which makes isOpen false and makes the next
        // updateFengbeiRole send a new request.
        bool is_open = data.is_open;
        if(is_open)
        {
            firstRoleAppearInfo = data.appear;
            bool data_is_default = data.is_default == true;
            if (!data_is_default)
                data_valid_flag = true;
            else
                data_valid_flag = false;

            // An open reply without an appearance stores null and skips the rebuild, so any figure
            // already built stays until the scene changes.
            if (firstRoleAppearInfo != null)
                updateFengbeiRole();
        }
        else
        {
            firstRoleAppearInfo = null;
        }
    }
}

/*
 * Client-side state for the jitan exchange list. It sends requests to the server and fills its
 * list and log from server replies registered in OnAppInit. The refresh-info reply replaces the
 * whole list and raises OnPetJitanGetRefreshInfo with the reply's refresh flag. The exchange reply
 * updates one matching entry in place and raises OnPetJitanExchange. Chip ids chosen for auto
 * exchange are kept separately, saved per role in player prefs, and are not cleared by OnRestart.
 */
using System;
using System.Collections.Generic;
using entity;
using PackPetRefresh;
using UnityEngine;

class PetJitanModel : Model
{
    //-------------------------------------------------------------------------
    public PetJitanControl control;
    
    /// <summary>
    /// Replaced wholesale by each refresh-info reply, so a reference taken earlier keeps the old
    /// list.
    /// </summary>
    private List<PackPetRefresh.RefreshList> _exh_equip_list = new List<PackPetRefresh.RefreshList>();
    private PackPetRefresh.JitanRefreshLog _jitan_info;
    /// <summary>
    /// Server seconds of the last info request, stamped at send time rather than on reply; 0 means
    /// none since start or restart.
    /// </summary>
    public long last_get_data_time = 0;
    public List<int> sel_auto_exh_chip_ids = new List<int>();

    /// <summary>
    /// Backing delegates for the custom events below; null until something subscribes.
    /// </summary>
    private Action<bool> _OnPetJitanGetRefreshInfo;
    private Action<PackPetRefresh.RefreshList> _OnPetJitanExchange;
    //-------------------------------------------------------------------------
    public List<PackPetRefresh.RefreshList> exh_equip_list { get { return _exh_equip_list; } }

    public PackPetRefresh.JitanRefreshLog jitan_info { get { return _jitan_info; } }

    public override void OnAppInit()
    {
        // Registered once at app init, so replies update the model even when no UI has subscribed
        // yet.
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_GET_JITAN_REFRESH_INFO, RecvPetJitanGetRefreshInfo, typeof(M2C_CH_PET_GET_JITAN_REFRESH_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_JITAN_EXCHANGE, RecvPetJitanExchange, typeof(M2C_CH_PET_JITAN_EXCHANGE));
    }

    public override void OnRestart()
    {
        _exh_equip_list.Clear();
        _jitan_info = null;
        last_get_data_time = 0;
    }

    // 请求寄摊信息的回馈
    private void RecvPetJitanGetRefreshInfo(object obj)
    {
        M2C_CH_PET_GET_JITAN_REFRESH_INFO resp = (M2C_CH_PET_GET_JITAN_REFRESH_INFO)obj;
        _jitan_info = resp.jitan_refresh_log;
        // The list becomes the reply's refresh_list object itself, so later exchange updates write
        // into that object.
        _exh_equip_list = _jitan_info.refresh_list;

        if (_OnPetJitanGetRefreshInfo != null)
            _OnPetJitanGetRefreshInfo(resp.is_refresh);
    }

    // 寄摊兑换
    private void RecvPetJitanExchange(object obj)
    {
        M2C_CH_PET_JITAN_EXCHANGE resp = (PackPetRefresh.M2C_CH_PET_JITAN_EXCHANGE)obj;

        PackPetRefresh.RefreshList refreshItem = null;
        
        for (int i = 0; i < _exh_equip_list.Count; i++)
        {
            refreshItem = _exh_equip_list[i];

            // An entry matches only on both id and order_by. For example, with entries (5,1) and
            // (5,2), a reply for id 5, order_by 2 updates only the second.
            if (refreshItem.id != resp.id || refreshItem.order_by != resp.order_by)
                continue;
            
            refreshItem.is_exchange = resp.is_exchange;
            break;
        }

        if (_OnPetJitanExchange != null)
            _OnPetJitanExchange(refreshItem);
    }

    public event Action<bool> OnPetJitanGetRefreshInfo { add { _OnPetJitanGetRefreshInfo += value; } remove { _OnPetJitanGetRefreshInfo -= value; } }

    public event Action<PackPetRefresh.RefreshList> OnPetJitanExchange { add { _OnPetJitanExchange += value; } remove { _OnPetJitanExchange -= value; } }

    public void SendGetJitanInfo()
    {
        C2M_CH_PET_GET_JITAN_REFRESH_INFO req = new C2M_CH_PET_GET_JITAN_REFRESH_INFO();      
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_GET_JITAN_REFRESH_INFO, req);

        // The timestamp is set whether or not a reply ever arrives.
        last_get_data_time = TimeUtils.GetServerTimeSec();
    }
    
    public void SendExchange(int jitian_item_id, int order_by)
    {
        // 申请寄摊道具
        C2M_CH_PET_JITAN_EXCHANGE req = new C2M_CH_PET_JITAN_EXCHANGE();
        req.order_by = order_by;
        // The item id is sent in the res_id field.
        req.res_id = jitian_item_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_JITAN_EXCHANGE, req);
    }

    public void SendJitanRefresh()
    {
        C2M_CH_PET_JITAN_REFRESH req = new C2M_CH_PET_JITAN_REFRESH();
        // Sends an empty request and changes no local state; the list changes only when a reply
        // arrives.
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_JITAN_REFRESH, req);
    }
    
    public void SetSelChipIds(List<object> sel_equip_bases)
    {
        sel_auto_exh_chip_ids.Clear();
        
        foreach (object eq in sel_equip_bases)
        {
            // Each element is cast to EquipBase. For example, three selected items with ids 10,
            // 11, 12 yield [10, 11, 12], which is saved at once.
            sel_auto_exh_chip_ids.Add((eq as EquipBase).id);
        }
        
        SaveToFileSelChipIds();
    }
    
    public void LoadForFileSelChipIds()
    {
        sel_auto_exh_chip_ids.Clear();
        // The key is suffixed with the role's unique_key, so each role keeps its own selection; a
        // missing key gives "" and leaves the list empty.
        string ids = MyPlayerPrefs.GetString("PetJitanModel_sel_auto_exh_chip_ids_" + PluginMM.role.model.role.unique_key, "");

        if (!string.IsNullOrEmpty(ids))
        {
            string[] idss = StringUtils.SplitArgs(ids, ',');
            string id;

            if (idss == null)
                return;

            for (int i = 0; i < idss.Length; ++i)
            {
                id = idss[i];
                // Convert.ToInt32 throws FormatException on a non-numeric piece.
                sel_auto_exh_chip_ids.Add(Convert.ToInt32(id));
            }
        }
    }
    
    public void SaveToFileSelChipIds()
    {
        // LoadForFileSelChipIds reads this value back by splitting on commas.
        MyPlayerPrefs.SetString("PetJitanModel_sel_auto_exh_chip_ids_" + PluginMM.role.model.role.unique_key, StringUtils.FormatList(sel_auto_exh_chip_ids));
    }
}

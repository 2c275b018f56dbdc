using System.Collections;
using System.Collections.Generic;
using PackScorePopup;

/// <summary>
/// 评分弹窗: 服务器下发的配置 (B2C_SCOREPOPUP_CONFIG) 和开放的触发点, 本地保存下次可弹出的时间
/// </summary>
class RatingModel : Model
{
    public RatingControl control;

    public RatingConfig config;

    // 服务器开放的触发点
    public List<int> server_idx_arr;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_SCOREPOPUP_CONFIG, new OpcodeMap.NetPackJsonCallback(RecvConfig));
        OpcodeMap.AddCallback(typeof(B2C_SCOREPOPUP_NODE_TRIGGER), RecvNodeTrigger);
    }

    public override void OnRestart()
    {
        config = null;
        server_idx_arr = null;
    }

    void RecvConfig(bool ok, Hashtable ht)
    {
        if (!ok)
            return;
        config = ConvertUtils.ChangeType4Hashtable<RatingConfig>(ht);
    }

    void RecvNodeTrigger(object obj)
    {
        B2C_SCOREPOPUP_NODE_TRIGGER pack = (B2C_SCOREPOPUP_NODE_TRIGGER)obj;
        if (server_idx_arr == null)
            server_idx_arr = new List<int>();
        if (!server_idx_arr.Contains(pack.node))
            server_idx_arr.Add(pack.node);
    }

    // 记录玩家在触发点 idx 给的评分 value (0 为关闭)
    public void SendRecord(int idx, int value)
    {
        C2B_SCOREPOPUP_RECORD pack = new C2B_SCOREPOPUP_RECORD();
        pack.node = idx;
        pack.options = value;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_SCOREPOPUP_RECORD, pack);
    }

    string GetSaveKey()
    {
        return "rating_next_time_" + PluginMM.role.model.role.unique_key;
    }

    // 下次可弹出的时间 (秒), -1 为不再弹出
    public int ReadNextTime()
    {
        return MyPlayerPrefs.GetInt(GetSaveKey(), 0);
    }

    public void SaveNextTime(int time)
    {
        MyPlayerPrefs.SetInt(GetSaveKey(), time);
    }
}

using System;
using System.Collections.Generic;
using PackRedFlag;

/// <summary>
/// 红点: 服务器下发的红点 id 列表 (M2C_RED_FLAGS / B2C_RED_FLAGS)
/// </summary>
public class RedFlagModel : Model
{
    public RedFlagControl control;

    // 红点 id -> 是否有红点
    public Dictionary<int, bool> redflags_dic = new Dictionary<int, bool>();

    public event Action RedFlagUpdateEvent;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(M2C_RED_FLAGS), RecvRedFlags);
        OpcodeMap.AddCallback(typeof(B2C_RED_FLAGS), RecvRedFlagsB);
    }

    public override void OnRestart()
    {
        redflags_dic.Clear();
    }

    void RecvRedFlags(object obj)
    {
        SetRedFlags(((M2C_RED_FLAGS)obj).own_redflag_ids);
    }

    void RecvRedFlagsB(object obj)
    {
        SetRedFlags(((B2C_RED_FLAGS)obj).own_redflag_ids);
    }

    void SetRedFlags(List<int> ids)
    {
        if (ids != null)
        {
            foreach (int id in ids)
            {
                redflags_dic[id] = true;
            }
        }
        if (RedFlagUpdateEvent != null)
            RedFlagUpdateEvent();
    }

    public bool IsHasRedFlag(int id)
    {
        bool has;
        return redflags_dic.TryGetValue(id, out has) && has;
    }

    // 去掉红点, notify: 是否通知界面刷新
    public void DelRedFlag(int id, bool notify)
    {
        if (!redflags_dic.Remove(id))
            return;
        if (notify && RedFlagUpdateEvent != null)
            RedFlagUpdateEvent();
    }
}

using System;
using UnityEngine;

internal class MainCityModel : Model
{
    public MainCityControl control;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PackFireworksActivity.B2C_FIREWORKS_ACTIVITY_INFO), ON_B2C_FIREWORKS_ACTIVITY_INFO);
        OpcodeMap.AddCallback(typeof(PackFireworksActivity.B2C_FIREWORKS_ACTIVITY_FIRE), ON_B2C_FIREWORKS_ACTIVITY_FIRE);
        OpcodeMap.AddCallback(typeof(PackFcNotify.B2C_FC_NOTIFY), ON_B2C_FC_NOTIFY);
        OpcodeMap.AddCallback(typeof(PackRichGiftActivity.M2C_RICHGIFT_CUR), ON_M2C_RICHGIFT_CUR);
        OpcodeMap.AddCallback(typeof(PackRandomFireworks.B2C_RANDOM_FIREWORKS_CONFIG), ON_B2C_RANDOM_FIREWORKS_CONFIG);
        OpcodeMap.AddCallback(typeof(PackFireworksActivity.M2C_FIREWORKS_ROLE_SELF), ON_M2C_FIREWORKS_ROLE_SELF);
    }

    public override void OnRestart()
    {
        _yanhua_info = null;
        YanhuaRestTime = 0;
        ActivityYanhuaInfo = null;
        LastPlayedYanhua = null;
        RichName = null;
    }

    public event Action EventActivityYanhuaPlayed;
    public event Action EventActivityYanhuaUpdate;

    public void GetYanhuaActivityInfo()
    {
        var req = new PackFireworksActivity.C2B_FIREWORKS_ACTIVITY_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FIREWORKS_ACTIVITY_INFO, req);
    }

    public void GetFCUpdateInfo()
    {
        var notify = new PackFcNotify.C2B_FC_NOTIFY();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FC_NOTIFY, notify);
    }

    #region 消息回调

    private void ON_B2C_FC_NOTIFY(object obj)
    {
        var pack = (PackFcNotify.B2C_FC_NOTIFY)obj;
        foreach (var item in pack.items)
        {
            ServerMsgModel.TipsShow tip = PluginMM.serverMsgControl.model.GetTipShowById(item.info_id);
            if (tip != null)
            {
                string text = PluginMM.serverMsgControl.model.SetTipsValue(tip._tipStr, item.info_params);
#if UNITY_EDITOR
                CommonMessagePanel.ShowOk("", text, null);
#endif
            }
            else
            {
                Log.LogError("B2C_FC_NOTIFY  FC{0}  Fail", item.info_id);
            }
        }
    }

    private void ON_B2C_FIREWORKS_ACTIVITY_INFO(object obj)
    {
        var pack = (PackFireworksActivity.B2C_FIREWORKS_ACTIVITY_INFO)obj;
        ActivityYanhuaInfo = pack;
        bool update = EventActivityYanhuaUpdate == null;
        if (!update)
        {
            EventActivityYanhuaUpdate();
        }
    }

    private void ON_B2C_FIREWORKS_ACTIVITY_FIRE(object obj)
    {
        var pack = (PackFireworksActivity.B2C_FIREWORKS_ACTIVITY_FIRE)obj;
        LastPlayedYanhua = pack;
        ActivityYanhuaInfo.cur_score = pack.cur_score;
        bool update = EventActivityYanhuaPlayed == null;
        if (!update)
        {
            EventActivityYanhuaPlayed();
        }
    }

    private PackRandomFireworks.B2C_RANDOM_FIREWORKS_CONFIG _yanhua_info;

    public string GetYanhuaEffectID()
    {
        if (_yanhua_info == null)
        {
            return null;
        }
        if (string.IsNullOrEmpty(_yanhua_info.effects_ids))
        {
            return null;
        }
        if (TimeUtils.GetServerTimeSec() < _yanhua_info.begin_time)
        {
            return null;
        }
        if (TimeUtils.GetServerTimeSec() > _yanhua_info.end_time)
        {
            return null;
        }
        string[] effect = _yanhua_info.effects_ids.Split(',');
        string levelEffectID = effect[UnityEngine.Random.Range(0, effect.Length)];
        return levelEffectID;
    }

    public int YanhuaRestTime;
    private void ON_B2C_RANDOM_FIREWORKS_CONFIG(object obj)
    {
        PackRandomFireworks.B2C_RANDOM_FIREWORKS_CONFIG pack = (PackRandomFireworks.B2C_RANDOM_FIREWORKS_CONFIG)obj;
        _yanhua_info = pack;
    }


    private void ON_M2C_FIREWORKS_ROLE_SELF(object obj)
    {
        PackFireworksActivity.M2C_FIREWORKS_ROLE_SELF pack = (PackFireworksActivity.M2C_FIREWORKS_ROLE_SELF)obj;
        YanhuaRestTime = pack.rest_times;
    }
    #endregion

    public PackFireworksActivity.B2C_FIREWORKS_ACTIVITY_INFO ActivityYanhuaInfo;
    public PackFireworksActivity.B2C_FIREWORKS_ACTIVITY_FIRE LastPlayedYanhua;
    public string RichName;
    private void ON_M2C_RICHGIFT_CUR(object obj)
    {
        var pack = (PackRichGiftActivity.M2C_RICHGIFT_CUR)obj;
        RichName = pack.nick;
    }
}

/*
 * Keeps the client's copy of the yueqi state in step with the server. Request methods send
 * messages through PluginApp.network, and the reply handlers registered in OnAppInit replace
 * YueqiInfo and then raise events for listeners. GetYueqiDetail builds a lazy index of
 * DB.YueqiDetailList keyed by level and star. OnRestart clears both caches so each is rebuilt or
 * refetched. An info reply must arrive before GetXilianInfo, IsMaxStar or the strong handler run,
 * since they read YueqiInfo without a null check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PackYueqi;
using entity;

class YueQiModel : Model
{
    public YueQiControl control;
    public event Action EventUpdate;
    public event Action EventUpStar;
    public event Action EventCheckAuto;
    public event Action EventUpGrade;
    public event Action EventUpStarFail;
    public event Action<int, M2C_YUEQI_GET_CH_INFO> EventJinglian;
    /// <summary>
    /// Server replies reach this model only after these handlers are registered.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(M2C_YUEQI_STRONG), ON_M2C_YUEQI_STRONG);
        OpcodeMap.AddCallback(typeof(M2C_YUEQI_GET_CH_INFO), ON_M2C_YUEQI_GET_CH_INFO);
        OpcodeMap.AddCallback(typeof(M2C_YUEQI_UPGRADE), ON_M2C_YUEQI_UPGRADE);
        OpcodeMap.AddCallback(typeof(M2C_YUEQI_XILIAN), ON_M2C_YUEQI_XILIAN);
    }
    public M2C_YUEQI_GET_CH_INFO YueqiInfo;
    private Dictionary<int, Dictionary<int, YueqiDetail>> _yueqi_detail_info;
    public YueqiDetail GetYueqiDetail(int level, int pos)
    {
        if (_yueqi_detail_info == null)
        {
            _yueqi_detail_info = new Dictionary<int, Dictionary<int, YueqiDetail>>();
            foreach (var q in DB.YueqiDetailList)
            {
                if (!_yueqi_detail_info.ContainsKey(q.level))
                {
                    _yueqi_detail_info[q.level] = new Dictionary<int, YueqiDetail>();
                }
                // A later row with the same level and star overwrites the earlier one.
                _yueqi_detail_info[q.level][q.star] = q;
            }
        }
        // Throws KeyNotFoundException when the level or star has no row.
        return _yueqi_detail_info[level][pos];
    }
    public yueqi_xilian GetXilianInfo(int level)
    {
        // Returns the first entry for the level, or null if none matches.
        foreach (var q in YueqiInfo.xilian)
        {
            if (level == q.level)
            {
                return q;
            }
        }
        return null;
    }
    public override void OnRestart()
    {
        YueqiInfo = null;
        _yueqi_detail_info = null;
    }

    private void ON_M2C_YUEQI_GET_CH_INFO(object obj)
    {
        M2C_YUEQI_GET_CH_INFO p = (M2C_YUEQI_GET_CH_INFO)obj;
        YueqiInfo = p;
        if(EventUpdate != null)
        {
            EventUpdate();
        }
    }
    public void Strong()
    {
        C2M_YUEQI_STRONG p = new C2M_YUEQI_STRONG();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_YUEQI_STRONG, p);
    }
    private void ON_M2C_YUEQI_STRONG(object obj)
    {
        M2C_YUEQI_STRONG p = (M2C_YUEQI_STRONG)obj;
        if (!p.is_ok)
        {
            if (EventUpStarFail != null) EventUpStarFail();
            return;
        }
        // A star change raises only EventUpStar, so EventUpdate and EventCheckAuto are skipped.
        if (p.yueqi.star != YueqiInfo.star)
        {
            YueqiInfo = p.yueqi;
            if (EventUpStar != null)
            {
                EventUpStar();
            }
            return;
        }
        YueqiInfo = p.yueqi;
        // IsMaxStar reads YueqiInfo, so the new state must be stored first.
        if (IsMaxStar())
        {
            if (EventUpStar != null)
            {
                EventUpStar();
            }
            return;
        }
        if (EventUpdate != null)
        {
            EventUpdate();
        }
        if(EventCheckAuto != null)
        {
            EventCheckAuto();
        }
    }
    public bool IsMaxStar()
    {
        // Reads the state through PluginMM.yue_qi.model rather than this instance.
        M2C_YUEQI_GET_CH_INFO yueqi = PluginMM.yue_qi.model.YueqiInfo;
        YueqiDetail info = PluginMM.yue_qi.model.GetYueqiDetail(yueqi.level, yueqi.star);
        bool ret = false;
        // The result is true only at star 4 with exp at or above need_exp. For example, star 4
        // with exp 100 and need_exp 100 gives a ret of false, so the method returns true. Star 3
        // always returns false.
        bool star = yueqi.star == 4 ? false : true;
        if (star) ret = true;
        else
        {
            ret = yueqi.exp < info.need_exp;
        }
        return !ret;
        
    }
    public void UpGrade()
    {
        C2M_YUEQI_UPGRADE p = new C2M_YUEQI_UPGRADE();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_YUEQI_UPGRADE, p);
    }
    private void ON_M2C_YUEQI_UPGRADE(object obj)
    {
        M2C_YUEQI_UPGRADE p = (M2C_YUEQI_UPGRADE)obj;
        YueqiInfo = p.yueqi;
        if (EventUpGrade != null)
        {
            EventUpGrade();
        }
    }
    public void XiLian(int level)
    {
        C2M_YUEQI_XILIAN p = new C2M_YUEQI_XILIAN();
        p.level = level;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_YUEQI_XILIAN, p);
    }
    private void ON_M2C_YUEQI_XILIAN(object obj)
    {
        M2C_YUEQI_XILIAN p = (M2C_YUEQI_XILIAN)obj;
        // Keeps the earlier state so EventJinglian listeners receive the state from before this
        // reply.
        M2C_YUEQI_GET_CH_INFO info = YueqiInfo;
        YueqiInfo = p.yueqi;
        if (EventJinglian != null) EventJinglian(p.level, info);
    }
}

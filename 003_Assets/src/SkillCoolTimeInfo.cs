using System.Collections.Generic;
using UnityEngine;
using entity;

/// <summary>
/// 物件的技能冷却：每个技能自己的冷却（self_cool_msec）和出招后的公共冷却（play_cool_msec）
/// </summary>
public class SkillCoolTimeInfo
{
    /// <summary>
    /// 冷却的起止时间（Time.time，秒）
    /// </summary>
    public class TimeInfo
    {
        public float start;
        public float end;
        public float self_end;     // 技能自己的冷却结束（不计公共冷却）
    }

    private const int SORT_ID_BIANSHEN = 5;    // 变身技能
    private const int SORT_ID_GOD = 8;         // 邪神技能

    private readonly Dictionary<int, TimeInfo> _infos = new Dictionary<int, TimeInfo>();
    private Dictionary<int, int> _tmp_cd;      // 临时冷却（毫秒），覆盖表里的冷却
    private float _public_end;
    private int _last_god_skill_id;
    private int _last_bianshen_skill_id;
    private bool _has_use_bianshen_skill;

    public TimeInfo GetInfo(SkillBase sbase)
    {
        TimeInfo info;
        if (!_infos.TryGetValue(sbase.id, out info))
        {
            info = new TimeInfo();
            _infos[sbase.id] = info;
        }
        return info;
    }

    public bool CanUseSkill(SkillBase sbase)
    {
        float now = Time.time;
        if (now < _public_end)
            return false;
        TimeInfo info;
        return !_infos.TryGetValue(sbase.id, out info) || now >= info.end;
    }

    public void OnSkillUsed(SkillBase sbase)
    {
        float now = Time.time;
        int cd;
        if (_tmp_cd == null || !_tmp_cd.TryGetValue(sbase.id, out cd))
            cd = sbase.self_cool_msec;
        TimeInfo info = GetInfo(sbase);
        info.start = now;
        info.end = now + cd / 1000f;
        info.self_end = info.end;
        _public_end = Mathf.Max(_public_end, now + sbase.play_cool_msec / 1000f);

        if (sbase.sort_id == SORT_ID_GOD)
            _last_god_skill_id = sbase.id;
        else if (sbase.sort_id == SORT_ID_BIANSHEN)
        {
            _last_bianshen_skill_id = sbase.id;
            _has_use_bianshen_skill = true;
        }
    }

    /// <summary>
    /// 封印：duration 毫秒内不能使用
    /// </summary>
    public void Fengyin(SkillBase sbase, int duration)
    {
        float now = Time.time;
        TimeInfo info = GetInfo(sbase);
        float end = now + duration / 1000f;
        if (info.end < end)
        {
            info.start = now;
            info.end = end;
        }
    }

    public void ResetSkillCD(SkillBase sbase)
    {
        TimeInfo info;
        if (_infos.TryGetValue(sbase.id, out info))
        {
            info.start = 0f;
            info.end = 0f;
            info.self_end = 0f;
        }
    }

    public void ClearAllCD()
    {
        foreach (TimeInfo info in _infos.Values)
        {
            info.start = 0f;
            info.end = 0f;
            info.self_end = 0f;
        }
        _public_end = 0f;
    }

    public void SetTmpCd(Dictionary<int, int> tmp_cd)
    {
        _tmp_cd = tmp_cd;
    }

    public int GetLastGodSkillid()
    {
        return _last_god_skill_id;
    }

    public void ClearLastGodSkillid()
    {
        _last_god_skill_id = 0;
    }

    public int GetLastBianshenSkillid()
    {
        return _last_bianshen_skill_id;
    }

    public void ClearLastBianshenSkillid()
    {
        _last_bianshen_skill_id = 0;
    }

    public bool HasUseBianshenSkill()
    {
        return _has_use_bianshen_skill;
    }
}

/*
 * Indexes skill effect assets by name and precomputes hit timing for each skill config. Init must
 * run first. It keeps only SkillEffectObject entries and walks each config's frame list to find
 * the last hit time, its wound type and all hit times. The getters then look these up and fall
 * back to fixed defaults for configs Init never saw.
 */
using System.Collections.Generic;

public static class SkillConfigManager {
    private static Dictionary<string, BuildDefine.SkillEffectObject> m_map = new Dictionary<string, BuildDefine.SkillEffectObject>();

    //各种动作的伤害时间
    private static Dictionary<BuildDefine.SkillConfig, float> m_die_time = new Dictionary<BuildDefine.SkillConfig, float>();

    //技能特效用的，存放所有打击时间
    private static Dictionary<BuildDefine.SkillConfig, List<float>> m_hit_times = new Dictionary<BuildDefine.SkillConfig, List<float>>();


    private static Dictionary<BuildDefine.SkillConfig, BuildDefine.WoundType> m_wound_type = new Dictionary<BuildDefine.SkillConfig, BuildDefine.WoundType>();

    public static Dictionary<string, BuildDefine.SkillEffectObject> AllConfigs
    {
        get
        {
            return m_map;
        }
    }

    public static BuildDefine.SkillConfig GetSkillConfig(string name) {
        // A null or empty name returns null silently. An unknown non-empty name also logs an
        // error.
        if (name != null && m_map.ContainsKey(name)) {
            return m_map[name].obj;
        } else {
            if( !string.IsNullOrEmpty(name) )
            {
                Log.LogError("找不到技能配置文件:"+name+"，找王小明");
            }
            return null;
        }
    }
	public static float GetLastHitTime(BuildDefine.SkillConfig config){
		if( config != null && m_die_time.ContainsKey(config) )
			return m_die_time[config];
		return 0.5f;
	}
    public static List<float> GetHitTimes(BuildDefine.SkillConfig config) {
        if (config != null && m_hit_times.ContainsKey(config))
            return m_hit_times[config];

        // Unlike the other getters, this one has no default, so callers must handle null. A known
        // config with no hit frames gets an empty list instead.
        return null;
    }

    public static BuildDefine.WoundType GetLastHitType(BuildDefine.SkillConfig config) {
        if (config != null && m_wound_type.ContainsKey(config) )
            return m_wound_type[config];
        return BuildDefine.WoundType.None;
    }

    public static void Init(UnityEngine.Object[] configs) {
        if (configs == null)
            return;
        foreach (UnityEngine.Object o in configs) {
            BuildDefine.SkillEffectObject so = o as BuildDefine.SkillEffectObject;
            if (so != null) {
                // A later asset with the same name replaces the earlier one in the name map.
                m_map[so.name] = so;
                float f = so.obj.time;
                // These start from the config's own time and no wound type. They are kept when no
                // frame is marked as a hit.
                BuildDefine.WoundType wt = BuildDefine.WoundType.None;
                List<float> times = new List<float>();
                if (so.obj.skill_phrase.partical_list != null) {
                    foreach (BuildDefine.SkillFrameInfo p in so.obj.skill_phrase.partical_list) {
                        // Each marked frame overwrites f and wt, so the last one wins, while every
                        // marked time is appended. Frames at 0.3 and 0.7 give a last hit of 0.7
                        // and times [0.3, 0.7].
                        if (p.showHitAnim) {
                            f = p.time;
                            wt = p.WoundType;

                            times.Add(p.time);
                        }
                    }
                }
                // The timing tables are keyed by the config object itself. Lookups need the same
                // instance that GetSkillConfig returns.
                m_die_time[so.obj] = f;
                m_wound_type[so.obj] = wt;
                m_hit_times[so.obj] = times;
            }
        }
    }

    /// <summary>
    /// 测试用的接口，正式环境里面没有
    /// </summary>
    public static List<string> InitTest()
    {
        List<string> list = new List<string>();
        foreach( KeyValuePair<string, BuildDefine.SkillEffectObject> kv in m_map )
        {
            BuildDefine.SkillConfig effect_node = kv.Value.obj;

            BuildDefine.SkillPhrase skill_phrase = effect_node.skill_phrase;
            foreach( BuildDefine.SkillFrameInfo info in skill_phrase.partical_list )
            {
                if(!string.IsNullOrEmpty(info.attackerEffect))
                {
                    // Contains keeps each effect name only once, in first-seen order. Attacker and
                    // hit effects share one list.
                    if ( !list.Contains(info.attackerEffect) )
                    {
                        list.Add(info.attackerEffect);
                    }
                }

                if(!string.IsNullOrEmpty(info.hitEffect))
                {
                    if (!list.Contains(info.hitEffect))
                    {
                        list.Add(info.hitEffect);
                    }
                }
            }
        }

        return list;
    }
}

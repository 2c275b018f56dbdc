/*
 * Builds display text for god-item skills: a status line that picks one of two language keys by
 * the active flag, and a title whose description has each [[expression]] evaluated. Variables in
 * those expressions are read from the skill's info table, scaled by a suit bonus percentage.
 */
using System;
using System.Text.RegularExpressions;

/**
 * Utility functions for gods.
 */
public static class ShengqiUtils {

  /**
   * Get the String of God skill.
   */
  public static string GetShengjiActivestr(shengqi_shengji_info info) {
    string name, ret;
    name = GoddessUtils.GetShengQiEffectname(info.effectname);
    if (info.active_flag) {
      ret = Lang.GetString("shengqi_skill_status", name, info.active_value);
    }
    else {
      ret = Lang.GetString("shengqi_skill_status2", name, info.active_value);
    }
    return ret;
  }

  /**
   * Get display skill title.
   */
  public static string GetShengjiTitle(Shengqi_data info, shengqi_shengji_info skillinfo, ulong gcid) {
    string desc = HashtableUtils.GetString(skillinfo.info, "HuoQuXinXi");
    Func<string, double> GetMemberFun;

    var roleinfo = PluginMM.role.model.role;
    // A gcid of 0 selects the local player's role; any other value looks up that character.
    if (gcid != 0) roleinfo = PluginMM.other_role.model.GetCharacter(gcid, false);

    GetMemberFun = delegate (string name) {
      double dv = 0, ret;
      Log.LogInfo("GetMemberFun: {0}", name);
      if (name == "ShengQiLingLiZhi") {
        // This value is stored per profession, so the role's prof is appended to the key.
        ret = HashtableUtils.GetDouble(skillinfo.info, "ShengQiLingLiZhi" + roleinfo.prof);
      }
      else {
        ret = HashtableUtils.GetDouble(skillinfo.info, name);
      }
      if (info == null) dv = 0;
      else dv = EquipUtils.GetShenqiSuitAddPerc(info.temp_sort_id, info.equip_base, gcid);
      // For example, 100 with dv 0.2 gives 120; a null info leaves it unchanged.
      ret = ret * (dv + 1);
      return ret;
    };

    MatchEvaluator replace = delegate (Match m) {
      string val = m.Groups[1].Value;
      double expvalue = 0;
      expvalue = new Eval().DoEval(val, GetMemberFun, EvalUtils.CallFunc);
      return expvalue.ToString();
    };

    // The non-greedy match evaluates each [[...]] in "[[a]] and [[b]]" separately.
    return Regex.Replace(desc, @"\[\[(.*?)\]\]", replace);
  }
}

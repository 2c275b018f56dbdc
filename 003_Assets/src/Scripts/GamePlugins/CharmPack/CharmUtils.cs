using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using entity;
using PackPkCharm;
using System.Runtime.CompilerServices;

public  static class CharmUtils
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TestAdjustFromNum(int max_id, ref int from, ref int num)
    {
        // t is one past max_id and acts as the exclusive end of the window [from, from + num); a
        // negative from anchors the window at the end, zero centers it. Example: max_id 99, num
        // 20, from 0 gives t 100, from 40, to 60, which fits.
        int t = max_id + 1;
        int to;
        if (from < 0)
        {
            from = t - num;
        }
        else if (from == 0)
        {
            from = t / 2 - num / 2;
        }

        to = from + num;
        if (to <= t)
        {
            return;
        }

        //超过了最大id，重新调整起始位置
        from = t - num;
        if (from >= 1)
        {
            return;
        }

        // Reached when num is larger than the id range. Example: max_id 9, num 20, from 3 gives
        // from -10, so the window restarts at 1 and num shrinks to 9.
        from = 1;
        num = t - from;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetRank(GameObject go, int rank, string atlas_prefix)
    {
        string rank_name;
        //排名大于3名的背景需要显示数字
        bool judge = rank <= 3;
        GameObject name_obj;
        Image icon;
        if (!judge)
        {
            rank_name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(216412);
        }
        else
        {
            rank_name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(216436) + rank;
        }
        name_obj = go.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(216400), false, true);
        icon = go.GetComponent<Image>();
        string rank_str;
        judge = rank <= 3;
        if (judge)
        {
            rank_str = null;
        }
        else
        {
            rank_str = rank.ToString();
        }
        // Ranks 1 to 3 pass null here; rank 7, for example, passes "7".
        name_obj.SetTextAndActive(rank_str);
        icon.SetSprite(atlas_prefix + rank_name);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static internal void UpdateItem(object go, object data)
    {
        string text;
        int? num;
        CharmRecordItem record = (CharmRecordItem)data;
        num = record.data.time;
        text = TimeUtils.Format_DateTime_ServerSec(num.Value);
        // No target rank is passed, and five spaces separate the time from the record text.
        text += "     " + FormatRecord(null, record.data);
        ((GameObject)go).SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(216400), text);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static public void ShowRequestAnim(this GameObject go, bool show_up,bool show_down)
    {
        // A null object is ignored; otherwise the up and down arrow children are toggled
        // independently.
        bool judge = go != null;
        if (!judge)
        {
            return;
        }

        go.SetActive("up_arrow", show_up, true);
        go.SetActive("down_arrow", show_down, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static public void SetRequestExtraRange(this ScrollRect sr, int dir, bool is_up_down = true, int anim_size = 46)
    {
        bool judge;
        RectOffset rangeOffset;

        // A zero direction leaves the extra range unchanged. Example with defaults: dir 1 sets
        // bottom to 46, and dir -1 sets top to 46; with is_up_down false they set right and left
        // instead.
        judge = dir == 0;
        if (judge)
        {
            return;
        }

        rangeOffset = new RectOffset();
        judge = dir >= 0;
        if (judge)
        {
            if (!is_up_down)
            {
                rangeOffset.right = anim_size;
            }
            else
            {
                rangeOffset.bottom = anim_size;
            }
        }
        else
        {
            if (!is_up_down)
            {
                rangeOffset.left = anim_size;
            }
            else
            {
                rangeOffset.top = anim_size;
            }
        }

        sr.SetExtraRange(rangeOffset);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static public string FormatRecord(CharmRank target, PackPkCharm.CharmRecord record)
    {
        string name;
        int? num;
        int change;
        int count;
        int equip_id;
        Func<string, string> match;

        // Missing nullable fields become 0, so later arithmetic and text never see null.
        num = record.change;
        change = num.HasValue ? num.GetValueOrDefault() : 0;
        num = record.num;
        count = num.HasValue ? num.GetValueOrDefault() : 0;
        num = record.itemid;
        equip_id = num.HasValue ? num.GetValueOrDefault() : 0;

        // Record types 1 to 6 each pick a language key, with types 1 and 2 appending the item id
        // to the key. Any other type returns a fixed string at once, without localizing or filling
        // placeholders.
        switch (record.type)
        {
            case 1:
                name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(216490) + equip_id;
                break;
            case 2:
                name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(216530) + equip_id;
                break;
            case 3:
                name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(216570);
                break;
            case 4:
                name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(216610);
                break;
            case 5:
                name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(216650);
                break;
            case 6:
                name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(216690);
                break;
            default:
                return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(216730);
        }

        // Resolves one brace placeholder key: the record's nick, the target's nick, an equip title
        // with its derived count, the raw count, or the raw change, each colored. Unmatched or
        // null keys yield null. It captures record, target and the three locals, so the values it
        // uses are the ones set above.
        match = (string key) =>
        {
            EquipBase equip;
            int count2;

            if (key == null)
            {
                return null;
            }
            if (key == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962))
            {
                return HtmlUtils.SetColor(record.nick, TextStyleId.ColorWhite65493);
            }
            if (key == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(216758))
            {
                return HtmlUtils.SetColor(target.nick, TextStyleId.ColorWhite65493);
            }
            if (key == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96024))
            {
                // The equip is looked up by the record's item id, and its shown count is the
                // change divided per unit by GetEquipNum.
                equip = DB.EquipBaseMap[equip_id];
                count2 = CharmUtils.GetEquipNum(equip, change);
                return HtmlUtils.SetColor(equip.title, TextStyleId.AssistGreen) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20214) + HtmlUtils.SetColor(count2.ToString(), TextStyleId.AssistGreen);
            }
            if (key == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556))
            {
                return HtmlUtils.SetColor(count.ToString(), TextStyleId.AssistGreen);
            }
            if (key == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39024))
            {
                return HtmlUtils.SetColor(change.ToString(), TextStyleId.AssistGreen);
            }
            return null;
        };

        // The key is localized first; the resulting template and match are then passed to
        // ReplaceBrace.
        name = Lang.GetString(name);
        return StringUtils2.ReplaceBrace(name, match);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static private int GetEquipNum(object ebase, int change)
    {
        int n;
        bool judge;

        n = ((EquipBase)ebase).function_value1;
        // The divisor is clamped to at least 1 so zero or negative values cannot divide by zero.
        // Example: change 250 with function_value1 100 gives 2 (integer division); with
        // function_value1 0 it gives 250.
        judge = n >= 1;
        if (!judge)
        {
            n = 1;
        }

        return change / n;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static internal string GetNewsString(object target)
    {
        StringBuilder sb = new StringBuilder();
        CharmRankItem item = (CharmRankItem)target;
        foreach (var v in item.detail.details)
        {
            // The separator is added only between records, never before the first one.
            if (sb.Length > 0)
            {
                sb.Append("     ");
            }

            sb.Append(FormatRecord(item.data, v));
        }

        return sb.ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static public List<EquipItem> GetRewardEquipItemList(PkCharmReward reward)
    {
        List<EquipItem> reward_list = new List<EquipItem>();
        // The reward field is a JSON object whose keys are equip ids and whose values are stack
        // counts; for example, {"1001":2} yields one item with id 1001 and stack 2. Item order
        // follows Hashtable enumeration.
        var reward_json = MiniJSON.JsonDecode(reward.reward) as Hashtable;
        foreach (DictionaryEntry de in reward_json)
        {
            EquipItem equip = new EquipItem()
            {
                equip_id = Convert.ToInt32(de.Key),
                stack_num = Convert.ToInt32(de.Value),
            };
            reward_list.Add(equip);
        }

        return reward_list;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static public EquipBase GetRewardEquipBase(PkCharmReward reward, int equip_sort_id)
    {
        List<EquipItem> item_list;
        EquipBase equip;
        bool judge;

        item_list = GetRewardEquipItemList(reward);
        // The JSON is parsed again on each call. The first item whose base entry has the requested
        // sort id is returned, and null is returned when none match.
        foreach (var item_base in item_list)
        {
            equip = DB.EquipBaseMap[item_base.equip_id];
            judge = equip.equip_sort_id == equip_sort_id;
            if (judge)
            {
                return equip;
            }
        }

        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static public List<BossHomeHelpPanel.PanelRewardInfo> GetRewardInfoList()
    {
        int id = PluginMM.global_charm.model.global_info.activity_charm_config_id;
        List<BossHomeHelpPanel.PanelRewardInfo> info_list = new List<BossHomeHelpPanel.PanelRewardInfo>();

        foreach(var v in DB.PkCharmRewardList)
        {
            // Only reward rows belonging to the current activity config id are kept, one panel
            // entry per row, titled by its desc.
            bool judge = v.activity_id != id;
            if(judge)
            {
                continue;
            }
            BossHomeHelpPanel.PanelRewardInfo info = new BossHomeHelpPanel.PanelRewardInfo()
            {
                title=v.desc,
                rewards = GetRewardEquipItemList(v),
            };

            info_list.Add(info);
        }

        return info_list;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static public RoleAppearData GetRewardAppearData()
    {
        RoleAppearData ret, ret_origin;
        bool judge;

        ret_origin = PluginMM.mainRole.GetMainRoleData().appear as RoleAppearData;
        // Changes are made on the SimpleClone result rather than on the main role's appear object.
        ret = ReflectionUtils.SimpleClone(ret_origin) as RoleAppearData;
        // Only gender 2 gets the activity's waixin_id as its avatar; other genders keep their
        // current avatar. Horse data is cleared on the returned data in every case.
        judge = ret.gender == 2;
        if (judge)
        {
            ret.avatar_id = DB.PkCharmActivitiesMap[PluginMM.global_charm.model.global_info.activity_charm_config_id].waixin_id;
        }

        ObjUtils.ClearHorseData(ret);
        return ret;
    }
}

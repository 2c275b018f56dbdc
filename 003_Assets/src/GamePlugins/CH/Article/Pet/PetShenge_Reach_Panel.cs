/*
 * Shows a pet's breakthrough panel. It lists one menu entry per suit of shenge entries that match
 * the pet's sort_id, and shows what the selected suit needs for its next tier and what effects it
 * gives. UpdateUI groups the shenge table by suit and finds the lowest level the pet has across
 * each suit's entries. UpdateContentUI sorts that suit's tiers and picks the current and next tier
 * against that level. UpdateCondAndEffectsUI then writes the requirement text, the current effects
 * and the next effects.
 */
using UnityEngine;
using System.Linq;

using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using entity;
using UIList = UnityEngine.UI.List;

class PetShengeReachPanel : mygui2.MyPanel2
{

    // 当前养成角色
    public entity.ChPet ch_pet;
    // 当前养成系统
    public entity.PetShengeBase sel_shenge_base;

    /// <summary>
    /// 初始界面
    /// </summary>
    protected override void OnInit()
    {
    }

    /// <summary>
    /// 显式界面
    /// </summary>
    protected override void OnShow()
    {
        // Passing true makes UpdateUI restore the selection, from sel_shenge_base or the first
        // menu entry, even if the list already has a selected item.
        UpdateUI(true);
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    protected override void OnHide()
    {
    }

    /// <summary>
    /// 消息处理
    /// </summary>
    protected override void OnChange(string id)
    {
        // Only changes raised by the menu list refresh the panel. That refresh passes is_show as
        // false, so the user's current selection is kept.
        if (id != "突破菜单")
            return;

        UpdateUI();
    }

    private void UpdateUI(bool is_show = false)
    {
        if (!Visible)
            return;

        // 获取宠物信息
        PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];

        // 该宠物拥有的套装
        var order_by_dic = new Dictionary<int, int>();

        // 每个套装中玩家的最低等级
        var order_lev_dic = new Dictionary<int, int>();
        // 根据突破系统获得不同套装
        var suit_dic = new Dictionary<int, List<PetShengeSuitBase>>();

        var all_shenge = new Dictionary<int, List<PetShengeBase>>();

        // 菜单: 一个套装一项
        var menu_shenges = new List<PetShengeBase>();

        // Each pass groups one matching entry under its suit_id. The first entry seen for a suit
        // becomes that suit's menu item. The suit's level tracks the lowest owned level among its
        // entries.
        foreach (var s in DB.PetShengeBaseList)
        {
            // 无关器灵
            if (s.sort_id != pet_base.sort_id) continue;

            var suit = s.suit_id;
            order_by_dic[suit] = 1;

            // 一个套装一个器灵 -> 过滤掉相同的器灵
            if (all_shenge.ContainsKey(suit) == false)
                menu_shenges.Add(s);

            var list = all_shenge.ContainsKey(suit) ? all_shenge[suit] : new List<PetShengeBase>();
            all_shenge[suit] = list;
            list.Add(s);

            int lev = order_lev_dic.ContainsKey(suit) ? order_lev_dic[suit] : -1;
            order_lev_dic[suit] = lev;

            // An entry the pet doesn't own pins the suit's level to 0. Later entries can't raise
            // it again, because 0 > level fails for non-negative levels. For example, owned levels
            // 3 and 5 give 3, and 3 plus one unowned entry gives 0.
            if (ch_pet.shenges == null || ch_pet.shenges.ContainsKey(s.order_by) == false)
            {
                order_lev_dic[suit] = 0;
                continue;
            }

            // A value of -1 means no level has been recorded yet for this suit, so the first owned
            // level is taken as it is. After that, only a lower level replaces it.
            if (lev == -1 || lev > ch_pet.shenges[s.order_by].level)
                order_lev_dic[suit] = ch_pet.shenges[s.order_by].level;
        }

        // 筛出来可用套装
        var pet_shenge_suit_bases_dic = DB.PetShengeSuitBaseMap;
        var suit_ids = pet_shenge_suit_bases_dic.GetAllKeys();
        // Collects, for each suit found above, every suit-tier row from the suit table. Rows for
        // suits this pet lacks are skipped.
        for (int i = 0; i < suit_ids.Length; i++)
        {
            var shenge_suit_base = pet_shenge_suit_bases_dic[suit_ids[i]];

            var suit = shenge_suit_base.suit_id;
            if (order_by_dic.ContainsKey(suit) == false) continue;

            if ((suit_dic.ContainsKey(suit) == false))
                suit_dic[suit] = new List<PetShengeSuitBase>();

            suit_dic[suit].Add(shenge_suit_base);
        }

        // 突破菜单 展示
        UIList ul = FindChild<UIList>("突破菜单", false);

        ul.UpdateItems<PetShengeBase>(menu_shenges, UpdateMenuItem, 0);

        entity.PetShengeBase selected_shenge_base = ul.GetFirstSelectedData() as entity.PetShengeBase;

        // This applies when nothing is selected or the panel was just shown. If sel_shenge_base is
        // set, the menu entry with the same suit_id is selected. Otherwise the first entry is
        // selected.
        if (selected_shenge_base == null || is_show)
        {
            if (sel_shenge_base == null)
            {
                ul.SelectItemByData(menu_shenges[0], true, true);
                selected_shenge_base = menu_shenges[0];
            }
            else
            {
                foreach (var s in menu_shenges)
                {
                    if (s.suit_id != sel_shenge_base.suit_id) continue;

                    ul.SelectItemByData(s, true, true);
                    selected_shenge_base = s;
                }
            }
        }

        var suit_id = selected_shenge_base.suit_id;

        // The suit's lowest owned level acts as the reach level when choosing tiers.
        UpdateContentUI(suit_id, suit_dic[suit_id], all_shenge[suit_id], order_lev_dic[suit_id]);
 
    }

    private void UpdateMenuItem(GameObject go_menu, entity.PetShengeBase shenge_base)
    {
        mygui_ext.SetData(go_menu, shenge_base);
        mygui_ext.SetText(go_menu, shenge_base.pet_title);
    }

    /// <summary>
    /// 更新突破显示
    /// </summary>
    /// <param name="sel_suit_id"></param>
    /// <param name="suit_bases"></param>
    /// <param name="shenge_bases"></param>
    /// <param name="reach_lev"></param>
    private void UpdateContentUI(int sel_suit_id, List<PetShengeSuitBase> suit_bases, List<PetShengeBase> shenge_bases, int reach_lev)
    {

        GameObject go_content = FindChild("主内容");
        // 按等级排序
        suit_bases.Sort(_cmp);

        // 找到这个等级区间, 等级区域 > 玩家 : 下一等级, 然后就是上一个等级 , 最后可能是最大等级
        PetShengeSuitBase now_shenge_base = null;
        PetShengeSuitBase next_shenge_base = null;

        var idx = 0;
        // Finds the first tier, in ascending need_level, whose need_level is above reach_lev. For
        // example, with tiers 10, 20 and 30: reach 15 gives next 20 and now 10; reach 5 gives next
        // 10 and no current tier; reach 30 gives no next tier and now 30, the highest.
        for (int i = 0; i < suit_bases.Count; i++)
        {
            var suit_base = suit_bases[i];
            if ( next_shenge_base == null && ( suit_base.need_level > reach_lev))
            {
                next_shenge_base = suit_base;
                idx = i;
                break;
            }
        }

        if (next_shenge_base == null)
        {
            now_shenge_base = suit_bases[suit_bases.Count - 1];
        }
        else
        {
            // When the first tier is still unreached, the pet has no current tier. now stays null,
            // and the current effects are built from the next tier instead.
            if (next_shenge_base == suit_bases[0])
            {
                now_shenge_base = null;
            }
            else
                now_shenge_base = suit_bases[idx - 1];
        }


        UpdateCondAndEffectsUI(go_content, now_shenge_base, next_shenge_base, shenge_bases);

    }

    /// <summary>
    /// 等级从小到大
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    private int _cmp(PetShengeSuitBase a, PetShengeSuitBase b)
    {
        // Orders tiers by need_level ascending. Ties return 0, so tiers with equal need_level keep
        // no set order after List.Sort.
        int ret;
        if (a.need_level < b.need_level)
            ret = -1;
        else if (a.need_level == b.need_level)
            ret = 0;
        else ret = 1;

        return ret;
    }

    /// <summary>
    /// 设置升级条件，和升级效果，如果不是最大等级则显示增加的效果。 
    /// </summary>
    /// <param name="go"></param>
    /// <param name="now_suit_base"></param>
    /// <param name="next_suit_base"></param>
    /// <param name="shenge_bases"></param>
    private void UpdateCondAndEffectsUI(GameObject go, PetShengeSuitBase now_suit_base, PetShengeSuitBase next_suit_base, List<PetShengeBase> shenge_bases)
    {
        // DoNeedUI
        GameObject go_need_text = mygui_ext.FindChild(go, "需要lab");
        GameObject go_cur_effect_text = mygui_ext.FindChild(go, "当前属性效果");
        GameObject go_next_effect_go = mygui_ext.FindChild(go, "升级属性效果");

        // At the highest tier, the requirement lines compare against the current tier. Otherwise
        // they compare against the next tier.
        var show_suitbase = next_suit_base == null ? now_suit_base: next_suit_base;

        // uplab文本
        string uplab = "";
        // Writes one line per shenge entry in the suit. Each line uses style 601 when the pet's
        // level is below the tier's need_level and style 501 otherwise. An unowned entry counts as
        // level 0.
        foreach (var bs in shenge_bases)
        {
            int my_lev = 0;
            if (ch_pet.shenges != null && ch_pet.shenges.ContainsKey(bs.order_by))
                my_lev = ch_pet.shenges[bs.order_by].level;
            if (my_lev < show_suitbase.need_level)
                uplab += HtmlUtils.SetColor(bs.title + "    " + my_lev + "/" + my_lev + "/" + show_suitbase.need_level + "\n", (TextStyleId)601);
            else
                uplab += HtmlUtils.SetColor(bs.title + "    " + my_lev + "/" + my_lev + "/" + show_suitbase.need_level + "\n", (TextStyleId)501);
        }
        mygui_ext.SetText(go_need_text, uplab);

        // 属性
        var cur_effect_hashtable = now_suit_base == null ? HashtableUtils.CopyHtForFixValue(next_suit_base.effect_values, 0) : now_suit_base.effect_values;

        // With no current tier, the effect table comes from the next tier's table after
        // CopyHtForFixValue with 0.
        var cur_str = string.Join("\n", EquipUtils.FormatEffectStrEx(cur_effect_hashtable).ToArray());

        mygui_ext.SetText(go_cur_effect_text, cur_str);

        // 列出下级属性
        var go_up_effect_title = mygui_ext.FindChild(go, "升级属性效果标题");
        if (next_suit_base != null)
        {
            string str = "";
            // Formats the next tier's effects in sorted key order. Lines that FormatEffectStr_Line
            // returns as null are dropped, and the trailing newline is trimmed off.
            foreach (DictionaryEntry item in HashtableUtils.SortedItems(next_suit_base.effect_values) )
            {
                var item_key = Convert.ToString(item.Key);
                var item_value = Convert.ToDouble(item.Value);

                var s1 = EquipUtils.FormatEffectStr_Line(item_key, item_value.ToString(), next_suit_base.effect_values);

                if (s1 != null)
                    str += s1 + "\n";
            }
            mygui_ext.SetTextAndActive(go_next_effect_go, str.TrimEnd());

            mygui_ext.SetActiveIfNeed(go_up_effect_title, true);
        }
        else
        {
            // At the highest tier there is no next tier, so both the upgrade title and the upgrade
            // effects are hidden.
            mygui_ext.SetActiveIfNeed(go_up_effect_title, false);
            mygui_ext.SetActiveIfNeed(go_next_effect_go, false);
        }

    }
}

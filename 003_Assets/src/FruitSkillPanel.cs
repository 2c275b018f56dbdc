/*
 * Drives a panel for up to three fruit-card skills, tracking a hit charge and per-gate use counts.
 * OnShow resets the charge, the counts and the selection, subscribes UpdateUI to a static event
 * and starts a per-frame coroutine that fills the cooldown image from the charge. The static
 * OnSkillUse feeds both counters: skills whose sort_id is not 7 add charge, while a sort_id 7
 * skill clears the charge, counts a use and raises the event so the panel redraws. Clicking
 * "touch" fires the current fruit's skill only at full charge with uses left.
 */
using System.Collections;
using System.Collections.Generic;
using entity;
using UnityEngine;
using UnityEngine.UI;

/*
 * description : 水果牌技能面板
 */
public class FruitSkillPanel : mygui2.MyPanel2
{
    //加载的技能控件
    List<GameObject> _skill_objs = new List<GameObject>();
    //进度条
    Image _cd;
    //是否已展开
    bool _show_up;
    /// <summary>
    /// Uses already spent this gate, keyed by skill id; static so OnSkillUse can record them
    /// without a panel instance, and cleared on each OnShow.
    /// </summary>
    static Dictionary<int, int> _use_times = new Dictionary<int, int>();

    /// <summary>
    /// Static, so a panel stays reachable from it until OnHide removes its handler.
    /// </summary>
    static event System.Action EventSkillUpdate;

    protected override void OnInit()
    {
        base.OnInit();
        _skill_objs.Clear();
        _cd = base.FindChild<Image>("not_opened", false, true);
        _skill_objs.Add(base.FindChild("skill_btn1", false, true));
        _skill_objs.Add(base.FindChild("skill_btn2", false, true));
        _skill_objs.Add(base.FindChild("skill_btn3", false, true));
        RectTransform rt = base.gameObject.GetComponent<RectTransform>();
        Vector2 v = rt.anchoredPosition;
        Debug.Log(v.ToString());
        // The anchored position is replaced by SkillUtils' refined position once, at init.
        rt.anchoredPosition = SkillUtils.GetSkillRefinedPosition(rt.anchoredPosition.x, rt.anchoredPosition.y, -1);
    }

    public override void OnClickBelow(string btn_id)
    {
        _show_up = false;
        base.SetActive("skill_list", _show_up);
        base.OnClickBelow(btn_id);
    }

    protected override void OnTerm()
    {
    }

    protected override void OnHide()
    {
        EventSkillUpdate -= UpdateUI;
    }

    protected override void OnShow()
    {
        EventSkillUpdate += UpdateUI;
        // Cleared so UpdateUI makes the first selected fruit current again.
        _current_guoshi = null;
        _cd.fillAmount = 1f;
        //重置命中
        CURRENT_HIT = 0;
        _show_up = false;
        base.SetActive("skill_list", _show_up);

        ResetSkillList();
        //重置技能使用数量
        _use_times.Clear();
        UpdateUI();
        //cd
        base.StartTask("cd", _CheckCD());
    }

    void ResetSkillList()
    {
        foreach (var obj in _skill_objs)
        {
            obj.SetActive("seled", false, true);
            obj.FindChild("bg", false, true).SetSprite("None");
            obj.FindChild("fruit_num", false, true).SetText("");
        }
    }

    void UpdateUI()
    {
        var skillList = PluginMM.dhh_fruit.model.GetSelFruits();
        // With no selected fruits every skill widget is hidden and UpdateUI returns before
        // RefreshCurrentFruit.
        if (skillList == null || skillList.Count <= 0)
        {
            base.SetActive("skill_list", false);
            base.SetActive("bg", false);
            base.SetActive("not_opened", false);
            base.FindChild("touch", false, true).SetSprite("None");
            base.SetText("fruit_num", "");
            return;
        }

        int i = 0;
        foreach (var v in skillList)
        {
            // Only as many fruits as there are slots (three) are shown; extras are logged and
            // skipped.
            if (i >= _skill_objs.Count)
            {
                Log.LogError("水果数量超了{0}", skillList.Count);
                break;
            }
            GuoShi g = DB.GuoShiMap[PluginMM.dhh_fruit.GetGuoshiId(v.guoshi_type, v.level)];
            _skill_objs[i].FindChild("bg", false, true).SetSprite("ui2_skills/" + g.res_id);
            _skill_objs[i].SetData(g);
            // Remaining uses are the per-gate limit minus spent uses, floored at 0: a limit of 3
            // with 1 used shows 2.
            int cur = g.usetimes_per_gate;
            if (_use_times.ContainsKey(g.skill_id))
            {
                cur -= _use_times[g.skill_id];
            }
            if (cur < 0)
            {
                cur = 0;
            }
            _skill_objs[i].FindChild("fruit_num", false, true).SetText(cur.ToString());
            // Only the first fruit is made current, and only when nothing is current, so a slot
            // the player picked survives later redraws.
            if (i == 0 && _current_guoshi == null)
            {
                _current_guoshi = g;
            }
            i++;
        }
        RefreshCurrentFruit();
    }

    void RefreshCurrentFruit()
    {
        GameObject touch = base.FindChild("touch", false, true);
        touch.SetData(_current_guoshi);
        // Assumes _current_guoshi is set, which UpdateUI does before calling this.
        touch.FindChild("bg", false, true).SetSprite("ui2_skills/" + _current_guoshi.res_id);
        int cur = _current_guoshi.usetimes_per_gate;
        if (_use_times.ContainsKey(_current_guoshi.skill_id))
        {
            cur -= _use_times[_current_guoshi.skill_id];
        }
        if (cur < 0)
        {
            cur = 0;
        }
        touch.FindChild("fruit_num", false, true).SetText(cur.ToString());
        // The touch slot is grayed once no uses remain.
        UnityEngine.ugui_ext.SetGrayAll(touch, cur <= 0, true, false);
    }

    /*
     bg: 装备栏
     touch: 当前选中水果牌的槽子
     skill_btn1:第一个水果牌技能
     skill_btn2:第二个水果牌技能
     skill_btn3:第三个水果牌技能
     */
    protected override void OnClick(string id)
    {
        if (id == "touch")
        {
            // The data stored on the clicked slot by SetData decides whether a fruit is equipped.
            GuoShi g = mygui_ext.GetData(_cur_sender) as GuoShi;
            if (g == null)
            {
                BaseMM.notice.ShowTip(Lang.GetString("FruitCard_018"), false, false);
                return;
            }
            UseSkill();
        }
        else if (id == "bg")
        {
            // Clicking the equipment bar toggles the skill list.
            _show_up = !_show_up;
            base.SetActive("skill_list", _show_up);
        }
        else if (id == "skill_btn1" || id == "skill_btn2" || id == "skill_btn3")
        {
            GuoShi g = mygui_ext.GetData(_cur_sender) as GuoShi;
            _show_up = false;
            base.SetActive("skill_list", _show_up);
            if (g == null)
            {
                return;
            }
            // Picking a slot makes its fruit current and redraws only the touch slot.
            _current_guoshi = g;
            RefreshCurrentFruit();
        }
        else
        {
            // Any other click collapses the list.
            _show_up = false;
            base.SetActive("skill_list", _show_up);
        }
    }

    public static void OnSkillUse(entity.SkillBase sbase)
    {
        // Skills with sort_id other than 7 add one charge, capped at 10.
        if (sbase.sort_id != 7)
        {
            CURRENT_HIT++;
            if (CURRENT_HIT > 10)
            {
                CURRENT_HIT = 10;
            }
            return;
        }
        // A sort_id 7 skill spends the whole charge and adds one use for its id.
        CURRENT_HIT = 0;
        if (!_use_times.ContainsKey(sbase.id))
        {
            _use_times[sbase.id] = 0;
        }
        _use_times[sbase.id]++;
        if (EventSkillUpdate != null)
        {
            EventSkillUpdate();
        }
    }

    /// <summary>
    /// Static charge shared by all panels; 10 means full.
    /// </summary>
    static long CURRENT_HIT = 0;
    IEnumerator _CheckCD()
    {
        while (true)
        {
            // The bar fills in tenths of the charge: 5 hits gives a fill of 0.5.
            _cd.fillAmount = CURRENT_HIT / 10f;
            yield return null;
        }
    }


    GuoShi _current_guoshi;
    void UseSkill()
    {
        // The skill fires only at full charge (10 hits).
        if (CURRENT_HIT < 10)
        {
            BaseMM.notice.ShowTip(Lang.GetString("FruitCard_020"), false, false);
            return;
        }
        bool can_use = false;
        // A skill with no recorded uses is allowed; otherwise, e.g. 2 used against a limit of 2,
        // it is refused.
        if (_use_times.ContainsKey(_current_guoshi.skill_id))
        {
            can_use = _use_times[_current_guoshi.skill_id] < _current_guoshi.usetimes_per_gate;
        }
        else
        {
            can_use = true;
        }
        if (!can_use)
        {
            BaseMM.notice.ShowTip(Lang.GetString("FruitCard_019"), false, false);
            return;
        }
        // No use is counted here; the count rises only when OnSkillUse receives a skill with
        // sort_id 7.
        PluginMM.mainRole.UseSkill(_current_guoshi.skill_id);
    }
}

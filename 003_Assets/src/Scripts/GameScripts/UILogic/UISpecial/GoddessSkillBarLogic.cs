/*
 * Drives a one-button bar for goddess skills. When shown, it rebuilds its list from the role's
 * goddess skill entries, only while function 318 is open, and hides itself if the list is empty.
 * On each update it finds which listed skill the main role used last and shows the icon of the
 * next one in list order. It also draws the last-used skill's cooldown as a fill and a number. A
 * click casts that next skill unless the cooldown is still running or the skill's sort id is not
 * 8. Rebuilding the list clears the last-used id, so the rotation starts again at the first skill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

public class GoddessSkillBarLogic : UILogic
{
    /// <summary>
    /// One-based position in m_skillList of the last-used skill; 0 means no skill was used or it is
    /// not in the list.
    /// </summary>
    int m_lastSkillIndex;
    GameObject m_skillGo;
    Image m_totalcd;
    Text m_numGo;

    List<BianshenSlotSkillInfo> m_skillList = new List<BianshenSlotSkillInfo>();

    /// <summary>
    /// OnUpdate sets this when the shown cooldown still has whole seconds left, and OnClick refuses
    /// to cast while it is true.
    /// </summary>
    bool m_incd;
    protected override void OnInit()
    {
        var rect = gameObject.GetComponent<RectTransform>();
        var oldpos = rect.anchoredPosition;
        Debug.Log(oldpos.ToString());
        rect.anchoredPosition = SkillUtils.GetSkillRefinedPosition(rect.anchoredPosition.x, rect.anchoredPosition.y, -1);

        m_skillGo = FindChild("skillitem", false, true);
        m_totalcd = mygui_ext.FindChild(m_skillGo, "curcd", false, true).GetComponent<Image>();
        m_numGo = mygui_ext.FindChild(m_skillGo, "cdnum", false, true).GetComponent<Text>();

        m_numGo.text = "";
    }
    protected override void OnShow()
    {
        updateview();
    }

    void addSkillToList(int skillid, int level)
    {
        var mainrole = PluginMM.mainRole.GetMainRole();
        var info = new BianshenSlotSkillInfo();
        // Each skill id must exist in DB.SkillBaseMap, and the timing info is looked up only once,
        // here, when the list is built.
        info.baseinfo = DB.SkillBaseMap[skillid];
        info.skill_level = level;

        info.timeinfo = mainrole.GetSkillTimeInfo().GetInfo(info.baseinfo);
        m_skillList.Add(info);
    }

    void updateview()
    {
        if (!Visible) return;

        m_skillList.Clear();
        var role = PluginMM.role.model.role;
        if (PluginMM.func_open.IsFuncOpen(318))
        {
            var skilllist = role.effects_ex.goddess_skills;
            Log.LogInfo("skilllist:{0}", StringUtils2.GetListStr(skilllist));

            if (skilllist != null)
            {
                for (int i = 0; i < skilllist.Count; i++)
                {
                    addSkillToList(skilllist[i].id, skilllist[i].level);
                }
            }
        }

        if (m_skillList.Count == 0)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);
        PluginMM.mainRole.ClearLastGodSkillid();
    }

    protected override void OnUpdate()
    {
        if (m_skillList.Count == 0) return;

        var now = Time.time;
        int lastskillid = PluginMM.mainRole.GetLastGodSkillid();
        // Reset on every update so that a skill no longer in the list falls back to 0.
        m_lastSkillIndex = 0;
        bool needind = lastskillid > 0;
        if (needind)
        {
            int usingindex = 1;
            while (usingindex <= m_skillList.Count)
            {
                if (m_skillList[usingindex - 1].baseinfo.id == lastskillid)
                {
                    m_lastSkillIndex = usingindex;
                    break;
                }
                usingindex++;
            }
        }

        SkillBase curskill = NextSkill();
        var picturename = "public/skillicon/" + curskill.picture;
        mygui_ext.SetSprite(mygui_ext.FindChild(m_skillGo, "picture", false, true), picturename);

        BianshenSlotSkillInfo skillinfo = null;
        if (m_lastSkillIndex != 0)
        {
            skillinfo = m_skillList[m_lastSkillIndex - 1];
        }
        else
        {
            skillinfo = m_skillList[0];
        }

        var timeinfo = skillinfo.timeinfo;
        var start = timeinfo.start;
        var end = timeinfo.end;
        float percent = 1;
        var totaltime = end - start;
        var passedtime = now - start;
        // Example: start 10, end 20, now 14 gives percent 0.4, a fill of 0.6 and the number 6. A
        // span of zero or less leaves percent at 1, so the fill is empty and no number shows.
        var cdnum = (int)(end - now);
        if (totaltime > 0)
        {
            percent = Mathf.Clamp01(passedtime / totaltime);
            m_numGo.text = cdnum > 0 ? cdnum.ToString() : "";
        }
        else
        {
            m_numGo.text = "";
        }

        m_totalcd.fillAmount = 1 - percent;
        mygui_ext.SetActive(m_totalcd, true);
        m_incd = cdnum > 0;
    }
    SkillBase NextSkill()
    {
        SkillBase skill;
        // Moves to the skill after the last-used one and wraps: with three skills, index 2 gives
        // the third, and index 3 or 0 gives the first.
        if (m_lastSkillIndex <= 0 || m_skillList.Count <= m_lastSkillIndex)
        {
            skill = m_skillList[0].baseinfo;
        }
        else
        {
            skill = m_skillList[m_lastSkillIndex].baseinfo;
        }
        
        return skill;
    }
    protected override void OnClick(string id)
    {
        if (id == "skillitem")
        {
            if (m_incd)
            {
                Log.LogError("没有可释放的邪神技能");
                return;
            }
            var skill = NextSkill();
            // Only skills with sort id 8 are cast from this bar; any other skill is logged and
            // ignored.
            if (skill.sort_id != 8)
            {
                Log.LogError("邪神技能 不该出现在技能栏中:{0}:{1}:{2}:{3}:{4}", skill.id, skill.title, skill.self_cool_msec, skill.play_cool_msec, skill.sort_id);
                return;
            }

            Log.LogError("释放邪神技能:{0}:{1}:{2}:{3}:{4}", skill.id, skill.title, skill.self_cool_msec, skill.play_cool_msec, skill.sort_id);
            PluginMM.mainRole.UseSkill(skill.id);
        }
    }
}
/// <summary>
/// Plain data holder that pairs a skill id and level with its SkillBase entry; the bar above stores
/// BianshenSlotSkillInfo instead.
/// </summary>
public class GoddessSkillInfo
{
    /// <summary>
    /// 技能id
    /// </summary>
    public int skillid;
    /// <summary>
    /// 等级
    /// </summary>
    public int level;
    public SkillBase baseinfo;
    public bool choose;
    public int pos;
}

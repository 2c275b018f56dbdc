/*
 * Shows the skill setup panel for a suit. On show it copies the suit info from BianshenOperPanel's
 * static fields, builds the skill list through BianshenUpLogic.GetSkillList, and fills up to three
 * SkillLine rows in the order given by rolesuitinfo.order_by. It then shows the details of the
 * selected row. Selecting another row updates m_curindex and redraws only the details. The button
 * passes the list, suit info and current row to BianshenSkillSelectPanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using mygui2;
using UnityEngine;
using entity;
using UnityEngine.UI;

public class BianshenSetLogic : UILogic
{

    private ulong gcid;
    GameObject m_skilllistGo;
    private Bianshen_suitinfo suitinfo;
    private List<BianshenSkillInfo> m_skilInfolList;
    /// <summary>
    /// 1-based number of the selected SkillLine row. OnShow does not reset it, so the previous
    /// selection carries over when the panel is shown again.
    /// </summary>
    private int m_curindex = 1;

    protected override void OnInit()
    {
        m_skilllistGo = FindChild("SkillPanel/Skilllist");
    }

    protected override void OnShow()
    {
        mygui_ext.SetText(FindChild("SkillPanel/Button/Text"), Lang.GetString("L1047"));
        // These are static fields read on every show, so BianshenOperPanel must set them before
        // this panel opens.
        this.gcid = BianshenOperPanel.gcid;
        this.suitinfo = BianshenOperPanel.suitinfo;
        updateview();
        
    }

    private void updateview()
    {
        List<int> openslots;
        GameObject item;
        GameObject icon;
        GameObject skillText;
        Toggle tog;
        int i;
        int skillIndex;
        BianshenSkillInfo skillInfo;
        SkillBase skillBase;
        GameObject panel;

        if (!this.Visible)
            return;

        m_skilInfolList = BianshenUpLogic.GetSkillList(suitinfo);
        // Each entry is a 1-based index into m_skilInfolList, one per open slot, in row order.
        openslots = suitinfo.rolesuitinfo.order_by;

        // With two or fewer open slots, row 3 is locked: its toggle is disabled and off, its icon
        // is hidden, its level text is cleared and its lock is shown.
        if (openslots.Count <= 2)
        {
            item = mygui_ext.FindChild(m_skilllistGo, "SkillLine" + 3);
            icon = mygui_ext.FindChild(item, "Icon");
            skillText = mygui_ext.FindChild(item, "Text");
            tog = item.GetComponent<Toggle>();
            tog.interactable = false;
            tog.isOn = false;
            icon.SetActive(false);
            mygui_ext.SetText(skillText, "");
            mygui_ext.FindChild(item, "Lock").SetActive(true);
        }

        for (i = 0; i < openslots.Count; i++)
        {
            skillIndex = openslots[i];
            // For example, order_by [2,1] puts m_skilInfolList[1] in row 1 and m_skilInfolList[0]
            // in row 2. The value of choose is a 1-based index into baseinfoList.
            skillInfo = m_skilInfolList[skillIndex - 1];
            skillBase = skillInfo.baseinfoList[skillInfo.choose - 1];
            item = mygui_ext.FindChild(m_skilllistGo, "SkillLine" + (i + 1));
            icon = mygui_ext.FindChild(item, "Icon");
            skillText = mygui_ext.FindChild(item, "Text");
            tog = item.GetComponent<Toggle>();

            // When a third slot is open, this undoes the locking that an earlier refresh may have
            // applied.
            if (i == 2)
            {
                icon.SetActive(true);
                mygui_ext.FindChild(item, "Lock").SetActive(false);
                tog.interactable = true;
            }
            tog.isOn = m_curindex == i + 1;

            mygui_ext.SetSprite(icon, "UI/icon/Skill/" + skillBase.picture);
            mygui_ext.SetText(skillText, "lv." + skillInfo.skill_level);
        }

        // skill1panel always shows the first skill with its first base info, whatever the order
        // and choose values are.
        skillInfo = m_skilInfolList[0];
        skillBase = skillInfo.baseinfoList[0];
        panel = FindChild("skill1panel");
        mygui_ext.SetSprite(mygui_ext.FindChild(panel, "Icon"), "UI/icon/Skill/" + skillBase.picture);
        mygui_ext.SetText(mygui_ext.FindChild(panel, "Text"), "lv." + skillInfo.skill_level);

        updateSkillInfo();
    }

    /// <summary>
    /// 更新技能信息
    /// </summary>
    private void updateSkillInfo()
    {
        List<int> openslots = suitinfo.rolesuitinfo.order_by;
        int choose_idx;
        BianshenSkillInfo skillinfo;
        SkillBase skillbase;
        GameObject skillinfo_go;
        SkillDetail skilldetail;
        int skillid;
        int curlevel;

        // m_curindex maps through order_by, so it must not exceed the number of open slots.
        choose_idx = openslots[m_curindex-1];
        skillinfo = m_skilInfolList[choose_idx - 1];
        skillbase = skillinfo.baseinfoList[skillinfo.choose - 1];
        skillid = skillbase.id;
        Log.LogInfo("skillid:{0}", new object[] { skillid });
        curlevel = skillinfo.skill_level;

        mygui_ext.SetText(FindChild("SkillName"), skillbase.title);
        skillinfo_go = FindChild("SkillDetail");
        mygui_ext.SetText(mygui_ext.FindChild(skillinfo_go, "introText"), skillbase.intro);

        // A level of zero or below clears both texts and skips the SkillDetailDict lookup.
        if (curlevel <= 0)
        {
            mygui_ext.SetText(mygui_ext.FindChild(skillinfo_go, "descText"), "");
            mygui_ext.SetText(mygui_ext.FindChild(skillinfo_go, "intro2Text"), "");
            return;
        }

        // The lookup is keyed by skill id and then by level.
        skilldetail = DB.SkillDetailDict[skillid][curlevel];
        mygui_ext.SetText(mygui_ext.FindChild(skillinfo_go, "descText"), SkillUtils.GetSkillDesc(skilldetail));
        mygui_ext.SetText(mygui_ext.FindChild(skillinfo_go, "intro2Text"), Lang.GetString("L1048", new object[] { skilldetail.intro2 }));
    }

    protected override void OnChange(string id)
    {
        if (id != "Mylist")
            return;
        string curlistid = ((ToggleGroup)m_skilllistGo.GetComponent<ToggleGroup>()).GetSelectedItem().name;
        // SplitInt takes the selected toggle's name and the "SkillLine" prefix used by updateview
        // to get the row number back.
        m_curindex = StringUtils2.SplitInt(curlistid, "SkillLine");
        updateSkillInfo();
    }

    protected override void OnClick(string id)
    {
        if (id != "Button")
            return;
        BianshenSkillSelectPanel.ShowPanel(m_skilInfolList, suitinfo, m_curindex);
    }
}

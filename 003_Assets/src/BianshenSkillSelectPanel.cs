using System;
using System.Collections.Generic;
using UnityEngine;
using mygui2;

public class BianshenSkillSelectPanel : MyPanel2
{
    /// <summary>
    /// Skill entries in display order; the entry at index i has order value i+1, and index 0 is
    /// never offered for selection.
    /// </summary>
    public List<BianshenSkillInfo> skilInfolList;
    public Bianshen_suitinfo suitinfo;
    public int curpos;
    /// <summary>
    /// Order value of the skill now in slot curpos; ShowPanel sets it before Show, so the list can
    /// leave that skill out and the click handler can swap it.
    /// </summary>
    private int curorder;

    private UnityEngine.UI.List m_itemlist;

    protected override void OnInit()
    {
        m_itemlist = FindChild("skilllist").GetComponent<UnityEngine.UI.List>();
    }
    protected override void OnShow()
    {
        updateview();
    }

    void updateview()
    {
        if (!Visible)
            return;
        m_itemlist.RemoveAllItems();
        // Only skills other than the current one with a level above zero are listed.
        List < BianshenSkillSelect > infolist = new List<BianshenSkillSelect>();
        for (int i = 1; i < skilInfolList.Count; i++)
        {
            if (i + 1 == curorder)
                continue;
            BianshenSkillInfo info = skilInfolList[i];
            var baseinfo = info.baseinfoList[info.choose - 1];
            if (info.skill_level <= 0)
                continue;
            BianshenSkillSelect skillsel = new BianshenSkillSelect();
            skillsel.skillpos = getSkillPos(i + 1); //因为第一个是觉醒技能 所以从位置2开始算
            skillsel.baseinfo = baseinfo;
            skillsel.skillinfo = info;
            skillsel.skillorderby = i + 1;
            infolist.Add(skillsel);
        }
        // Skills not in order_by get position 0, so they sort ahead of slotted ones in ascending
        // slot order.
        infolist.Sort((x, y) => x.skillpos - y.skillpos);
        for (int i = 0; i < infolist.Count; i++)
        {
            var a = infolist[i];
            var o = m_itemlist.AddItem();
            o.FindChild("icon").SetSprite("UI/com_icon/icon_skill/" + a.baseinfo.picture);
            o.FindChild("level").SetText("Lv." + a.skillinfo.skill_level);
            o.FindChild("name").SetText(a.baseinfo.title);
            o.FindChild("des").SetText(a.baseinfo.intro);
            o.FindChild("skill").SetData(a.skillinfo);
            if (a.skillpos == 0)
            {
                o.FindChild("stat").SetText("");
            }
            else
            {
                o.FindChild("stat").SetText(Lang.GetString("xdlb_bsjn_can_choose", a.skillpos));
            }
            // OnClick parses this suffix back into the chosen skill's order value.
            o.name = "skill_" + a.skillorderby;
        }
    }
    /// <summary>
    /// 获得技能位置
    /// </summary>
    /// <param name="orderby">该技能的优先级</param>
    /// <returns>返回该技能的安装位置</returns>
    int getSkillPos(int orderby)
    {
        List<int> liorder = suitinfo.rolesuitinfo.order_by;
        int i = 0;
        while (i < liorder.Count)
        {
            if (liorder[i] == orderby)
            {
                return i + 1;
            }
            i++;
        }
        return 0;
    }
    /// <summary>
    /// 通过位置获取
    /// </summary>
    int GetSkillOrder(int pos)
    {
        List<int> li = suitinfo.rolesuitinfo.order_by;
        // Offset by two, so pos 2 reads order_by[0].
        return li[pos - 2];
    }
    protected override void OnClick(string id)
    {
        if(id == "skill")
        {
            int orginal = StringUtils2.SplitInt(_cur_sender.transform.parent.name, "skill_");
            List<int> liold = suitinfo.rolesuitinfo.order_by;
            List<int> linew = new List<int>();
            // Swaps the two order values: with order_by [3,5,2] and curorder 5, picking 2 gives
            // [3,2,5]; picking 4, which has no slot, gives [3,4,2].
            for (int i = 0; i < liold.Count; i++)
            {
                if (liold[i] == curorder)
                {
                    linew.Add(orginal);
                }
                else if (liold[i] == orginal)
                {
                    linew.Add(curorder);
                }
                else
                {
                    linew.Add(liold[i]);
                }
            }
            //发送协议
            PluginMM.bianshen.model.SendChangeOrder(suitinfo.suit_id, linew);
            base.Hide();
        }
    }
    public static BianshenSkillSelectPanel ShowPanel(List<BianshenSkillInfo> skilllist, Bianshen_suitinfo suitinfo, int curpos)
    {
        BianshenSkillSelectPanel panel = new BianshenSkillSelectPanel();
        panel.skilInfolList = skilllist;
        List<int> li = suitinfo.rolesuitinfo.order_by;
        panel.suitinfo = suitinfo;
        panel.curpos = curpos;
        // curpos is 1-based, so slot 1 reads order_by[0].
        panel.curorder = li[curpos -1]; 
        // Fields must be set before this call, because OnShow builds the list from them
        // immediately.
        panel.Show();
        return panel;
    }
}

/*
 * Drives the gang skill list view. When it is shown, or when the skill model raises its update
 * event while visible, it reads the gang and member info and fills one list row per skill base
 * record with icon, level, cost and effect text. It also shows the member's job bonus as a
 * percent. Clicking a row's upgrade button checks the role's silver against that skill's upgrade
 * cost, then either opens an item-get view or sends the upgrade request.
 */
using System;
using entity;
using mygui2;

using UnityEngine;
using UnityEngine.UI;

public class GangSkillLogic : UILogic
{
    UnityEngine.UI.List m_listGo;

    Gang m_ganginfo;

    GangMember m_myganginfo;


    protected override void OnInit()
    {
        m_listGo = FindChild("gang_skill_list", false, true).GetComponent<List>();
        // Unsubscribed in OnTerm, so updataView runs on every model update in between; it returns
        // early while hidden.
        PluginMM.gangskill.model.OnUpdateSkill += updataView;
    }

    protected override void OnTerm()
    {
        PluginMM.gangskill.model.OnUpdateSkill -= updataView;
    }

    protected override void OnShow()
    {
        //帮派等级帮派职务刷新
        updataView();

    }

    protected override void OnHide()
    {
        GangSkillModel model = PluginMM.gangskill.model;
        // The notify flag is cleared only when skill_notify is set; otherwise hiding changes
        // nothing.
        if (!model.skill_notify)
            return;
        model.ShowNotifyFlag = false;
        model.updateNotify();
    }



    private void updateItem(GameObject item, GangSkillBase skillinfo)
    {
        if (skillinfo == null)
            return;
        GangSkill myGangSkill = PluginMM.gangskill.model.GetGangSkillinfoByid((int) skillinfo.id);

        mygui_ext.SetRawImage(mygui_ext.FindChild(item, "gang_skillicon/itemicon", false, true), skillinfo.res_id.ToString());
        mygui_ext.SetText(mygui_ext.FindChild(item, "gang_skillname", false, true), skillinfo.title);

        GameObject skillbutton = mygui_ext.FindChild(item, "gang_skill_clickbtn", false, true);

        Text level = mygui_ext.FindChild(item, "gang_skillevel", false, true).GetComponent<Text>();

        // The shown cap is the gang level, limited to 300: gang level 350 shows "x/300", gang
        // level 120 shows "x/120".
        if (m_ganginfo.level >= 300)
            mygui_ext.SetText(level, myGangSkill.level + "/" + 300);
        else
            mygui_ext.SetText(level, myGangSkill.level + "/" + m_ganginfo.level);

        // Upgrading is allowed only below the gang level: a level-5 skill in a level-5 gang gets a
        // disabled button.
        if (myGangSkill.level < m_ganginfo.level)
            skillbutton.GetComponent<Button>().interactable = true;
        else
            skillbutton.GetComponent<Button>().interactable = false;

        int needsilver = myGangSkill.upgrade_silver;

        Text need_silver = mygui_ext.FindChild(item, "gang_skillsilver", false, true).GetComponent<Text>();
        mygui_ext.SetText(need_silver, needsilver.ToString());

        // At level 300 or more the button is hidden and the max marker shown instead.
        if (myGangSkill.level < 300)
        {
            mygui_ext.FindChild(item, "upgrade_max", false, true).SetActive(false);
            skillbutton.SetActive(true);
        }
        else
        {
            mygui_ext.FindChild(item, "upgrade_max", false, true).SetActive(true);
            skillbutton.SetActive(false);
        }

        string addName = GangUtil.GetAddAttribName(skillinfo.effect_type);
        string addValue = GangUtil.GetAttribValue(myGangSkill.base_effect_values, skillinfo.effect_type);
        string leveladd = GangUtil.GetLevelAttribAdd(skillinfo.effect_type);
        // Job 1 uses texts with no job bonus. Other jobs index jobSkillAdd with gang_job - 1, so
        // job 2 reads element 1.
        if (m_myganginfo.gang_job != 1)
        {
            string gangJobAdd = GangUtil.GetAttribValue(myGangSkill.job_effect_values, skillinfo.effect_type);
            string gangJobValue = GangUtil.GetLeveljobAdd(skillinfo.effect_type,
                PluginMM.gangskill.model.jobSkillAdd[m_myganginfo.gang_job - 1]);
            // Level 0 uses the "_zero" texts, which leave out the current base and job values.
            if (myGangSkill.level != 0)
                mygui_ext.SetText(mygui_ext.FindChild(item, "gang_skillvalue", false, true),
                    Lang.GetString("gang_ui_longli", addName, addValue, gangJobAdd, addName, leveladd,
                        gangJobValue));
            else
                mygui_ext.SetText(mygui_ext.FindChild(item, "gang_skillvalue", false, true),
                    Lang.GetString("gang_ui_longli_zero", addName, leveladd, gangJobValue));
        }
        else
        {
            if (myGangSkill.level != 0)
                mygui_ext.SetText(mygui_ext.FindChild(item, "gang_skillvalue", false, true),
                    Lang.GetString("gang_ui_zhiye", addName, addValue, addName, leveladd));
            else
                mygui_ext.SetText(mygui_ext.FindChild(item, "gang_skillvalue", false, true),
                    Lang.GetString("gang_ui_zhiye_zero", addName, leveladd));
        }
        //button的数据也要更新
        mygui_ext.SetData(skillbutton, skillinfo);
    }

    private void updataView()
    {
        if (!Visible)
            return;

        // Cached in fields because updateItem reads both for every row, so they must be set before
        // UpdateItems runs.
        m_ganginfo = PluginMM.gang.model.GangInfo;

        m_myganginfo = PluginMM.gang.model.RoleGangInfo;

        System.Collections.Generic.List<GangSkill> list = PluginMM.gangskill.model.GangSkillInfo;
        // With no skill info the rows are cleared instead of built, since each row looks up its
        // skill record in this list.
        if (list.Count == 0)
        {
            m_listGo.RemoveAllItems(false);
            return;
        }

        // Builds one row per DB.GangSkillBaseList entry, calling updateItem for each.
        m_listGo.UpdateItems<GangSkillBase>(DB.GangSkillBaseList, updateItem, 1);

        //帮派等级
        FindChild("upgradeReoulst/level", false, true).SetActive(true);

        //帮派职业
        string jobName = Lang.GetString("job" + m_myganginfo.gang_job);

        // The bonus is shown as a percent of base: a jobSkillAdd of 0.2 gives (0.2 + 1) * 100 =
        // 120.
        int jobAdd =
            Convert.ToInt32((PluginMM.gangskill.model.jobSkillAdd[m_myganginfo.gang_job - 1] + 1f) * 100);

        mygui_ext.SetTextByArgs(FindChild("upgradeReoulst/level", false, true), jobName , jobAdd);
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "upgrade_silver_help":
                CommonHelpPanel.ShowHelp(Lang.GetString("gang_ui_yingbijianshao"), TextAnchor.UpperLeft);
                break;
            case "gang_skill_clickbtn":
                // _cur_sender is the clicked button, whose data updateItem attached with SetData.
                object go = mygui_ext.GetData(_cur_sender);
                if (go == null)
                    break;
                GangSkillBase baseInfo = go as GangSkillBase;
                if (baseInfo == null)
                    break;
                GangSkill item = PluginMM.gangskill.model.GetGangSkillinfoByid((int) baseInfo.id);
                int needSilver = item.upgrade_silver;
                // Not enough silver, e.g. 500 against a cost of 800, opens the item-get view and
                // sends no request.
                if (PluginMM.role.model.role.silver < needSilver)
                {
                    PluginMM.packageControl.ShowItemGet(89000002);
                    return;
                }
                PluginMM.gangskill.model.SendUpgradeSkill((int) baseInfo.id);
                break;
        }
    }

}

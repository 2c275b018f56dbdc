/*
 * Shows a gang battle's final standings: a middle list with one row per camp and a left list of
 * ranked players, both rebuilt from PluginMM.gangbattlenew.model when the panel is shown or the
 * model raises its score events. OnInit finds the lists and subscribes to those events, and OnTerm
 * unsubscribes. When the player's own score rises, a fly effect travels from the main role's head
 * to the player's camp row, and a task then shows the gain there with a tween.
 */
using mygui2;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GangFinalScorePanel : MyPanel2
{
    UnityEngine.UI.List m_list;
    GameObject m_myrank;
    GameObject m_shengjianGo;
    UnityEngine.UI.List m_ranklist;

    /// <summary>
    /// While hidden this does nothing. Otherwise it rebuilds the rows first, so the row named
    /// "camp_section_mine" exists before it is looked up. A gain of zero or less only refreshes.
    /// </summary>
    void onMyScoreUpdate(int addscore)
    {
        if (!Visible)
        {
            return;
        }
        updateview();
        if (addscore <= 0)
        {
            return;
        }
        var start_pos = PluginMM.mainRole.GetMainRole().HeadPos;
        var itemGo = m_list.gameObject.FindChild("camp_section_mine", false, true);
        if (itemGo == null)
        {
            return;
        }
        // Runs when the fly effect ends and starts the gain animation as a task named
        // "flyendtask".
        Action complete = delegate ()
        {
            StartTask("flyendtask", _addscore(itemGo, addscore));
        };
        PluginMM.mainui.prop_change_panel.PlayFlyEffect(start_pos, itemGo.FindChild("total_score", false, true).transform, complete);
    }

    IEnumerator _addscore(GameObject fatheritem,int addscore) {
        var addscoreGo = fatheritem.FindChild("addscore",false,true);
        // Clears the gain text when the task leaves, so the label does not keep showing the old
        // gain.
        Task.SetLeave(() => mygui_ext.SetText(addscoreGo, ""));
        mygui_ext.SetText(addscoreGo, string.Format("[green]got score [{0}] [endoffont]", addscore));
        yield return Task.Call(TweenUtils.PlaySin(addscoreGo.transform, 1.8f, 1f));
    }

    protected override void OnInit()
    {
        m_list = FindChild("RightCn/Image/General_Panle_New/Mid/item_list", false, true).GetComponent<UnityEngine.UI.List>();
        m_ranklist = FindChild("RightCn/Image/General_Panle_New/Left/item_list", false, true).GetComponent<UnityEngine.UI.List>();
        m_shengjianGo = FindChild("RightCn/Image/General_Panle_New/Mid/promoteimg", false, true);
        m_shengjianGo.SetActive(false);
        // Removed again in OnTerm, so the model does not keep calling a terminated panel.
        PluginMM.gangbattlenew.model.OnBattleMyScoreUpdate += onMyScoreUpdate;
        PluginMM.gangbattlenew.model.OnBattleScoreUpdate += updateview;
    }

    protected override void OnTerm()
    {
        PluginMM.gangbattlenew.model.OnBattleMyScoreUpdate -= onMyScoreUpdate;
        PluginMM.gangbattlenew.model.OnBattleScoreUpdate -= updateview;
    }

    protected override void OnShow()
    {
        updateview();
    }

    void updateview() {
        if (!Visible)
        {
            return;
        }
        // Every refresh clears the old rows and builds them again from the model.
        m_list.RemoveAllItems(false);
        var model = PluginMM.gangbattlenew.model;
        var camplist = model.camplist ;
        if(camplist == null) {
            Log.LogError("can't find camplist!");
            return;
        }
        // The sum of every camp's score is the denominator for the player's own camp percentage.
        var total_score = 0;
        for (int i = 0; i < camplist.Count; i++)
        {
            total_score += camplist[i].total_score;
        }
        for (int i = 0; i < camplist.Count; i++)
        {            
            GameObject go = m_list.AddItem();
            var item = camplist[i];
            go.FindChild("label_camp_title",false,true).SetText( item.gang_title);
            go.FindChild("addscore", false, true).SetText("");
            go.FindChild("total_score", false, true).SetText(item.total_score.ToString());
            // Other camps get white text and the plain score. The player's camp is green and gets
            // the row name that onMyScoreUpdate searches for.
            if (item.camp != model.my_gameinfo.camp)
            {
                mygui_ext.SetChildsColor(go, TextStyleUtils.GetColor(TextStyleId.WHITE));
                go.name = "camp_section";
                go.FindChild("total_score", false, true).SetText(item.total_score.ToString());
            }
            else
            {
                mygui_ext.SetChildsColor(go, TextStyleUtils.GetColor(TextStyleId.GREEN));
                go.name = "camp_section_mine";
                // For example, an own score of 30 out of a total of 120 gives 25. The cast
                // truncates, and a total of 0 yields 0 instead of dividing by zero.
                var score_percent = total_score > 0 ? (int)(((float)item.total_score/ total_score)*100) : 0;
                go.FindChild("total_score", false,true).SetText(string.Format("{0}\n {1}%", item.total_score, score_percent));
            }
        }
        // Fills the label with the player's own stream_score and rank through a localized format.
        mygui_ext.SetText(FindChild("RightCn/Image/General_Panle_New/Left/myrank", false, true), Lang.GetString("gangbattle_myrank", new object[] { model.my_gameinfo.stream_score, model.my_gameinfo.rank }));
        m_ranklist.RemoveAllItems(false);
        // A null ranklist leaves the rank list empty, while the camp rows stay as built.
        if(model.ranklist == null) {
            Log.LogError("ranklist is null");
            return;
        }
        for (int i = 0; i < model.ranklist.Count; i++)
        {
            GameObject go = m_ranklist.AddItem();
            var l = model.ranklist[i];
            go.FindChild("point", false, true).SetText(l.stream_score.ToString());
            go.FindChild("number", false, true).SetText(l.rank.ToString());
            go.FindChild("player_name", false, true).SetText(l.nick.ToString());
        }
    }
    protected override void OnClick(string id)
    {

    }
}

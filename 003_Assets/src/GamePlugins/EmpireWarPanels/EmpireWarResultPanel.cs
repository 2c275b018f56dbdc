/*
 * Shows the result of an empire war from the shared EmpireWarModel. Each side gets a win or loss
 * sprite, its camp score and a list of players ranked by score. OnInit caches the model, and
 * OnShow rebuilds the whole display from it before playing the panel animation. The leave button
 * and the back key both call the scene's LeaveCurrentBehaviour, and hiding the panel triggers a
 * rating check.
 */
using System;
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class EmpireWarResultPanel : mygui2.MyPanel2
{
    /// <summary>
    /// Set in OnInit and read by UpdateUI and OnInitItem, so it is null until OnInit has run.
    /// </summary>
    private EmpireWarModel _model;
    protected override void OnInit()
    {
        base.OnInit();
        this._model = PluginMM.empire.model;
    }

    protected override void OnShow()
    {
        // The two children are turned off while UpdateUI fills them and turned on again
        // afterwards, so they are reactivated with their new contents before PlayAnim starts.
        this.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(658228), false);
        this.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(658264), false);
        this.UpdateUI();
        this.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(658228), true);
        this.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(658264), true);
        base.PlayAnim(null, null);
    }

    protected override void OnHide()
    {
        // Asks the rating plugin to check its event using the one-element array {2}.
        PluginMM.rating.CheckRateEvent(new int[] { 2 });
    }

    private void UpdateUI()
    {
        GameObject myEmpire = this.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(658302), false, true);
        GameObject otherEmpire = this.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(658326), false, true);
        // Only WinCamp equal to SelfCamp counts as a win for the player's side, and the two
        // sprites swap in that case. Any other WinCamp value gives the player's side the second
        // sprite.
        if (this._model.WinCamp == this._model.SelfCamp)
        {
            mygui_ext.SetSprite(myEmpire.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24076), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(263074));
            mygui_ext.SetSprite(otherEmpire.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24076), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(263114));
        }
        else
        {
            mygui_ext.SetSprite(myEmpire.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24076), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(263114));
            mygui_ext.SetSprite(otherEmpire.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24076), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(263074));
        }
        UnityEngine.UI.List list = this.FindChild<UnityEngine.UI.List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(658352), false, true);
        UnityEngine.UI.List list2 = this.FindChild<UnityEngine.UI.List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(658398), false, true);
        // Entries are sorted by camp: the one matching SelfCamp fills the player's side, and every
        // other camp writes into the opposing side. If more than one other camp is present, the
        // last one processed sets that score and list.
        foreach(PackDaojianjue.daojj_result current in this._model.Detail_result)
        {
            if(current.camp == this._model.SelfCamp)
            {
                mygui_ext.SetText(myEmpire, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), current.score.ToString());
                // The sort runs in place on the model's list, so the model keeps the new order
                // after the panel closes.
                current.ranked_result.Sort(_SortObj);
                list.UpdateItems<PackDaojianjue.daojj_ch_result>(current.ranked_result, this.OnInitItem, 0);
            }
            else
            {
                mygui_ext.SetText(otherEmpire, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), current.score.ToString());
                current.ranked_result.Sort(_SortObj);
                list2.UpdateItems<PackDaojianjue.daojj_ch_result>(current.ranked_result, this.OnInitItem, 0);
            }
        }
    }

    /// <summary>
    /// Comparison that puts higher scores first. Scores 120 and 80 give num = 40 and return -1, 80
    /// and 120 return 1, and equal scores return 0, which leaves their order to the sort.
    /// </summary>
    private static int _SortObj(object a, object b)
    {
        PackDaojianjue.daojj_ch_result daojjChResult = (PackDaojianjue.daojj_ch_result)a;
        PackDaojianjue.daojj_ch_result daojjChResult2 = (PackDaojianjue.daojj_ch_result)b;
        int num = daojjChResult.score - daojjChResult2.score;
        bool flag = num > 0;
        int result;
        if (flag)
        {
            result = -1;
        }
        else
        {
            bool flag2 = num < 0;
            if(flag2)
            {
                result = 1;
            }
            else
            {
                result = 0;
            }
        }
        return result;
    }

    /// <summary>
    /// Fills one ranking row from a result: the icon named by
    /// EntityUtils.GetProfIconName(info.prof), the nickname, the score, kill_boss_num,
    /// total_kill_cnt and max_cont_kill. Each value goes into the child found by a looked-up id.
    /// </summary>
    private void OnInitItem(GameObject item, PackDaojianjue.daojj_ch_result info)
    {
        item.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378)).SetSprite(EntityUtils.GetProfIconName(info.prof));
        item.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962)).SetText(info.nick);
        item.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020)).SetText(info.score.ToString());
        item.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(330940)).SetText(info.kill_boss_num.ToString());
        item.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(658446)).SetText(info.total_kill_cnt.ToString());
        item.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(658458)).SetText(info.max_cont_kill.ToString());
        if(info.camp == this._model.SelfCamp)
        {
            item.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962)).SetTextAndStyle(info.nick, (UnityEngine.UI.TextStyleId)301);
        }
        else
        {
            item.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962)).SetTextAndStyle(info.nick, (UnityEngine.UI.TextStyleId)301);
        }
    }

    /// <summary>
    /// The two ids are checked separately. The first leaves the current scene behaviour without
    /// hiding the panel here, and the second opens a new help panel on top.
    /// </summary>
    protected override void OnClick(string id)
    {
        if(id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(270536))
        {
            PluginMM.scene.LeaveCurrentBehaviour();
        }
        if(id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232954))
        {
            EmpireHelp2Panel.ShowHelp();
        }
    }

    /// <summary>
    /// Acts like the leave button, and returns true to report the back press as handled.
    /// </summary>
    public override bool OnPressBack()
    {
        PluginMM.scene.LeaveCurrentBehaviour();
        return true;
    }
}

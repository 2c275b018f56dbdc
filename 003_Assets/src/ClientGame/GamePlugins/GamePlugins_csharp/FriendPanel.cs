/*
 * Drives a tabbed social panel. On show it requests lover info. Whenever the lovers model raises
 * its update event while the panel is visible, it recomputes which tabs appear. Tab visibility
 * combines function-open checks with marriage status and whether the player has any genes. The tab
 * strip is set up only when the "friends_list" component initializes, selecting the static
 * SelectPageid. Red-dot flags on the friend button follow whether the flag list is non-empty.
 */
using System.Collections.Generic;
using UnityEngine;
using entity;
using mygui2;

public class FriendPanel : MyPanel2
{
    private FriendLogic m_friend;
    private LoversLogic m_lovers;
    private MoneyBarLogic m_moneybar;
    private MatchEggLogic m_egg; //寻缘情侣名片
    private LoverRingLogic m_ringlogic;      //情侣名片
    private JiaZuLogic m_jiazu;//家族
    private GeneLogic m_gene;//基因
    private GeneDevelopLogic m_genedevelop;//基因开发
    /// <summary>
    /// Static, so every instance shares one remembered tab id, applied to the toggle group in
    /// OnInitComp.
    /// </summary>
    static public string SelectPageid= "gene";

    private void updatemenu()
    {
        // Hidden panels skip the refresh; OnShow refreshes the gene tabs itself.
        if(this.Visible)
        {
            updateRringMenu();
            UpdateGeneMenu();
        }
    }
    static public bool IsFuncOpenForArea(int id,bool is_show_tip=false)
    {
        // Returns true for any id, so is_show_tip has no effect here.
        return true;//不判断任务Boss开放
    }

    void updateRringMenu()
    {
        if(!PluginMM.func_open.IsFuncOpen(147))
        {
            this.SetActive("lover_ring", false);
        }
        else
        {
            // The "lover_ring" tab appears only when function 147 is open and the player is
            // married.
            this.SetActive("lover_ring", PluginMM.loverring.model.isMarried());
        }
    }

    protected override void OnInitComp(string id)
    {
        if(id != "friends_list")
        {
            return;
        }
        SetFuncOpen("jiazu",100);
        SetFuncOpen("lovers",130);
        this.SetFuncOpen("functionopen",255);
        this.SetActive("agex_ba_lovers_ui", false);
        updateRringMenu();
        (_cur_sender as UnityEngine.UI.ToggleGroup).SelectItemById(SelectPageid);
    }

    protected override void OnInit()
    {
        m_moneybar.MoneyMask=MoneyMask.BUY_FLOWER | MoneyMask.DIAMOND;//宝石 情侣花
        // Subscribed here and removed in OnTerm so a terminated panel no longer receives lover
        // updates.
        PluginMM.lovers.model.LoversInfoUpEvent += updatemenu;
    }

    protected override void OnTerm()
    {
        PluginMM.lovers.model.LoversInfoUpEvent -= updatemenu;
    }

    protected override void OnShow()
    {

        // The ring tab is refreshed when LoversInfoUpEvent fires, not here.
        PluginMM.lovers.model.SendGetLoversInfo();

        UpdateGeneMenu();
    }

    void UpdateGeneMenu()
    {
        bool visibel;
        // Missing gene info hides the tabs; otherwise they need at least one gene and function 263
        // open, and "ability_ui" and "jiance" share the result.
        if(PluginMM.gene.model._Genes_Info == null)
        {
            visibel = false;
        }
        else
        {
            visibel = PluginMM.gene.model._Genes_Info.ch_gene.genes.Count != 0;
        }
        if(visibel)
        {
            visibel = PluginMM.func_open.IsFuncOpen(263);
        }
        this.SetActive("ability_ui", visibel);
        this.SetActive("jiance", visibel);
    }

    protected override void OnPreChange(string id)
    {
        base.OnPreChange(id);
    }

    protected override void OnClick(string id)
    {
    }

    protected override void ModifyFlags(List<FlagInfo> list)
    {
        string btn_id = "friend_btn";
        // Any non-empty list puts a red dot on "friend_btn"; a null or empty list removes it.
        if(list != null && list.Count > 0)
        {
            UILogic.AddFlag(btn_id,FlagType.RedDot,null,false,-17,-17);
        }
        else
        {
            UILogic.RemoveFlag(btn_id);
        }
    }

    static public void AddLeftFlags(string btn_id,bool add)
    {
        // The tag is a concatenation, e.g. btn_id "_gift" gives "friend_btn_gift", so each left
        // button gets its own dot.
        string point_tag = "friend_btn" + btn_id;
        if(add == false)    
        {
            UILogic.RemoveFlag(point_tag);
        }
        else
        {
            UILogic.AddFlag(point_tag,FlagType.RedDot,null,false,-14,-19);
        }
    }
}

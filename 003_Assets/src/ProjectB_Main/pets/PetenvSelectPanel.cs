/*
 * Shows the caller-supplied pet equipment entries in alllist as a sorted list and reports the
 * picked entry through callback. Each show, and each equipment update while visible, clears the
 * list, sorts alllist in place and rebuilds one row per entry. A row gets an icon, star and score
 * marks, power text and the owning pet's nickname. Clicking a row's equipbox sends its ids to
 * callback and hides the panel, so callback must be set before any click.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class PetenvSelectPanel : MyPanel2
{
    private List m_itemlist;
    private GameObject m_emptyGo;

    public List<PetenvSelectInfo> alllist;

    /// <summary>
    /// Receives the base id, then ch_info's id when present or ch_equipid otherwise.
    /// </summary>
    public Action<int, int> callback;

    protected override void OnInit()
    {
        m_itemlist = FindChild("mask/itemlist", false, true).GetComponent<List>();
        m_emptyGo = FindChild("emptyobj", false, true);
    }

    private void updateEquipInfo(entity.ChEquip info)
    {
        if (Visible)
        {
            updateview();
        }
    }

    protected override void OnShow()
    {
        updateview();
    }

    /// <summary>
    /// Entries without petbase come first, then higher quality, then higher pet_evo score (missing
    /// ch_info counts as 0), then lower ch_equipid. For example, a score of 120 against 90 gives 90
    /// - 120 = -30, so the 120 entry goes first.
    /// </summary>
    private int sortitem(PetenvSelectInfo a, PetenvSelectInfo b)
    {
        int diff = 0;
        if (a.petbase == null && b.petbase != null)
        {
            diff = -1;
        }
        else if (a.petbase != null && b.petbase == null)
        {
            diff = 1;
        }
        else if (a.base_info.quality != b.base_info.quality)
        {
            diff = b.base_info.quality - a.base_info.quality;
        }
        else
        {
            int score_a = 0;
            int score_b = 0;
            if (a.ch_info != null)
            {
                score_a = a.ch_info.pet_evo.score;
            }
            if (b.ch_info != null)
            {
                score_b = b.ch_info.pet_evo.score;
            }
            if (score_a == score_b)
            {
                diff = a.ch_equipid - b.ch_equipid;
            }
            else
            {
                diff = score_b - score_a;
            }
        }
        return diff;
    }

    private void updateview()
    {
        if (!Visible)
        {
            return;
        }
        m_itemlist.RemoveAllItems(false);
        // The placeholder stays on when alllist is null or empty.
        m_emptyGo.SetActive(true);
        if (alllist == null || alllist.Count == 0)
        {
            return;
        }
        // This line is only reached with a non-empty list, so it hides the placeholder.
        m_emptyGo.SetActive(alllist.Count == 0);
        alllist.Sort(sortitem);
        for (int i = 0; i < alllist.Count; i++)
        {
            PetenvSelectInfo selinfo = alllist[i];
            GameObject go = m_itemlist.AddItem();
            // Stores the entry on the equipbox so OnClick can read it back from _cur_sender.
            go.FindChild("equipbox", false, true).SetData(selinfo);
            go.FindChild("name_txt", false, true).SetEquipTitle(selinfo.base_info);
            GameObject equipbox = go.FindChild("equipbox", false, true);
            equipbox.SetEquipBoxNoTips(selinfo.base_info.id, 0, 0, 2, true);
            if (selinfo.ch_info != null)
            {
                PetenvUtils.SetStartLevel(equipbox, selinfo.ch_info.pet_evo.star);
                PetenvUtils.SetScoreLevel(equipbox, selinfo.ch_info.pet_evo.score);
                go.FindChild("power_txt", false, true).SetText(Lang.GetString("262613", selinfo.ch_info.fight_capacity, selinfo.ch_info.pet_evo.score));
            }
            else
            {
                Log.LogError("petbase!me!", selinfo.base_info.id);
            }
            if (selinfo.petbase != null)
            {
                go.FindChild("state_txt", false, true).SetText(Lang.GetString("103556", selinfo.petbase.nick));
            }
            else
            {
                go.FindChild("state_txt", false, true).SetText("");
            }
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "equipbox")
        {
            PetenvSelectInfo data = _cur_sender.GetData() as PetenvSelectInfo;
            callback(data.base_info.id, data.ch_info != null ? data.ch_info.id : data.ch_equipid);
            Hide();
        }
    }
}

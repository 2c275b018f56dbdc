/*
 * Shares the selected suit's gcid and suitinfo through static fields that other logic reads. When
 * shown, it counts the unlocked skill levels after index 0 and shows the second skill info element
 * only if at least two are unlocked and function 311 is open.
 */
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using entity;
using UnityEngine.UI;

public class BianshenOperPanel : MyPanel2
{

    /// <summary>
    /// BianshenSetLogic.OnShow copies this value and suitinfo, so both must be set before that view
    /// is shown.
    /// </summary>
    public static ulong gcid;
    public static Bianshen_suitinfo suitinfo;

    BianshenSetLogic setlogic;
    BianshenUpLogic uplogic;

    protected override void OnInit()
    {
    }

    protected override void OnInitComp(string id)
    {
        if (id != "Tablist")
            return;
        (_cur_sender as ToggleGroup).SelectItemById("Tab1");
    }

    protected override void OnShow()
    {
        updateview();
    }

    private void updateview()
    {
        int slotnum = 0;
        List<int> skillLevels;
        bool islock;
        if (!this.Visible)
            return;
        skillLevels = suitinfo.rolesuitinfo.skill_levels;
        // Starts at 1, so level 0 never counts toward slotnum; levels of zero or below count as
        // locked.
        for (int i = 1; i < skillLevels.Count; i++)
        {
            islock = skillLevels[i] <= 0;
            if (!islock)
            {
                slotnum++;
            }
        }
        base.SetActive("Skillinfo" + 2, slotnum >= 2 && PluginMM.func_open.IsFuncOpen(311));
    }

    protected override void OnClick(string id)
    {

    }
}

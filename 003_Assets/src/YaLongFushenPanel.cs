/*
 * Shows the current fighting pet and up to four yalong possession slots, refreshing whenever the
 * yalong model raises EventFushen while the panel is visible. OnShow subscribes UpdateUI and draws
 * once, and OnHide unsubscribes. UpdateUI hides slots beyond the possess list and passes each
 * remaining entry to UpdateItem, which draws it as filled, open but empty, or locked. Clicking a
 * filled or unlocked slot opens a YalongSelPanel for that entry.
 */
using entity;
using mygui2;
using PackYalong;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class YaLongFushenPanel : MyPanel2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        // A new delegate for the same method compares equal, so the matching removal in OnHide
        // detaches this handler.
        PluginMM.yalong.model.EventFushen += new Action(this.UpdateUI);
        this.UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
        PluginMM.yalong.model.EventFushen -= new Action(this.UpdateUI);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateUI()
    {
        List<Possess> fushenList = PluginMM.yalong.model.YalongInfo.possess;
        PetUIExt.SetPetBoxUI(base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(203444), false, true), PluginMM.pet.model.GetFightPet(true), false, false, 0ul);
        // Slot objects are named by a shared prefix plus a 1-based index, so with two entries
        // slots 1 and 2 show list items 0 and 1, and slots 3 and 4 are hidden.
        for (int index = 1; index <= 4; index++)
        {
            GameObject item = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(155124) + index.ToString(), false, true);
            if (fushenList.Count < index)
            {
                item.SetActive(false);
            }
            else
            {
                item.SetActive(true);
                Possess fushen = fushenList[index - 1];
                this.UpdateItem(item, fushen);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateItem(GameObject item, Possess fushen)
    {
        // The better-option marker is set before the state branches, so it applies to filled and
        // empty slots alike.
        mygui_ext.SetActive(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(343780), PluginMM.yalong.HasBetterFushen(fushen), true);
        // Stores the entry on the slot object so OnClick can read it back from the clicked sender.
        mygui_ext.SetData(item, fushen);
        // A nonzero id marks a filled slot; the owned yalong is found by id, then its base record
        // by yalong_id for image, border quality and level text.
        if (fushen.id != 0)
        {
            mygui_ext.SetActive(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378), true, true);
            ChYalong yl = PluginMM.yalong.model.GetYalong(fushen.id);
            YalongBase base2 = DB.YalongBaseMap[yl.yalong_id];
            mygui_ext.SetRawImage(mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378), false, true), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217390), base2.res_id));
            mygui_ext.SetSprite(mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(221520), false, true), GetBorder(base2.quality));
            mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286400), fushen.level));
            // Filled slots hide both empty-state children.
            mygui_ext.SetActive(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222014), false, true);
            mygui_ext.SetActive(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(276024), false, true);
            return;
        }
        // The slot unlocks once the role level reaches open_level, for example open level 30 at
        // role level 30.
        bool flag = fushen.open_level <= PluginMM.role.model.role.level;
        mygui_ext.SetSprite(mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(221520), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(275110));
        mygui_ext.SetActive(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378), false, true);
        if (flag)
        {
            mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), "");
            mygui_ext.SetActive(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222014), true, true);
            mygui_ext.SetActive(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(276024), false, true);
        }
        else
        {
            // Locked slots show localized text carrying the required open level.
            mygui_ext.SetText(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(628828), new object[] { fushen.open_level }));
            mygui_ext.SetActive(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222014), false, true);
            mygui_ext.SetActive(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(276024), true, true);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetBorder(int quality) => 
        string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(276666), quality + 1);

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        // Only slot objects, which share the prefix used in UpdateUI, react to clicks.
        if (!id.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(155124)))
        {
            return;
        }
        Possess fushen = mygui_ext.GetData(base._cur_sender) as Possess;
        bool flag = false;
        // Same rule as UpdateItem: filled or unlocked slots open the selector, and locked empty
        // slots ignore the click.
        if (fushen.id != 0)
        {
            flag = true;
        }
        else if (fushen.open_level <= PluginMM.role.model.role.level)
        {
            flag = true;
        }
        if (flag)
        {
            YalongSelPanel local2 = new YalongSelPanel {
                fushen = fushen
            };
            local2.Show();
        }
    }
}

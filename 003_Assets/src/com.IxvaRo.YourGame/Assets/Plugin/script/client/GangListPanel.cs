/*
 * Shows a scrolling list of gangs. In normal mode the rows come from the gang model's Ganglist,
 * and in search mode they come from a filtered copy of its SearchList. OnInit finds the list and
 * the toggle and subscribes updateView to the model's OnGetGangList event, and OnTerm removes that
 * subscription, so each list result from the model rebuilds the rows while the panel is visible.
 * updateItem fills one row and attaches its entity.Gang to the Apply and Info buttons. OnClick
 * reads that gang back from _cur_sender, and OnClick and OnChange turn presses into gang model or
 * plugin calls.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using System;
using System.Collections.Generic;
using entity;

public class GangListPanel : MyPanel2 {
    private List m_listGo;
    private Toggle m_showallToggle;
    /// <summary>
    /// When true, updateView builds realSearchList from the model's SearchList instead of using
    /// Ganglist, and OnShow shows the refresh button and turns the toggle on.
    /// </summary>
    public bool SearchFlag = false;
    /// <summary>
    /// Rebuilt on every search-mode updateView, and passed to ShowGangInfo so the indexes it sends
    /// match the rows on screen.
    /// </summary>
    public List<entity.Gang> realSearchList;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnInit() {
        m_listGo = (this.FindChild(@"Panel_List/Scroll View", false, true)).GetComponent<List>();
        m_showallToggle = ((this.FindChild(@"Show_Toggle", false, true)).GetComponent<Toggle>());
        // Paired with the unsubscribe in OnTerm, so the handler stops firing once the panel is
        // torn down.
        PluginMM.gang.model.OnGetGangList += updateView;
    }

    protected override void OnTerm() {
        PluginMM.gang.model.OnGetGangList -= updateView;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void initList() {
        // Empties the cached list and resets the page to 1, so the page-1 request that follows
        // starts with no earlier rows in Ganglist.
        PluginMM.gang.model.Ganglist.Clear();
        PluginMM.gang.model.CurPageId = 1;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnShow() {
        if (!SearchFlag)
        {
            m_showallToggle.isOn = false;
            this.FindChild("Button_Refresh", false, true).SetActive(false);
        }
        else
        {
            m_showallToggle.isOn = true;
            this.FindChild("Button_Refresh", false, true).SetActive(true);
        }
        updateView();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void updateItem(GameObject item, entity.Gang iteminfo) {
        // Alternates the row background by the item's position in the bound list: position 0 hides
        // Sprite_Image, position 1 shows it, position 2 hides it again.
        int num = m_listGo.GetDataIndex(iteminfo);
        if (num % 2 == 0)
        {
            mygui_ext.FindChild(item, "Sprite_Image", false, true).SetActive(false);
        }
        else
        {
            mygui_ext.FindChild(item, "Sprite_Image", false, true).SetActive(true);
        }
        mygui_ext.SetText(mygui_ext.FindChild(item, "Text_Rank", false, true), iteminfo.index.ToString());
        // Gangs whose type is 1 get the "pwd" prefix in front of their title.
        bool flag = iteminfo.type == 1;
        if (flag)
        {
            mygui_ext.SetText(mygui_ext.FindChild(item, @"bg/Text_Name", false, true), @"pwd" + iteminfo.title);
        }
        else
        {
            mygui_ext.SetText(mygui_ext.FindChild(item, @"bg/Text_Name", false, true), iteminfo.title);
        }
        mygui_ext.SetText(mygui_ext.FindChild(item, @"Text_Level/Label", false, true), iteminfo.level.ToString());
        mygui_ext.SetText(mygui_ext.FindChild(item, @"bg/Text_boss_name", false, true), iteminfo.master_nick);
        mygui_ext.SetText(mygui_ext.FindChild(item, @"Text_Power", false, true), iteminfo.fight_capacity.ToString());
        mygui_ext.SetText(mygui_ext.FindChild(item, @"Text_Member", false, true), iteminfo.member_count + @"/" + iteminfo.member_max);
        GameObject button = mygui_ext.FindChild(item, "Button_Apply", false, true);
        // A joined gang gets the btn_quxiao sprite and always stays clickable. Any other gang gets
        // btn_shenqing and is clickable only while it has room, so 29/30 is enabled and 30/30 is
        // disabled.
        bool flag3 = iteminfo.is_join == 1;
        if (flag3)
        {
            mygui_ext.SetSprite(button, @"btn_quxiao");
            button.SetActive(true);
            mygui_ext.SetData(button, iteminfo);
            button.GetComponent<UnityEngine.UI.Button>().interactable = true;
        }
        else
        {
            mygui_ext.SetSprite(button, @"btn_shenqing");
            bool flag2 = iteminfo.member_count < iteminfo.member_max;
            if (flag2)
            {
                button.SetActive(true);
                mygui_ext.SetData(button, iteminfo);
                button.GetComponent<UnityEngine.UI.Button>().interactable = true;
            }
            else
            {
                button.SetActive(true);
                button.GetComponent<UnityEngine.UI.Button>().interactable = false;
            }
        }
        // The Info button carries the gang so the Button_Info_Bg branch of OnClick can find it.
        mygui_ext.SetData(mygui_ext.FindChild(item, "Button_Info_Bg", false, true), iteminfo);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void updateView() {
        Log.LogInfo("SearchFlag===" + SearchFlag);
        // While the panel is hidden the rebuild is skipped. OnShow calls updateView again, so the
        // skipped update is applied then.
        bool visible = base.Visible;
        if (!visible)
        {
            return;
        }
        if (SearchFlag != true)
        {
            int num = PluginMM.gang.model.Totalgangnum;
            int count = PluginMM.gang.model.Ganglist.Count;
            // Button_NotFind is shown only while fewer gangs are held than Totalgangnum reports.
            // With 20 of 45 it is shown, and with 45 of 45 it is hidden.
            if (count >= num)
            {
                this.FindChild("Button_NotFind", false, true).SetActive(false);
            }
            else
            {
                this.FindChild("Button_NotFind", false, true).SetActive(true);
            }
            // Existing rows are removed before the new data is bound.
            m_listGo.RemoveAllItems(false);
            m_listGo.UpdateItems<entity.Gang>(PluginMM.gang.model.Ganglist, new Action<GameObject, entity.Gang>(this.updateItem), 0);
        }
        else
        {
            m_listGo.RemoveAllItems(false);
            // A new list each time, so a list handed earlier to ShowGangInfo is not changed.
            this.realSearchList = new List<entity.Gang>();
            int num3 = PluginMM.gang.model.Totalgangnum;
            List<entity.Gang> searchList2 = PluginMM.gang.model.SearchList;
            int count3 = searchList2.Count;
            if (count3 >= num3)
            {
                this.FindChild("Button_NotFind", false, true).SetActive(false);
            }
            else
            {
                this.FindChild("Button_NotFind", false, true).SetActive(true);
            }
            // With the toggle on, every search result is shown and numbered 1..n. With it off,
            // full gangs are dropped and the rest are numbered one after another. For example,
            // with A 10/10, B 5/10 and C 8/10, B gets index 1 and C gets index 2. The index is
            // written into the shared Gang objects, so Text_Rank and ShowGangInfo both see the new
            // numbers.
            if (m_showallToggle.isOn)
            {
                for (int num5 = 0; num5 < searchList2.Count; num5++)
                {
                    searchList2[num5].index = num5 + 1;
                    this.realSearchList.Add(searchList2[num5]);
                }
            }
            else
            {
                int index = 1;
                for (int num5 = 0; num5 < searchList2.Count; num5++)
                {
                    // A gang counts as full once member_count reaches member_max, not only when it
                    // goes past it.
                    bool flag4 = searchList2[num5].member_count >= searchList2[num5].member_max;
                    if (!flag4)
                    {
                        searchList2[num5].index = index;
                        index++;
                        this.realSearchList.Add(searchList2[num5]);
                    }
                }
            }
            m_listGo.UpdateItems<entity.Gang>(this.realSearchList, new Action<GameObject, entity.Gang>(this.updateItem), 0);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnClick(string id) {
        bool flag2 = id == "Button_Create";
        if (flag2)
        {
            PluginMM.gang.BuildGang();
            return;
        }
        bool flag8 = id == "Button_Search_Bg";
        if (flag8)
        {
            PluginMM.gang.ShowSearchGang();
            return;
        }
        bool flag7 = id == "Button_Next";
        if (flag7)
        {
            // Asks for the page after the model's CurPageId, passing the current toggle state.
            int curPageId = PluginMM.gang.model.CurPageId;
            PluginMM.gang.model.SendGetTeamList(curPageId + 1, m_showallToggle.isOn, "");
            return;
        }
        bool flag3 = id == "Button_Refresh";
        if (flag3)
        {
            // Refresh resets the cache and requests page 1 with false, whatever the toggle shows,
            // and then shows the list panel again.
            this.initList();
            PluginMM.gang.model.SendGetTeamList(1, false, "");
            PluginMM.gang.ShowGangListPanel();
            return;
        }
        bool flag5 = id == "Button_Info_Bg";
        if (flag5)
        {
            // The gang comes from the data that updateItem set on this button. Its index is sent
            // with the list that matches the current mode.
            entity.Gang gang = mygui_ext.GetData(_cur_sender) as entity.Gang;
            if (!SearchFlag)
            {
                PluginMM.gang.ShowGangInfo(gang.index, PluginMM.gang.model.Ganglist);
            }
            else
            {
                PluginMM.gang.ShowGangInfo(gang.index, realSearchList);
            }
            return;
        }
        bool flag9 = id == "Button_Apply";
        if (flag9)
        {
            entity.Gang gang = mygui_ext.GetData(_cur_sender) as entity.Gang;
            // Chooses cancel or join from is_join, the same test updateItem uses to pick the
            // button sprite.
            bool flag10 = gang.is_join == 1;
            if (flag10)
            {
                PluginMM.gang.model.SendCancelApply(gang.id);
            }
            else
            {
                PluginMM.gang.model.SendJoinTeam(gang.id);
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnChange(string id) {
        bool flag = id == "Show_Toggle";
        if (flag)
        {
            // In normal mode the toggle starts a new page-1 request that carries its value. In
            // search mode it only re-filters SearchList locally through updateView.
            bool flag2 = SearchFlag != true;
            if (flag2)
            {
                this.initList();
                PluginMM.gang.model.SendGetTeamList(1, m_showallToggle.isOn, "");
            }
            else
            {
                updateView();
            }
        }
    }
}

/*
 * Shows the bond entries held in m_model.jibanDic as a list, filtered by the selected tab and
 * sorted so that upgradable entries come first. Each row also holds a sub-list of its collection
 * items. OnShow and OnChange both call updateview. That method filters the entries, sets the tab
 * red dots, sorts the entries and hands them to m_itemlist. The list then calls updateItem for
 * each row, and updateItem calls updateTujianItem for each collection item. m_selectitem is the
 * shared tab state: OnInitComp writes it back to the tab group, OnChange stores it, and updateview
 * filters by it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;

public class JibanPanel : mygui2.MyPanel2
{
    public const string GOD_MENU = "menu_god";
    public const string DRAGON_MENU = "menu_dragon";

    /// <summary>
    /// Id of the selected tab. Any value other than the one tab id that updateview checks for, null
    /// included, shows entries with sort_id 2.
    /// </summary>
    public string m_selectitem;
    
    TujianModel m_model;
    UnityEngine.UI.List m_itemlist;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        // The list component that updateview fills. It must exist before the first OnShow.
        m_itemlist = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(599876), false, true).GetComponent<UnityEngine.UI.List>();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInitComp(string id)
    {
        // Fires when the tab group is set up. It registers function 323 on a tab and selects the
        // stored tab again.
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(231970))
        {
            SetFuncOpen(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(599924), 323);

            (_cur_sender as UnityEngine.UI.ToggleGroup).SelectItemById(m_selectitem);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        updateview();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    int sortitem(JibanInfo a, JibanInfo b)
    {
        bool full1 = a.nextinfo == null;
        bool full2 = b.nextinfo == null;
        bool can1 = a.can_up;
        bool can2 = b.can_up;
        if (can1 != can2)
            return can1 ? -1 : 1;
        else if (full1 != full2)
            return full1 ? -1 : 1;
        else
            return a.baseinfo.id - b.baseinfo.id;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void updateview()
    {
        // Returns without work while the panel is hidden. OnShow refreshes the view later.
        if (Visible == false)
            return;

        bool bkinball = false;
        bool bkinbag = false;
        List<JibanInfo> datalist = new List<JibanInfo>();
        bool isopenfunc = PluginMM.func_open.IsFuncOpen(323);
        // The attribute button shows only if at least one bond's current level grants something.
        FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(290868), false, true).SetActive(IsAttribEmpty() == false);
        //sort
        {
            foreach (var kv in m_model.jibanDic)
            {
                JibanInfo info = kv.Value;
                // Refreshes the entry's flag data before can_up is read below.
                m_model.UpdateOneActiveJibanFlag(info);

                // Only entries from the active tab go into datalist. The red-dot checks further
                // down run over every entry, so a tab with no visible rows can still be marked.
                if (m_selectitem != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(599830))
                {
                    if (info.baseinfo.sort_id == 2)
                        datalist.Add(info);
                }
                else if (info.baseinfo.sort_id == 1)
                {
                    datalist.Add(info);
                }

                if (bkinball == false && info.baseinfo.sort_id == 1)
                {
                    if (info.can_up)
                    {
                        bkinball = true;
                    }
                }

                if (bkinbag == false && info.baseinfo.sort_id == 2)
                {
                    // The second tab gets its red dot only if function 323 is open. The first tab
                    // needs only can_up.
                    if (info.can_up && isopenfunc)
                    {
                        bkinbag = true;
                    }
                }
            }

            if (bkinball)
                mygui2.UILogic.AddFlag(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(599968), mygui2.FlagType.RedDot, null, false, -14, -19);
            else
                mygui2.UILogic.RemoveFlag(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(599968));

            if (bkinbag)
                mygui2.UILogic.AddFlag(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(600028), mygui2.FlagType.RedDot, null, false, -14, -19);
            else
                mygui2.UILogic.RemoveFlag(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(600028));

            datalist.Sort(sortitem);

            // Rebuilds the rows. updateItem binds each entry to its GameObject.
            m_itemlist.UpdateItems(datalist, updateItem, 0);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void updateItem(UnityEngine.GameObject go, JibanInfo info)
    {
        // The row name includes jiban_id. The per-row red dot below is keyed by this name, so each
        // row gets its own flag.
        go.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(600094) + info.jiban_id;
        mygui_ext.SetData(go, info);
        mygui_ext.SetText(mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(68206), false, true), info.baseinfo.nick + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217412) + info.level);
        {
            UnityEngine.UI.List list = mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(600116), false, true).GetComponent<UnityEngine.UI.List>();
            // Clears the sub-list before adding one item per collection entry, so that reused rows
            // don't keep old items.
            list.RemoveAllItems(false);
            int si = 0;
            while (si < info.tujianlist.Count)
            {
                UnityEngine.GameObject subgo = list.AddItem();
                updateTujianItem(subgo, info.tujianlist[si], info);
                ++si;
            }    
        }
        // The max-level marker shows when there is no next level.
        mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(600140), false, true).SetActive(info.nextinfo == null);
        {
            UnityEngine.GameObject btn = mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(314830), false, true);
            // The upgrade button shows only when a next level exists and can_up is true. OnClick
            // reads the bond back from the button's data.
            bool enoughtuijian = info.nextinfo != null && info.can_up;
            mygui_ext.SetData(btn, info);
            btn.SetActive(enoughtuijian);
        }
        // The hint is blank when the entry is maxed or can be upgraded now. Otherwise the hint
        // depends on the next level's required item level: a plain message if that level is 1 or
        // less, or a message formatted with that level.
        if (info.nextinfo == null || info.can_up)
        {
            mygui_ext.SetText(mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344), false, true), "");
        }
        else
        {
            bool enough = info.nextinfo.tujian_level <= 1;
            if (enough)
            {
                mygui_ext.SetText(mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(600178)));
            }
            else
            {
                mygui_ext.SetText(mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(600152), info.nextinfo.tujian_level));
            }
        }
        // Shows the attribute gain of the next level, or blank when maxed.
        mygui_ext.SetText(mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(291416), false, true), info.nextinfo == null ? "" : TujianUtils.GetAttribAdd(info.nextinfo));
        bool can_up = info.can_up;
        if (can_up)
            mygui2.UILogic.AddFlag(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(600204) + go.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(600230), mygui2.FlagType.RedDot, null, false, -14, -19);
        else
            mygui2.UILogic.RemoveFlag(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(600204) + go.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(600230));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void updateTujianItem(UnityEngine.GameObject go, TujianInfo info, JibanInfo jibaninfo)
    {
        go.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(600248) + info.tujian_id;
        mygui_ext.SetData(go, info);
        TujianUtils.UpdateTujianItem(go, info, true);
        int lv;
        if (jibaninfo.nextinfo != null)
            lv = jibaninfo.nextinfo.tujian_level;
        else
            lv = jibaninfo.curinfo.tujian_level;
        mygui_ext.SetText(mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), false, true), lv.ToString());
        mygui_ext.SetText(mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230506), false, true), "");
        UnityEngine.ugui_ext.SetGrayAll(go, info.level < lv, true, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    bool IsAttribEmpty()
    {
        foreach (var kv in m_model.jibanDic)
        {
            JibanInfo info = kv.Value;
            entity.TuJianJiBanUpgrade tbl = info.curinfo;
            if (tbl == null)
                continue;

            if (tbl.add_attr.Count > 0)
                return false;
            if (tbl.fight_effect.Count > 0)
                return false;
            if (tbl.heti_nei_effect.Count > 0)
                return false;
            if (tbl.heti_wai_effect.Count > 0)
                return false;
        }
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnChange(string id)
    {
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(231970))
        {
            // Stores the new tab before updateview, because updateview filters by it.
            m_selectitem = (_cur_sender as UnityEngine.UI.ToggleGroup).GetSelectedItemId();
            updateview();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(290868))
        {
            PluginMM.tujian.ShowJibanAttribPanel();
        }
        else if (id.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(600248)))
        {
            TujianInfo t = (mygui_ext.GetData(_cur_sender) as TujianInfo);
            PluginMM.tujian.ShowTipPanel(t);
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(314830))
        {
            JibanInfo info = (mygui_ext.GetData(_cur_sender) as JibanInfo);
            // Sends an upgrade request for the bond attached to the button in updateItem.
            PluginMM.tujian.model.SendJibanup(info.jiban_id);
        }
    }
}

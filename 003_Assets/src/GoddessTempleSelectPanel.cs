/*
 * Shows the player's temples that are not yet placed (placeid equal to GoddessPlace.NullPlace) as
 * a sorted toggle list and lets them tick a few. The footer shows how many are ticked and the sum
 * of GoddessUtils.GetTempEatExp over them. On confirm, the ticks are copied into the shared
 * GoddessTempleLogic.putinlist, which also decides which rows start ticked the next time the panel
 * opens. If any ticked temple is better than cur_temp, a yes/no prompt comes first; otherwise
 * callback runs and the panel hides at once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using mygui2;
using entity;
using UnityEngine.UI;
using System.Text;

public class GoddessTempleSelectPanel : MyPanel2
{
    UnityEngine.UI.List m_itemlist;

    /// <summary>
    /// Temple that each ticked temple is checked against with BetterThanCur on confirm.
    /// </summary>
    public ChTempInfo cur_temp;
    /// <summary>
    /// Called without a null check on confirm, so it must be assigned before btn_confirm can be
    /// clicked.
    /// </summary>
    public Action callback;
    protected override void OnInit()
    {
        m_itemlist = FindChild("item_list", false, true).GetComponent<List>();
    }

    /// <summary>
    /// Fills one list row; SetData attaches the ChTempInfo so GetSelectedDataList later yields it,
    /// and the toggle starts on when the temple is already in putinlist.
    /// </summary>
    void updateitem(GameObject item, ChTempInfo info)
    {
        entity.GoddessTemple info0 = info.baseinfo;

        mygui_ext.SetSprite(mygui_ext.FindChild(item, "icon", false, true), "terrain/" + info0.id);
        mygui_ext.SetText(mygui_ext.FindChild(item, "name", false, true), GoddessUtils.GetTempName(info));
        string extra_str = GoddessUtils.GetTempleAddEffectString(info);
        mygui_ext.SetText(mygui_ext.FindChild(item, "add_effect", false, true), Lang.GetString("goddesstmarpos", info.seat_num) + "\n" + extra_str);
        mygui_ext.SetText(mygui_ext.FindChild(item, "suodan_num", false, true), Lang.GetString("goddessjinluan", GoddessUtils.GetTempEatExp(info)));
        mygui_ext.SetData(item, info);
        item.GetComponent<Toggle>().isOn = GoddessTempleLogic.putinlist.Contains(info);
    }

    protected override void OnShow()
    {
        updateview();
    }

    /// <summary>
    /// Orders by goddess_num ascending, then temples with an empty extra_effects_desc first, then
    /// order_by descending, then id ascending; for example goddess_num 2 against 3 returns -1, so
    /// the first comes earlier.
    /// </summary>
    int sortitem (ChTempInfo itema, ChTempInfo itemb){
        bool extraa = itema.baseinfo.extra_effects_desc != "";
        bool extrab = itemb.baseinfo.extra_effects_desc != "";
		int ret;
        if (itema.baseinfo.goddess_num != itemb.baseinfo.goddess_num)
        {
			ret = itema.baseinfo.goddess_num - itemb.baseinfo.goddess_num;
        }else
		if (extraa != extrab)
		{
			ret = extraa ? 1 : -1;
		}else
        if (itema.baseinfo.order_by != itemb.baseinfo.order_by)
        {
			ret = itemb.baseinfo.order_by - itema.baseinfo.order_by;
        }
		else
		{
			ret = itema.id - itemb.id;
		}
        
		return ret;
    }

    private void updateview()
    {
        int i;
        bool iscur;
        List<ChTempInfo> templelist;
        List<ChTempInfo> list = new List<ChTempInfo>();
        templelist = PluginMM.goddess.model.templeList;
		// Temples already given a place are skipped, so only free temples can be chosen.
		for (i = 0; i < templelist.Count; i++)
        {
            iscur = templelist[i].placeid != GoddessPlace.NullPlace;
            if (iscur) continue;
			list.Add(templelist[i]);
        }
        list.Sort(sortitem);
        m_itemlist.UpdateItems(list, updateitem, 0);
        udpatetip();
    }

    /// <summary>
    /// With a null selection list the count and experience both stay 0.
    /// </summary>
    private void udpatetip()
    {
        int eatExp = 0;
        List<object> itemList;
		int i, itemcount = 0;
		ChTempInfo tempinfo;
        itemList = m_itemlist.GetSelectedDataList();
        if (itemList != null)
        {
			itemcount = itemList.Count;
			for (i = 0; i < itemcount; i ++)
            {
				tempinfo = itemList[i] as ChTempInfo;
                eatExp += GoddessUtils.GetTempEatExp(tempinfo);
            }
        }
        mygui_ext.SetText(FindChild("select_num", false, true), Lang.GetString("recycleselectnum", itemcount, eatExp));
    }

	/// <summary>
	/// Refreshes the footer after each change to the list's toggles.
	/// </summary>
	protected override void OnChange(string id)
    {
        if (id == "item_list"){
            udpatetip();
        }
    }

    /// <summary>
    /// Runs before a toggle changes; once five or more rows are already selected, the change is
    /// cancelled through _cur_event_data and a tip is shown, so four ticks still allow a fifth.
    /// </summary>
    protected override void OnPreChange(string id)
    {
        bool oneselected;
        if (id.StartsWith("item_list"))
        {
            List<object> itemList;
            itemList = m_itemlist.GetSelectedDataList();
            if (itemList == null) return;
            oneselected = itemList.Count < 5;
            if (!oneselected)
            {
                BaseMM.notice.ShowTip(Lang.GetString("goddeesstempchamountchange"), false, false);
                _cur_event_data.canceled = true;
            }
        }
    }
    protected override void OnClick(string id)
    {
        List<object> itemList;
		bool hasbetter;
        if (id == "btn_confirm")
        {
            itemList = m_itemlist.GetSelectedDataList();
            if (itemList == null) return;
			hasbetter = false;
            // The shared list is rebuilt from the current ticks here, before any prompt is shown,
            // so unticked temples drop out of it.
            GoddessTempleLogic.putinlist.Clear();

	        int i, icount;
	        ChTempInfo tempinfo;
            icount = itemList.Count;
			for ( i = 0; i < icount; i ++)
			{
				tempinfo = itemList[i] as ChTempInfo;
				if (PluginMM.goddess.model.BetterThanCur(cur_temp, tempinfo))
				{
					hasbetter = true;
				}
				GoddessTempleLogic.putinlist.Add(tempinfo);
			}

			// Here callback and Hide run only from the prompt's yes delegate, and the return keeps
			// the panel open until then.
			if (hasbetter)
			{
                CommonMessagePanel.ShowYesNo("", Lang.GetString("putlistisnotat"), delegate () {
                    callback();
                    Hide();
                });			
				return;
			}

            callback();
            Hide();
        }
    }
}

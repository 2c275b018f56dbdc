/*
 * Shows the arena fight log as a list with one row per log entry, or a "no log" placeholder when
 * there are none. OnInit blanks the arena info text if present, caches the list widget and
 * subscribes UpdateList to the model's log event; OnTerm unsubscribes it. UpdateList runs on each
 * show and on each log event, and rebuilds rows through OnInitLogItem.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using PackArena;

public partial class ArenaLogPanel : MyPanel2
{
    //for ui
    List _item_list;

    protected override void OnShow()
    {
		UpdateList();
    }
    
    protected override void OnInit()
    {
		base.OnInit();
		
		GameObject hideObj = FindChild(UI.ARENA_INFO, false, false);
		if (hideObj != null)
		{
			FindChild(UI.ARENA_INFO, false).SetText("");
		}
		
		PluginMM.arena.model.EventPkLog += UpdateList;
		
		//item
		_item_list = FindChild<List>(UI.LOG_LIST_WND, false);
    }
    
    protected override void OnTerm()
    {
		PluginMM.arena.model.EventPkLog -= UpdateList;
    }
    
    void UpdateList()
    {
		// Events arriving while the panel is hidden are ignored; the next OnShow rebuilds from the
		// current model data.
		if (!Visible
			|| _item_list == null)
		{
			return;
		}
		
		var pkLogs = PluginMM.arena.model.PkLogs;
	
        if (pkLogs == null
			|| pkLogs.Count == 0)
        {
			FindChild(UI.LOG_LIST_WND, false).SetActive(false);
			FindChild(UI.ARENA_NO_LOG, false).SetActive(true);
			
			// Old rows are removed even though the list is hidden, so stale entries cannot
			// reappear later.
			_item_list.RemoveAllItems(false);
            return;
		}
		
		FindChild(UI.LOG_LIST_WND, false).SetActive(true);
		FindChild(UI.ARENA_NO_LOG, false).SetActive(false);
		
		_item_list.UpdateItems(pkLogs, OnInitLogItem, 0);
    }
    
    private void OnInitLogItem(GameObject item, ArenaPKLog log)
    {
		// Any nonzero is_win counts as a win, but only is_uprank exactly 1 counts as a rank rise
		// and shows passive_pk_rank.
		if (log.is_win != 0)
		{
			bool is_up = log.is_uprank == 1;
			if (is_up)
				item.FindChild("CONTENT", false).SetTextAndActive(
					Lang.GetString("ui_arena_win_might", log.nick, log.passive_pk_rank));
			else
				item.FindChild("CONTENT", false).SetTextAndActive(
					Lang.GetString("ui_arena_win_keep", log.nick));
			
			item.FindChild("ITEM_TYPE", false).SetSprite("arena_whitetitle4");
		}
		else
		{
			item.FindChild("CONTENT", false).SetTextAndActive(
				Lang.GetString("ui_arena_lose_might", log.nick));
			
			item.FindChild("ITEM_TYPE", false).SetSprite("arena_whitetitle3");
		}

		// created is read as a timestamp, cast to long, converted to a DateTime and formatted for
		// display.
		item.FindChild("TIME", false).SetTextAndActive(
            TimeUtils.DateTimeToDisplayStr(
                TimeUtils.GetTimeFromStamp((long)log.created)));
    }
}

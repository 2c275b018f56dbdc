/*
 * Fills two ten-row tables in an arena panel with luck results from the previous round and the
 * current round. OnInit caches the arena model and looks up the ten row objects for each table, so
 * it must run before OnShow. Each show blanks every row, then sorts both rank lists and writes the
 * top ten of each.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using PackArena;

public partial class ArenaLuckPanel : MyPanel2
{
	ArenaModel _model;
	
	List<GameObject> _last_turn = new List<GameObject>();	
	List<GameObject> _current_turn = new List<GameObject>();

    protected override void OnShow()
    {
        RefreshInfo();
    }

    protected override void OnInit()
    {
		_model = PluginMM.arena.model;
		
        base.OnInit();
        
	    _last_turn.Clear();
	    _current_turn.Clear();
		
        GameObject container = FindChild(UI.LAST_TURN, false);
        GameObject nowContainer = FindChild(UI.NOW_TURN, false);
        
		// Row names use indices 1 to 10, so list slot i holds row i+1.
		for (int i = 1; i <= 10; i++)
		{
			_last_turn.Add(container.FindChild(
				string.Format(UI.RESULT_ITEM, i), false));
			_current_turn.Add(nowContainer.FindChild(
				string.Format(UI.RESULT_ITEM, i), false));
		}
    }
    
    void RefreshInfo()
    {         
		//先清空
		ClearInfo();
		
		if (_model.luck_info != null)
		{
			List<ArenaLuckRank> last = _model.luck_info.front_luck_ranks;
			List<ArenaLuckRank> cur = _model.luck_info.now_luck_ranks;
			
			// Sort reorders the model's own lists in place.
			if (last != null)
				last.Sort(SortLuckInfo);
			if (cur != null)
				cur.Sort(SortLuckInfo);
			
			for (int i = 0; i < 10; i++)
			{
				if (last != null
					&& last.Count > i)
				{
					_last_turn[i].SetText(UI.RESULT_RANK, last[i].rank.ToString());
					_last_turn[i].SetText(UI.RESULT_NICK, last[i].nick);
					_last_turn[i].SetText(UI.RESULT_GOLD, "+" + last[i].reward_gold.ToString());
				}
				
				if (cur != null
					&& cur.Count > i)
				{
					// The current round sets no nickname, so that field stays blank from
					// ClearInfo.
					_current_turn[i].SetText(UI.RESULT_RANK, cur[i].rank.ToString());
					_current_turn[i].SetText(UI.RESULT_GOLD, "+" + cur[i].reward_gold.ToString());
				}
			}
		}
		else
		{
			Log.LogError("Luck info is null!");
		}
    }
    
    /// <summary>
    /// Orders by reward_gold descending, then by rank ascending; for example, gold 50 sorts before
    /// gold 30, and at equal gold rank 2 sorts before rank 5.
    /// </summary>
    int SortLuckInfo(ArenaLuckRank a, ArenaLuckRank b)
    {
        int ret = 1;

        if (a.reward_gold > b.reward_gold)
        {
            return -1;
        }
        else if (a.reward_gold == b.reward_gold)
        {
            if (a.rank < b.rank)
            {
                return -1;
            }
        }

        return ret;
    }
    
    /// <summary>
    /// Blanking every row leaves rows past a short list empty.
    /// </summary>
    void ClearInfo()
    {
		foreach(var obj in _current_turn)
		{
			obj.SetText(UI.RESULT_GOLD, "");
			obj.SetText(UI.RESULT_RANK, "");
			obj.SetText(UI.RESULT_NICK, "");
		}
		
		foreach(var obj in _last_turn)
		{
			obj.SetText(UI.RESULT_GOLD, "");
			obj.SetText(UI.RESULT_RANK, "");
			obj.SetText(UI.RESULT_NICK, "");
		}
    }
}

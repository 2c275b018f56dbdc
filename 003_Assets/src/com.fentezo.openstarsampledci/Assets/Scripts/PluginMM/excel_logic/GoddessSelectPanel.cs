/*
 * Lists the player's goddesses for one temple slot so a goddess can be placed there or the slot's
 * current goddess removed. Showing the panel calls updateview, which reads the temple by curTempid
 * and the slot by pos_id. It sorts a copy of roleGodessList with sortitem and fills the list
 * through updateitem. Each item's button carries its goddess; clicking sends a protect or
 * unprotect request for this temple and slot, then hides the panel. curTempid and pos_id must be
 * set before the panel is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using mygui2;
using UnityEngine;

public class GoddessSelectPanel : MyPanel2
{
	public int curTempid;
	public int pos_id;
	int m_curchGodid;
	private ChGoddessInfo m_curgodinfo;
	
	private UnityEngine.UI.List m_godlist;
	protected override void OnInit()
	{
		m_godlist = FindChild("icollist", false, true).GetComponent<UnityEngine.UI.List>();
	}
	
	/// <summary>
	/// Puts the slot's current goddess first, then goddesses with no place ahead of placed ones,
	/// and otherwise falls back to SortByQuality. For example, comparing the current goddess with
	/// anything else returns -1.
	/// </summary>
	int sortitem(ChGoddessInfo itema, ChGoddessInfo itemb)
	{
		int re = 0;
		bool islocked = (itema.placeid != (int)GoddessPlace.NullPlace) && true;
		bool curlocked = (itemb.placeid != (int)GoddessPlace.NullPlace) && true;
		if (itema.id==m_curchGodid && itemb.id != m_curchGodid)
		{
			re = -1;
		}
		else if (itemb.id == m_curchGodid && itema.id != m_curchGodid)
		{
			re = 1;

		}
		else if (islocked && !curlocked)
		{
			re = 1;
		}
		else if (!islocked && curlocked)
		{
			re = -1;
		}
		else 
		{
			return PluginMM.goddess.model.SortByQuality(itema,itemb);			
		}
		return re;
	}
	
	void updateitem(GameObject item,ChGoddessInfo info)
	{
		item.name = "godlist_"+info.id;
		GameObject egodhead = item.FindChild("head",false,true);
		GoddessUtils.SetGodHead(egodhead,info);
		GameObject tdesc = item.FindChild("tdesc",false,true);
		tdesc.SetText(GoddessUtils.GetGoddessName(info));
		Hashtable effect =GoddessUtils.GetAllTemplateEffect(info);
		item.FindChild("effects", false, true).SetText(qishiUtils.GetEffectStringBytwo(effect));
		int tempid = info.ch_tempid;
		int quality =info.placeid;
		
		GameObject ekind = item.FindChild("ekind",false,true);
		GameObject eremove = item.FindChild("erouse",false,true);
		eremove.SetData(info);
		ekind.SetData(info);
		GameObject curusing = item.FindChild("curused",false,true);
		
		string arrows = "Logic/Shop/"+item.name+"/logic/arrows";
		bool islocked = (info.placeid != (int)GoddessPlace.NullPlace) && true;
		// The red-dot arrow appears only for an unplaced goddess stronger than the slot's current
		// one. An empty slot leaves m_curgodinfo null, so no arrows appear.
		if ((null!=m_curgodinfo)&&info.fightforce>m_curgodinfo.fightforce && !islocked)
		{
			UILogic.AddFlag(arrows,FlagType.RedDot);
		}
		else
		{
			UILogic.RemoveFlag(arrows);
		}
		
		if (islocked)
		{
			curusing.SetActive (true);
			curusing.SetText(Lang.GetString(("quality"+quality)));
			// Only the goddess already in this temple's slot gets the ekind button; a goddess
			// placed anywhere else gets erouse.
			if (tempid == curTempid && info.id == m_curchGodid)
			{
				eremove.SetActive (false);
				ekind.SetActive (true);
			}
			else
			{
				eremove.SetActive (true);
				ekind.SetActive (false);
			}
		}
		else
		{
			eremove.SetActive (true);
			ekind.SetActive (false);
			curusing.SetActive (false);
		}
		
	}
	
	protected override void OnShow()
	{
		updateview();
	}

	void updateview()
	{
		bool _visible = Visible;
		if (!_visible)
		{
			return;
		}
		ChTempInfo curtemp = PluginMM.goddess.model.GetTempById(curTempid);
		FindChild("title",false,true).SetText(curtemp.baseinfo.title); 
		
		// pos_id is 1-based, and an id of 0 marks an empty slot.
		m_curchGodid = curtemp.AllGod[pos_id-1];
		List<ChGoddessInfo> godlist = new List<ChGoddessInfo>();
		godlist.AddRange(PluginMM.goddess.model.roleGodessList);
		godlist.Sort(sortitem);
		if (m_curchGodid==0)
		{
			m_curgodinfo= null;
		}
		else
		{
			ChGoddessInfo temp = PluginMM.goddess.model.GetGodInfoByid(m_curchGodid);
			
			m_curgodinfo =temp;		
		}
		
		
		FindChild("textfreq",false,true).SetText("");
		// m_curgodinfo must be assigned before this call, because updateitem compares each
		// goddess's fightforce against it.
		m_godlist.UpdateItems(godlist, updateitem);
		UpdateFlags();
	}

	protected override void OnClick(string id)
	{				
		if (id == "ekind")
		{
			// The goddess comes from the SetData call in updateitem.
			var data = _cur_sender.GetData() as ChGoddessInfo;
			PluginMM.goddess.model.SendTempleUnProtect(curTempid, pos_id, data);
			Hide();
			return;
		}
		if (id=="erouse")
		{
			var data = _cur_sender.GetData() as ChGoddessInfo;
			PluginMM.goddess.model.SendTempleProtect(curTempid, data.id, pos_id, data);
			Hide();
			
			return;
		}
	}
}

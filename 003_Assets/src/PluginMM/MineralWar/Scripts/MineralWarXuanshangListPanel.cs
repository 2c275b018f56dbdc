/*
 * Shows the mineral war bounty entries (xuanshanglin) held by the model, asking for fresh data on
 * each show and redrawing whenever the model raises OnXuanshangUpdate. updateview rebuilds the UI
 * list from xuanshang_list, sorted so the entry matching accept_mineid leads. Each row shows one
 * of three buttons, cancel, go or accept, and carries its entry as button data. OnClick reads that
 * entry back to send requests or open the target city.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
public class MineralWarXuanshangListPanel : mygui2.MyPanel2
{
	protected override void OnInit()
	{
		// Removed again in OnTerm, so the handler does not outlive the panel.
		PluginMM.minera_war.model.OnXuanshangUpdate += updateview;
	}
	protected override void OnTerm()
	{
		PluginMM.minera_war.model.OnXuanshangUpdate -= updateview;
	}
	protected override void OnShow()
	{
		PluginMM.minera_war.model.SendGetXuanshang();
		
		// Draws the cached list at once; the update event redraws later.
		updateview();
	}
	int sortitem(PackMineralWar.xuanshanglin itema,PackMineralWar.xuanshanglin itemb)
	{
		int res;
		int my;
		my = PluginMM.minera_war.model.accept_mineid;
		// With nothing accepted (0), higher sort_id comes first: sort_id 3 against 1 gives 1-3 =
		// -2, so 3 leads. Otherwise the entry whose mcid equals accept_mineid goes to the top.
		if(my == 0)
			res = itemb.sort_id-itema.sort_id;
		else
		if(itema.mcid == my && itemb.mcid != my){res = -1;}
		else
		if(itemb.mcid == my && itema.mcid != my){res = 1;}
		else
			res = itemb.sort_id-itema.sort_id;
		return res;
	}
	void updateview()
	{
		GameObject loop;
		UnityEngine.UI.List lst;
		int my;
		
		List<PackMineralWar.xuanshanglin> list; 
		mineral_war.WarInfo war;
		
		int mcid;
		bool visible;
		
		int ms;
		int i;
		PackMineralWar.xuanshanglin item;
		mineral_war.CityInfo ci;
		GameObject lbel;
		GameObject btnaccept,btngo,btncancel;
		int snd;
		
		// The event can fire while hidden; nothing is drawn then.
		if(!Visible)return;
		
		lst = FindChild("list",false,true).GetComponent<UnityEngine.UI.List>();
		list = PluginMM.minera_war.model.xuanshang_list;
		
		// Cleared before the empty check, so an empty list leaves no stale rows, only msg_sign.
		lst.RemoveAllItems(false);
		
		visible = list!=null && list.Count>0;
		if(!visible)
		{
			FindChild("msg_sign",false,true).SetActive(true);
			return;
		}
		FindChild("msg_sign",false,true).SetActive(false);
		
		war = PluginMM.minera_war.model.war_info;
		my = PluginMM.minera_war.model.accept_mineid;
		mcid = PluginMM.minera_war.model.my_xuanshang_mineid;
		
		// Sorts the model's own list in place.
		list.Sort(new System.Comparison<PackMineralWar.xuanshanglin>(sortitem));
		
		for(i=0;i<list.Count;i++)
		{
			loop = lst.AddItem();
			item = list[i];
			
			ci = war.FindCityById(item.target_city_id);
			
			visible = ci != null;
			// The row is already added, so it stays on screen unfilled.
			if(!visible)
			{
				Log.LogError("xuanshang city not found:{0}",item.target_city_id);
				continue;
			}
			
			mygui_ext.SetSprite(loop.FindChild("imgsort",false,true),"xuanshang"+item.sort_id);
			
			lbel = loop.FindChild("label",false,true);
			
			MineralWarXuanshangSelectPanel.getequipid(item.sort_id);
			Log.LogInfo("xuanshang sort:{0}",item.sort_id);
			
			ms = 0;
			if(PluginMM.minera_war.model.xuanshang_money != null)
				ms = (int)PluginMM.minera_war.model.xuanshang_money[item.sort_id];
			Log.LogInfo("xuanshang money:{0}",ms);
			
			mygui_ext.SetText(lbel.FindChild("cityinfo",false,true),Lang.GetString("xuanshangmark",ci.cbase.title,item.target_nick));
			mygui_ext.SetText(lbel.FindChild("roleinfo",false,true),Lang.GetString("xuanshangwho", item.nick));
			mygui_ext.SetText(lbel.FindChild("wincoin",false,true),Lang.GetString("winmoney",""+ms));
			
			btnaccept = loop.FindChild("biaobiao",false,true);
			btngo = loop.FindChild("closebtn",false,true);
			btncancel = loop.FindChild("btn0",false,true);
			
			// All are hidden first. Cancel wins when this player's bounty targets this row's
			// target and the row is theirs. Go shows for the accepted entry, accept for all
			// others.
			btnaccept.SetActive(false);
			btngo.SetActive(false);
			btncancel.SetActive(false);
			
			mygui_ext.SetData(btncancel,item);
			mygui_ext.SetData(btngo,item);
			mygui_ext.SetData(btnaccept,item);
			
			Log.LogInfo("WARdwacd",mcid,item.target_mcid,my);
			
			snd = PluginMM.minera_war.model.war_info.my_mcid;
			
			if(mcid>0 && mcid==item.target_mcid && snd==item.mcid)
			{
				btncancel.SetActive(true);
			}
			else if(my>0 && my==item.mcid)
			{
				btngo.SetActive(true);
			}
			else
			{
				btnaccept.SetActive(true);
			}
		}
	}
	protected override void OnClick(string id)
	{
		PackMineralWar.xuanshanglin info;
		info = mygui_ext.GetData(_cur_sender) as  PackMineralWar.xuanshanglin;
		
		switch(id)
		{
			case "biaobiao":
				// Replacing an already accepted bounty asks for confirmation first.
				if(PluginMM.minera_war.model.accept_mineid == 0)
				{
					PluginMM.minera_war.model.SendAcceptXuanshang(info.mcid);
				}else
				{
					CommonMessagePanel.ShowYesNo("",Lang.GetString("xuanshangaccept"),()=>PluginMM.minera_war.model.SendAcceptXuanshang(info.mcid),null,"");
				}
				break;
			case "closebtn":
				// The open city view is closed before showing the bounty target city.
				PluginMM.minera_war.hidecity();
				PluginMM.minera_war.ShowCity(info.target_city_id,info.page_num,info.mineral_id,info.target_mcid,MineralWarCityPanel.XUANSHANG_LOCATION);
				Hide();
				break;
			case "btn0":
				
				CommonMessagePanel.ShowYesNo("",Lang.GetString("Are You Sure To Cancel?"),()=>PluginMM.minera_war.model.SendCancelXuanshang(),null,"");
				break;
			
		}
	}
}

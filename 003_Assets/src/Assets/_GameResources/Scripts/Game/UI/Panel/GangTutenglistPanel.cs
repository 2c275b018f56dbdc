/*
 * Shows a gang totem ranking or a sign-up list for one totem type at a time. OnInit subscribes the
 * redraw to the model's two update events and binds each unlocked totem to a menu toggle, turning
 * on the toplist type. OnShow and each menu change send a request for the current page and type.
 * The model events then redraw the view when data arrives. updateview rebuilds the rows, colours
 * the player's own gang or role differently, and shows an empty hint when no rows exist.
 */
using UnityEngine;
using mygui2;
using UnityEngine.UI;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;

public class GangTutenglistPanel:MyPanel2 {
	public const int ToplistType = 1;

	public const int InfoType = 2;
	
	/// <summary>
	/// One-based totem type id. The model lists are read at menutype-1, so type 1 reads element 0.
	/// </summary>
	public int menutype;

	/// <summary>
	/// Selects what getdata requests and updateview draws. ToplistType gives the ranking, and any
	/// other value gives the sign-up list, including the int default of 0.
	/// </summary>
	public int curpagetype;

	GangTutengModel m_model;

	GameObject m_menulist;

	GameObject m_contentGO;
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit() {
		m_model = PluginMM.gangtuteng.model;
		// Both events trigger a full redraw. OnTerm removes these same handlers so the model keeps
		// no reference to a closed panel.
		m_model.OnToplistUpdate += updateview;
		m_model.OnSignDetailUpdate += updateview;
		m_menulist = FindChild("MenuList");
		m_contentGO = FindChild("GangTutengPanel.Content");
		int roleLevel = PluginMM.role.model.role.level;
		int index = 0;
		bool lockflag;
		// index advances for locked entries too, so the nth totem always maps to toggle
		// "Toggle{n}" and locked ones leave their slot hidden. If the toplist type is locked,
		// menutype keeps its earlier value.
		foreach(var tuteng in m_model.tutenglist){
			lockflag = tuteng.open_level > roleLevel;
			GameObject item = mygui_ext.FindChild(m_menulist,"Toggle" + (index+1));
			if(lockflag){
				item.SetActive(false);
			}else{
				item.SetActive(true);
				mygui_ext.SetData(item, tuteng);
				if(tuteng.type_id == ToplistType){
					item.GetComponent<Toggle>().isOn = true;
					menutype = ToplistType;
				}else{
					item.GetComponent<Toggle>().isOn = false;
				}
			}
			index++;
		};
	}

	protected override void OnTerm() {
		m_model.OnToplistUpdate -= updateview;
		m_model.OnSignDetailUpdate -= updateview;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow() {
		getdata();
		updateview();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void updateview(){
		// Model events can fire while the panel is hidden. OnShow redraws when it opens again.
		if(!Visible){
			return;
		}
		GameObject go_top = mygui_ext.FindChild(m_contentGO,"Toplist");
		GameObject go_title = mygui_ext.FindChild(go_top,"Title");
		if(curpagetype == ToplistType){
			mygui_ext.SetText(mygui_ext.FindChild(go_title, "TextRank"), Lang.GetString("gang_totem_tips1"));
			mygui_ext.SetText(mygui_ext.FindChild(go_title, "TextName"), Lang.GetString("gang_totem_tips2"));
			mygui_ext.SetText(mygui_ext.FindChild(go_title, "TextGangMasterName"), Lang.GetString("gang_totem_tips3"));
			mygui_ext.SetText(mygui_ext.FindChild(go_title, "TextValue"), Lang.GetString("gang_totem_tips4"));
		}else{
			mygui_ext.SetText(mygui_ext.FindChild(go_title, "TextRank"), Lang.GetString("gang_totem_tips1"));
			mygui_ext.SetText(mygui_ext.FindChild(go_title, "TextName"), Lang.GetString("gang_totem_tips5"));
			mygui_ext.SetText(mygui_ext.FindChild(go_title, "TextGangMasterName"), Lang.GetString("gang_totem_tips6", Lang.GetString("gang_totem_type_" + menutype)));
			mygui_ext.SetText(mygui_ext.FindChild(go_title, "TextValue"), Lang.GetString("gang_totem_tips7"));
		}

		List list_top = mygui_ext.FindChild(go_top, "TopsList").GetComponent<List>();
		bool isempty = true;
		// Rows, the info block and the value text are reset first, so a null list leaves no stale
		// data from the previous type.
		list_top.RemoveAllItems(false);
		GameObject go_info = mygui_ext.FindChild(m_contentGO,"Info");
		GameObject go_getvalue = mygui_ext.FindChild(m_contentGO,"TextGetValue");
		go_info.SetActive(false);
		mygui_ext.SetText(go_getvalue, "");

		GameObject item = null;
		if(curpagetype == ToplistType){
			List<PackGangTotem.GangTotemToplist> listinfo = m_model.toplist[menutype-1];
			mygui_ext.SetText(mygui_ext.FindChild(go_top, "TextZero"), Lang.GetString("gang_totem_tips8"));
			// A null list leaves isempty true, so the TextZero hint is shown.
			if(listinfo != null){
				isempty = listinfo.Count <= 0;
				// my_rank stays 0 when no row's unique_key matches the player's gang, which
				// selects the not-ranked text below.
				int my_rank = 0;
				for(int i=0;i<listinfo.Count;i++){
					item = list_top.AddItem();
					SetRankInfo(mygui_ext.FindChild(item, "TextRank"),listinfo[i].rank);
					mygui_ext.SetText(mygui_ext.FindChild(item, "TextName"),listinfo[i].gang_title);
					mygui_ext.SetText(mygui_ext.FindChild(item, "TextGangMasterName"),listinfo[i].gang_master_nick);
					mygui_ext.SetText(mygui_ext.FindChild(item, "TextValue"),listinfo[i].fc_gang_total.ToString());
					if(listinfo[i].unique_key == PluginMM.gang.model.GangInfo.unique_key){
						my_rank = listinfo[i].rank;
						mygui_ext.SetChildsTextColor(item,TextStyleUtils.GetColor(TextStyleId.GOLD_501));
					}else{
						mygui_ext.SetChildsTextColor(item,TextStyleUtils.GetColor(TextStyleId.GOLD_301));
					}
				}
				go_info.SetActive(true);
				mygui_ext.SetText(mygui_ext.FindChild(go_info, "TextGetValue"),Lang.GetString("gang_totem_tips9",m_model.my_gangfc));
				if(my_rank==0){//未上榜
					mygui_ext.SetText(mygui_ext.FindChild(go_info, "TextMyRank"),Lang.GetString("gang_totem_tips10"));
				}else{//已上榜
					mygui_ext.SetText(mygui_ext.FindChild(go_info, "TextMyRank"),Lang.GetString("gang_totem_tips11",my_rank));
				}
				mygui_ext.SetText(mygui_ext.FindChild(go_info, "TextTip1"),Lang.GetString("gang_totem_tips12"));
			}

		}else{
			List<PackGangTotem.GangTotemRegister> listreg = m_model.signinfoList[menutype-1];
			mygui_ext.SetText(mygui_ext.FindChild(go_top, "TextZero"), Lang.GetString("gang_totem_tips13"));
			if(listreg != null){
				isempty = listreg.Count <= 0;
				// Sum of fc_register_obj over all rows. For example, rows of 100 and 250 display
				// 350.
				long myvalue = 0;
				for(int i=0;i<listreg.Count;i++){
					item = list_top.AddItem();
					// Sign-up rows show their list position rather than a rank field.
					SetRankInfo(mygui_ext.FindChild(item, "TextRank"),i+1);
					mygui_ext.SetText(mygui_ext.FindChild(item, "TextName"),listreg[i].nick);
					mygui_ext.SetText(mygui_ext.FindChild(item, "TextGangMasterName"),m_model.GetItemName(menutype,listreg[i].obj_id_base));
					mygui_ext.SetText(mygui_ext.FindChild(item, "TextValue"),listreg[i].fc_register_obj.ToString());
					myvalue += listreg[i].fc_register_obj;
					// gcid is cast to ulong to compare it with the role's gcid.
					if((ulong)listreg[i].gcid == PluginMM.role.model.role.gcid){
						mygui_ext.SetChildsTextColor(item,TextStyleUtils.GetColor(TextStyleId.GOLD_501));
					}else{
						mygui_ext.SetChildsTextColor(item,TextStyleUtils.GetColor(TextStyleId.GOLD_301));
					}
				}
				mygui_ext.SetText(go_getvalue,Lang.GetString("gang_totem_tips14",myvalue));
			}
		}

		mygui_ext.FindChild(go_top, "TextZero").SetActive(isempty);

	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetRankInfo(GameObject go_item,int rank){
		GameObject go_diban = mygui_ext.FindChild(go_item, "ItemTitle");
		// Ranks up to 3 get the sprite "gang_totem_" plus the rank and an empty text. Rank 5, for
		// example, hides ItemTitle and prints "5".
		if(rank<=3){
			go_diban.SetActive(true);

			mygui_ext.SetSprite(go_diban, "gang_totem_"+rank);
			mygui_ext.SetText(go_item, "");

		}else{
			go_diban.SetActive(false);
			mygui_ext.SetText(go_item, rank.ToString());
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	void getdata(){
		// Only sends the request. The view refreshes when the matching model event fires.
		if(curpagetype == ToplistType){
			PluginMM.gangtuteng.model.SendGetToplist(menutype);
		}else{
			PluginMM.gangtuteng.model.SendGetDetail(menutype);
		}

	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnChange(string id) {
		if(id == "MenuList"){
			// The selected toggle carries the totem bound by SetData in OnInit, and its type_id
			// becomes the new menutype.
			GameObject go = m_menulist.gameObject.GetComponent<ToggleGroup>().GetSelectedItem().gameObject;
			menutype = (mygui_ext.GetData(go) as entity.GangTotem).type_id;
			getdata();
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id) {
		
	}
}

/*
 * Runs a fashion-shop panel that lists outfit items and previews one at a time on the player's own
 * character in a render room over an animated background. OnInit builds both rooms and subscribes
 * updateview to the shop model's self-update event. OnShow requests data, resets the preview index
 * and draws once. updateview rebuilds the list and the shared m_showitems order, which the
 * "changeitem" task, the prev/next buttons and updateModel all index through m_curindex. Manual
 * navigation and model dragging stop that task and start it again, and OnTerm unsubscribes and
 * destroys both rooms.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using mygui2;
using entity;
using GamePlugins;

public class ShiZhuangLogic : UILogic
{
	private GuiAppearRoom m_room;
	private GameObject m_modelGo;
	private GameObject m_contentGo;
	private ShopModel m_model;
	/// <summary>
	/// Reused list widget: updateview clears it and adds one row per entry in m_showitems.
	/// </summary>
	private List m_shopitemlist;
	private GuiSceneRoom m_backani;

	private int m_curindex;	//当前显示的时装索引
	/// <summary>
	/// Order is next_itemid first, then unbought shop items, then bought items. For example, shop
	/// items [A,B,C], bought [B] and next N give [N,A,C,B].
	/// </summary>
	private List<int> m_showitems;				//商城显示的时装

	protected override void OnInit ()
	{
		m_modelGo = FindChild ("model");
		m_contentGo = FindChild ("Content");

		m_shopitemlist = mygui_ext.FindChild(m_contentGo,"Mask/shopitemlist").GetComponent<List>();

		GameObject rendergo= mygui_ext.FindChild(m_modelGo,"Image/RoomTouchArea");

		m_room = CustomRoom.CreateRoom<GuiAppearRoom> ("GuiAppearRoom");
		m_room.ViewType = AppearViewType.All;
		m_room.SetImage(mygui_ext.FindChild<RawImage>(m_modelGo,"Image"));
		m_room.SetCameraAdjust(0.25f, -1.5f, 12);
		m_room.SetTouchArea(rendergo);

		m_backani = CustomRoom.CreateRoom<GuiSceneRoom> ("GuiSceneRoom");
		m_backani.SetImage(FindChild("Sprite").GetComponent<RawImage>());
		string bgname = resource.PrefabBundle.GetResName (resource.ResPrefab.ScreenBGRoom_Pcall);
		m_backani.LoadScene (bgname);

		RoomTouchBehaviour rotatebh = rendergo.GetOrCreateComponent<RoomTouchBehaviour>();
		rotatebh.OnDragBeginEvent = onDragBegin;
		rotatebh.OnDragEndEvent = onDragEnd;

		m_model = PluginMM.shop.model;
		// OnTerm removes this handler, so after termination model updates no longer rebuild a
		// destroyed view.
		m_model.OnShiZhuangSelfUpdate += updateview;
	}
	
	protected override void OnShow()
	{
		m_model.SendGetShizhuangInfo ();
		m_model.SendGetShizhuangSelf();
		m_curindex = 0;
		updateview();
	}

	protected override void OnTerm()
	{
		m_model.OnShiZhuangSelfUpdate -= updateview;
		if (m_room) {
			m_room.Destroy ();
			m_room = null;
		}

		if (m_backani) {
			m_backani.Destroy();
			m_backani = null;
		}
	}
	
	private void updateitem(GameObject itemgo,int itemid){
		ShiZhuangShop shopinfo = DB.ShiZhuangShopMap[itemid];
		equip_ext.SetEquipBoxUI(itemgo.FindChild("Equipbox"),shopinfo.shiZhuangId);

		EquipBase eb = DB.EquipBaseMap[shopinfo.shiZhuangId];
		mygui_ext.SetText(itemgo.FindChild("Title"),eb.title);
		equip_ext.SetEquipTitleByQuality(itemgo.FindChild("Title"),eb.quality);

		GameObject buycta = itemgo.FindChild("limit");
		buycta.SetActive(false);
		GameObject gouimgo = itemgo.FindChild("GO");

		// The upcoming item shows a countdown instead of prices and never shows the "GO" object.
		bool isnext = (itemid == m_model.next_itemid);

		if (isnext) {
			buycta.SetActive(true);
			// updateChargeActTime is passed as the text callback together with 0.5f, so the shown
			// remaining time follows the server clock.
			buycta.FindChild ("time_txt").GetComponent<Text> ().SetDynText(updateChargeActTime,null,0.5f);
			gouimgo.SetActive(false);
		}else{
			gouimgo.SetActive(true);
			mygui_ext.SetText(itemgo.FindChild("Image"), Lang.GetString("#Lang_7228#",shopinfo.price));
			mygui_ext.SetText(itemgo.FindChild("BaoyueImage"), Lang.GetString("#Lang_1525#",shopinfo.baoyue_price));
			itemgo.FindChild("HasFlag").SetActive(m_model.haveMonthCard);
		}

		if (isnext) {
			equip_ext.SetEquipItemNewIcon(itemgo.FindChild("Equipbox"),true,"");
		}else if (itemid == m_model.shizhuangitems[0]) {
			equip_ext.SetEquipItemNewIcon(itemgo.FindChild("Equipbox"),true,"item_gou");
		}else{
			equip_ext.SetEquipItemNewIcon(itemgo.FindChild("Equipbox"),false,"item_gou");
		}

		// OnClick reads this attached ShiZhuangShop back from the clicked row.
		mygui_ext.SetData(itemgo,shopinfo);

		// Bought items stay listed but are grayed and made non-clickable, so they cannot be bought
		// again.
		bool isbuy = m_model.shizhuangBuyItems.Contains(itemid);

		if (isbuy) {
			itemgo.SetGrayAll(true);
			itemgo.GetComponent<Button>().interactable = false;
		}else{
			itemgo.SetGrayAll(false);
			itemgo.GetComponent<Button>().interactable = true;
		}
	}

	private string updateChargeActTime(Text text,object data){
		int lefttime = m_model.next_item_time - TimeUtils.GetServerTimeSec();
		return TimeUtils.Format_Time_By_Seconds (lefttime, true);
	}

	private void updateview(){
		// While hidden, model events are ignored; OnShow redraws once the panel is visible.
		if (!base.Visible) {
			return;
		}

		// The list is cleared before the null check, so stale rows disappear even when no shop
		// data has arrived yet.
		m_shopitemlist.RemoveAllItems(false);

		if (m_model.shizhuangitems==null) {
			return;
		}
		
		m_showitems = new List<int>();
		m_showitems.Add(m_model.next_itemid);
		
		//将商城所有的时装都显示出来
		for (int i = 0; i < m_model.shizhuangitems.Count; i++)
		{
			int itemid = m_model.shizhuangitems[i];
			bool isbuy = m_model.shizhuangBuyItems.Contains(itemid);

			if (!isbuy)
			{
				m_showitems.Add(itemid);
			}
		}

		for(int i=0;i<m_model.shizhuangBuyItems.Count;i++)
		{
			m_showitems.Add(m_model.shizhuangBuyItems[i]);
		}

		for(int i=0;i<m_showitems.Count;i++)
		{
			GameObject itemgo = m_shopitemlist.AddItem();
			updateitem(itemgo,m_showitems[i]);
		}

		updateModel();

		// Repeated refreshes do not stack cycling tasks.
		if (!IsTaskRuning("changeitem")) {
			StartTask("changeitem", changeitem());
		}

		//根据是否开通月卡来刷新界面
		m_contentGo.FindChild("libaomkdk").SetActive(!m_model.haveMonthCard);
		m_contentGo.FindChild("libaoykt").SetActive(m_model.haveMonthCard);
	}

	public IEnumerator changeitem(){
		while (true) {
			// Each pass yields 5000 before advancing the preview to the next index, wrapping at
			// the end.
			yield return 5000;
			
			changeIndex(m_curindex +1);
			updateModel();
		}
	}
	
	private void updateModel(){
		// m_curindex must be valid here. The list always holds at least next_itemid, and
		// changeIndex keeps the index in range.
		int itemid = m_showitems[m_curindex];
		ShiZhuangShop shopinfo = DB.ShiZhuangShopMap [itemid];
		
		entity.Character charactor = PluginMM.role.model.role;
		ulong gcid = charactor.gcid;
		
		RoleAppearData appdata = new RoleAppearData();
		appdata.gender = (byte)charactor.gender;
		appdata.prof = (byte)charactor.prof;
		appdata.avatar_id = shopinfo.shiZhuangId;
		appdata.weaponid = PluginMM.other_role.model.GetCharacterWeapon(gcid);
		appdata.shenbing_id = PluginMM.other_role.model.GetCharacterShenbing(gcid);
		appdata.wing_equip_id = PluginMM.other_role.model.GetCharacterWing(gcid);
		appdata.weapon_expire = PluginMM.other_role.model.GetCharacterWuqiParticalExpire(gcid);
		appdata.partical_expire = PluginMM.other_role.model.GetCharacterBodyParticalExpire(gcid);
		
		// Rotation is reset so each newly shown outfit starts facing the default direction.
		m_room.RotateY = 0;

		m_room.SetAppearData(appdata);

		EquipBase eb = DB.EquipBaseMap [shopinfo.shiZhuangId];

		mygui_ext.SetText(m_modelGo.FindChild ("Title"),eb.title);

		equip_ext.SetEquipTitleByQuality(m_modelGo.FindChild ("Title"),eb.quality);
	}

	private void changeIndex(int index)
	{
		// Wraps in both directions. With cnt=4, index 4 becomes 0 and index -1 becomes 3.
		int cnt = m_showitems.Count;
		
		if (index>=cnt)
		{
			m_curindex = 0;
		}else{
			if (index>=0)
			{
				m_curindex = index;
			}else{
				m_curindex = cnt-1;
			}
		}
	}

	protected override void OnClick(string id)
	{
		if (id.StartsWith("zhuangbox_")) {

			int money = 0;
			EquipBase eb;
			ShiZhuangShop shopinfo = mygui_ext.GetData (_cur_sender) as ShiZhuangShop;

			eb = DB.EquipBaseMap [shopinfo.shiZhuangId];

			// The upcoming item cannot be bought yet, so only a tip is shown.
			if (shopinfo.id == m_model.next_itemid)
			{
				BaseMM.notice.ShowTip(Lang.GetString("#Lang_428_30#"), false, false);
				return;
			}

			// Month-card holders see a cost of 0 in the confirmation text.
			if (!m_model.haveMonthCard)
			{
				money = shopinfo.price;
			}

			string msg = Lang.GetString ("#Lang_428_29#", TipsUtils.GetConsumeTips(money,true), HtmlUtils.SetColor(eb.title,EntityUtils.GetColorStyleByQuality(eb.quality))); 

			// The buy request is sent only if the player confirms.
			CommonMessagePanel.ShowYesNo("", msg, () => {m_model.SendShiZhuangBuy(shopinfo.id);}, null,"", 0);
		}

		if (id == "btnnext") {
			// Stopping and then starting again restarts the wait, so the next automatic advance
			// does not come right after a manual step.
			base.StopTask("changeitem");

			changeIndex(m_curindex+1);

			updateModel();

			if (!base.IsTaskRuning("changeitem")) {
				base.StartTask("changeitem", this.changeitem());
			}
		}
		
		if (id == "btnprev") {
			base.StopTask("changeitem");

			changeIndex(m_curindex-1);

			updateModel();

			if (!base.IsTaskRuning("changeitem")) {
				base.StartTask("changeitem", this.changeitem());
			}
		}

		if (id == "field_btn_open") {
			PluginMM.voucher.ShowPanel ("#Lang_1501#");
		}
	}

	/// <summary>
	/// Pausing the cycle while the player drags keeps the model from changing during rotation.
	/// </summary>
	private void onDragBegin(){
		base.StopTask("changeitem");
	}
	
	private void onDragEnd(){
		bool isrin = base.IsTaskRuning ("changeitem");
		// Cycling resumes only if no task is already running.
		if (isrin) {
			return;
		}
		base.StartTask("changeitem", this.changeitem());
	}
}

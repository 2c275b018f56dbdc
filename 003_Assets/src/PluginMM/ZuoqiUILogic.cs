/*
 * Drives a panel for the player's current horse, with 3D preview rooms, an item box, a progress
 * bar and buttons to feed or evolve. updateView reads the horse model and picks one of four
 * layouts: nothing owned, top level (no next level), feeding while eat_fruit_num is below the
 * required count, or evolving. Handlers are registered in OnInit and removed in OnTerm, so model
 * updates repaint the panel only while it lives. Auto evolve is a loop: jinhuabtn sets m_autoflag
 * and sends one request, and each HorseJinhuaRespEvent reaches AutoJinHua, which schedules the
 * next request or ends the run. updateitembox caches the owned count and item id that the click
 * handlers later read.
 */
#pragma warning disable 0219,0414,0642,0108,0169,0040
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

public class ZuoqiUILogic : UILogic {
	GameObject m_leftzuoqiBox;
	GameObject m_rightzuoqiBox;
	GameObject m_itembox;
	GameObject m_expbar;
	GameObject m_rightpanel;
	/// <summary>
	/// True while auto evolve keeps sending requests; cleared on show, on success, on cancel, on a
	/// gold shortfall and when the shop tip is shown.
	/// </summary>
	bool m_autoflag;
	/// <summary>
	/// Set by updateView when the horse has eaten fewer than the required count; the two buttons
	/// then feed instead of evolving.
	/// </summary>
	bool m_weishiFlag;
	/// <summary>
	/// m_havenum and m_itemid are written only by updateitembox, so click handlers use the values
	/// from the last repaint.
	/// </summary>
	int m_havenum;
	int m_itemid;
	HorseBase m_horsebaseinfo;
	ChHorse m_horseData;
	GuiAppearRoom m_leftRoom;
	GuiAppearRoom m_rightRoom;
	GuiAppearRoom m_fullLevelRoom;
	/// <summary>
	/// Cleared at the start of each top-level repaint and set again only when at least one of its
	/// two items is owned in the needed amount; btn_refresh checks it.
	/// </summary>
	bool m_can_udpatescore_flag;
	/// <summary>
	/// Records whether the purchase confirmation was already shown in the current auto run, so it
	/// appears once per run; jinhuabtn resets it.
	/// </summary>
	bool ShowTip = false;	
	/// <summary>
	/// The left and right rooms differ only in the last camera adjust value (13.78 against -14.84);
	/// the third room serves the top-level layout.
	/// </summary>
	protected override void OnInit ()
	{
		m_rightpanel = FindChild("new",false);
		m_leftzuoqiBox = m_rightpanel.FindChild("right/leftzuoqiBox", false);
		m_rightzuoqiBox = m_rightpanel.FindChild("right/zuoqiBox", false);
		m_itembox = m_rightpanel.FindChild("itembox", false);
		m_expbar = m_rightpanel.FindChild("right/expbar", false);
		m_leftRoom = CustomRoom.CreateRoom<GuiAppearRoom>("zuoqi_left");
		m_leftRoom.SetImage(m_leftzuoqiBox.FindChild<RawImage>("img", false));
		m_leftRoom.SetTouchArea (m_leftzuoqiBox.FindChild ("ZuoqiBox", false));
		m_leftRoom.ViewType = AppearViewType.All;
		m_leftRoom.RotateY = 90;
		m_leftRoom.SetCameraAdjust(3.4f,6.95f,13.78f);
		m_rightRoom = CustomRoom.CreateRoom<GuiAppearRoom>("zuoqi_right");
		m_rightRoom.SetImage(m_rightzuoqiBox.FindChild<RawImage>("img", false));
		m_rightRoom.SetTouchArea(m_rightzuoqiBox.FindChild("ZuoqiBox", false));
		m_rightRoom.ViewType = AppearViewType.All;
		m_rightRoom.RotateY = 90;
		m_rightRoom.SetCameraAdjust(3.4f,6.95f,-14.84f);
		m_fullLevelRoom = CustomRoom.CreateRoom<GuiAppearRoom>("zuoqi_fulllevel");
		m_fullLevelRoom.SetImage(FindChild<RawImage>("img", false));
		m_fullLevelRoom.SetTouchArea(this.FindChild("zoqibod", false));
		m_fullLevelRoom.ViewType = AppearViewType.All;
		m_fullLevelRoom.SetCameraAdjust(1f,5.49f,-1.33f);
		m_fullLevelRoom.RotateY = 90;
		PluginMM.zuoqi.model.HorseDataUpdataEvent += updateView;
		PluginMM.zuoqi.model.HorseJinhuaRespEvent += AutoJinHua;
	}
	
	/// <summary>
	/// Handlers are removed before the rooms are destroyed, so a late model event cannot repaint
	/// into destroyed rooms.
	/// </summary>
	protected override void OnTerm ()
	{
		PluginMM.zuoqi.model.HorseDataUpdataEvent -= updateView;
		PluginMM.zuoqi.model.HorseJinhuaRespEvent -= AutoJinHua;
		if (m_rightRoom) {
			m_rightRoom.Destroy ();
			m_rightRoom = null;
		}
		if (m_leftRoom) {
			m_leftRoom.Destroy ();
			m_leftRoom = null;
		}
		if (m_fullLevelRoom) {
			m_fullLevelRoom.Destroy ();
			m_fullLevelRoom = null;
		}
	}
	/// <summary>
	/// AutoJinHua ignores responses while hidden without clearing m_autoflag, so reopening the
	/// panel resets it here.
	/// </summary>
	protected override void OnShow ()
	{
		m_autoflag = false;
		updateView();
	}
	void updateView(){
		// Also runs from HorseDataUpdataEvent while hidden; skipping then avoids work, and OnShow
		// repaints.
		if(!Visible){
			return;
		}
		m_horseData = PluginMM.zuoqi.model.ChHorseInfoData;
		// No horse (null or id 0) shows only dwgl and hides both the upgrade and top-level
		// layouts.
		if(m_horseData == null || m_horseData.id == 0){
			m_rightpanel.SetActive(false);
			FindChild("dwgl", false).SetActive(true);
			FindChild("zoqibod/new", false).SetActive(false);
			return;
		}
		FindChild("dwgl", false).SetActive(false);
		m_horsebaseinfo = DB.HorseBaseMap[m_horseData.id];
		int eatnum = m_horseData.eat_fruit_num;
		int neednum = m_horsebaseinfo.eat_fruit_num;
		m_rightzuoqiBox.SetActive(true);
		// A null next level means the horse is at its top level, so the top-level layout replaces
		// the right panel.
		HorseBase nextbaseinfo = PluginMM.zuoqi.model.getNextLevelId(m_horsebaseinfo.evolve_lay_id);
		if(nextbaseinfo == null){
			m_rightpanel.SetActive(false);
			FindChild("zoqibod/new", false).SetActive(true);
			updateFulllLevelView(m_horseData,m_horsebaseinfo);
			return;
		}
		FindChild("zoqibod/new", false).SetActive(false);
		m_rightpanel.SetActive(true);
		if(PluginMM.zuoqi.model.ride_flag){
			m_rightpanel.FindChild("weishi", false).SetActive(true);
			m_rightpanel.FindChild("jinhua", false).SetActive(false);
		}
		else{
			m_rightpanel.FindChild("weishi", false).SetActive(false);
			m_rightpanel.FindChild("jinhua", false).SetActive(true);
		}
		// For example, eaten 3 of 10 gives the feed layout; eaten 10 of 10 gives the evolve
		// layout.
		if(eatnum < neednum)
		{
			m_weishiFlag = true;
			updateWeishiView(m_horseData,m_horsebaseinfo,nextbaseinfo);
		}
		else {
			m_weishiFlag = false;
			updateJinhuaView(m_horseData,m_horsebaseinfo,nextbaseinfo);
		}
	}

	/// <summary>
	/// Shows the owned count against neednum; when enough is owned the count is wrapped in a colour
	/// tag, e.g. have 3, need 2 gives "[fcf1bb]3[-]/2", while have 1 gives "1/2".
	/// </summary>
	void updateitembox(int itemid,int neednum){
		m_havenum = PluginMM.packageControl.model.GetEquipNumberByID (itemid,false);
		var itembox = m_itembox;
		itembox.SetEquipBoxUI(itemid,m_havenum,0,2,true,false,true,-1);
		m_itemid = itemid;	
		string desc;
		bool isless = m_havenum < neednum;
		if (isless) {
			desc = string.Format("{0}/{1}",m_havenum,neednum);
		} else {
			desc = string.Format("[fcf1bb]{0}[-]/{1}",m_havenum,neednum);
		}
		itembox.FindChild("NumberLabel", false).SetTextAndActive(desc);
		EquipBase equip = DB.EquipBaseMap[itemid];
		itembox.SetData(equip);
	}
	/// <summary>
	/// Shows name, harm values with bonus suffixes and the preview model, then two fixed items
	/// needing 5 and 1. The early return when param is missing leaves m_can_udpatescore_flag false.
	/// </summary>
	void updateFulllLevelView(ChHorse horseinfo, HorseBase horsebaseinfo){
		m_can_udpatescore_flag = false;
		GameObject box = FindChild("zoqibod/new",false);
		GameObject nameObj = box.FindChild("right/leftzuoqiBox",false);
		nameObj.SetText("name",horsebaseinfo.nick);
		box.FindChild("left/pever", false).SetActive(false);
		GameObject changhe = nameObj.FindChild("changhe",false);
		changhe.SetText(Lang.GetString("zuoqi_full_harm",horseinfo.addi_harm + getharmAddstring(),horseinfo.reduce_harm + getharmReducestring()));
		HorseAppearData horsedata = new HorseAppearData ();
		horsedata.SetBaseId(horsebaseinfo.id);
		m_fullLevelRoom.SetAppearData(horsedata);
		if (PluginMM.zuoqi.model.ride_flag) {
			FindChild("xzcdqzyhhuangyezi",false).SetActive(true);
			FindChild("iamge",false).SetActive(false);
		} else {
			FindChild("xzcdqzyhhuangyezi",false).SetActive(false);
			FindChild("iamge",false).SetActive(true);
		}
		ZuoqiModel model = PluginMM.zuoqi.model;
		GameObject param = box.FindChild("left/param",false,false);
		if (param == null) {
			return;
		}
		param.SetActive(true);
		GameObject jinhuaLearn = param.FindChild("yhhbox",false);

		GameObject jinhuaLearn1 = jinhuaLearn.FindChild("itembox",false);
		int weishineng = 21011301;
		equip_ext.SetEquipBoxUI(jinhuaLearn1, weishineng, 0, 0, 2, true, false, true, -1);
		int havenum = PluginMM.packageControl.model.GetEquipNumberByID(weishineng,false);
		GameObject itembox1 = jinhuaLearn1.FindChild("NumberLabel",false);
		itembox1.SetActive(true);
		int needpropnum = 5;
		bool isNotEnough = havenum<needpropnum;
		if (isNotEnough) {
			itembox1.SetText (string.Format("{0}/{1}",havenum,needpropnum));
		} else {
			itembox1.SetText(string.Format("[fcf1bb]{0}[-]/{1}",havenum,needpropnum));
		}

		GameObject jinhuaLearn2 = jinhuaLearn.FindChild("itembox1",false);
		equip_ext.SetEquipBoxUI(jinhuaLearn2, 21011302, 0, 0, 2, true, false, true, -1);
		GameObject itembox2 = jinhuaLearn2.FindChild("NumberLabel",false);
		int have = PluginMM.packageControl.model.GetEquipNumberByID(21011302,false);
		itembox2.SetActive(true);
		if (have < 1) {
			itembox2.SetText(string.Format("{0}/{1}",have,1));
		} else {
			itembox2.SetText(string.Format("[fcf1bb]{0}[-]/{1}",have,1));
		}

		// The flag is set unless both items are short, so owning 5 of the first or 1 of the second
		// is enough; the red flag is cleared too.
		if (!(isNotEnough && have < 1)) {
			m_can_udpatescore_flag = true;
			model.show_horsescore_redflag = false;
			ZuoqiPanel.AddLeftFlags("horsescore", false);
		}

		GameObject corescore = param.FindChild("horse",false);
		corescore.SetText(Lang.GetString("1130",model.ch_info.horse_score,model.ch_info.score_toplist_rank));
	}

	/// <summary>
	/// Adds the rank reward's addi_harm to the extra effect's value; e.g. 30 and 20 give "(+50)",
	/// and a sum of zero or less gives "".
	/// </summary>
	string getharmAddstring(){
		ZuoqiModel model = PluginMM.zuoqi.model;
		ToplistReward reward = ToplistUtils.GetToplistRewardByRank(152, model.ch_info.score_toplist_rank);
		int addharm = 0;
		if (reward != null) {
			addharm = HashtableUtils.GetInt(reward.effect_values, "addi_harm");
		}
		if (model.ch_info.extra_effect != null) {
			addharm += model.ch_info.extra_effect.addi_harm;
		}
		if (addharm <= 0) {
			return "";
		}
		return string.Format("(+{0})", addharm);
	}

	/// <summary>
	/// Same as getharmAddstring with reduce_harm values; here only a sum of exactly zero gives "".
	/// </summary>
	string getharmReducestring(){
		ZuoqiModel model = PluginMM.zuoqi.model;
		ToplistReward reward = ToplistUtils.GetToplistRewardByRank(152, model.ch_info.score_toplist_rank);
		int reduceharm = 0;
		if (reward != null) {
			reduceharm = HashtableUtils.GetInt(reward.effect_values, "reduce_harm");
		}
		if (model.ch_info.extra_effect != null) {
			reduceharm += model.ch_info.extra_effect.reduce_harm;
		}
		if (reduceharm == 0) {
			return "";
		}
		return string.Format("(+{0})", reduceharm);
	}
	
	/// <summary>
	/// The right box shows the next level with its initial harm values, the left box the current
	/// horse. The item need is fixed at 2, and progress is eaten over required, e.g. 3 of 10 gives
	/// 0.3.
	/// </summary>
	void updateWeishiView(ChHorse horseinfo, HorseBase horsebaseinfo, HorseBase nextbaseinfo){
		if (nextbaseinfo != null) {
			m_rightzuoqiBox.SetText("nameLabel", nextbaseinfo.nick);
			GameObject rightchanghe = m_rightzuoqiBox.FindChild("changhe",false);
			rightchanghe.SetTextByArgs(nextbaseinfo.init_addi_harm+getharmAddstring(),nextbaseinfo.init_reduce_harm+getharmReducestring());
			var horsedata = new HorseAppearData();
			horsedata.SetBaseId(nextbaseinfo.id);
			m_rightRoom.SetAppearData(horsedata);
		}else{
			m_rightzuoqiBox.SetActive(false);
		}
		m_leftzuoqiBox.SetText("nameLabel", horsebaseinfo.nick);
		GameObject leftchanghe = m_leftzuoqiBox.FindChild("changhe",false);
		leftchanghe.SetTextByArgs(horseinfo.addi_harm+getharmAddstring(),horseinfo.reduce_harm+getharmReducestring());
		HorseAppearData lefthorseData = new HorseAppearData();
		lefthorseData.SetBaseId(horsebaseinfo.id);
		m_leftRoom.SetAppearData(lefthorseData);
		int fruit_equip_id = horsebaseinfo.fruit_equip_id;
		updateitembox(fruit_equip_id,2);
		float progress = (float)horseinfo.eat_fruit_num / horsebaseinfo.eat_fruit_num;
		m_expbar.FindChild("progressBar",false).GetComponent<ClipSlider>().Value = progress;
		string progressString = Lang.GetString("zuoqi_weishi_progress",horseinfo.eat_fruit_num,horsebaseinfo.eat_fruit_num);
		m_expbar.FindChild("label",false).SetText(progressString);
		FindChild("yiziwu",false).SetText(Lang.GetString("2548"));
		FindChild("jinhuabtn",false).SetText(Lang.GetString("zuoqi_weishi_btn"));
		FindChild("jinhuabox",false).SetActive(false);
	}
	/// <summary>
	/// Progress counts failed evolves against twice evolve_proba_param2; e.g. param2 10 gives a
	/// maximum of 20, and 5 failures give 0.25 with the label showing 5 and 20.
	/// </summary>
	void updateJinhuaView(ChHorse horseinfo, HorseBase horsebaseinfo, HorseBase nextbaseinfo){
		bool HasNextLevel = nextbaseinfo != null;
		if (HasNextLevel) {
			m_rightzuoqiBox.SetText("nameLabel", nextbaseinfo.nick);
			var changheObject = m_rightzuoqiBox.FindChild("changhe",false);
			changheObject.SetTextByArgs(nextbaseinfo.init_addi_harm+getharmAddstring(),nextbaseinfo.init_reduce_harm+getharmReducestring());
			var horsedata = new HorseAppearData();
			horsedata.SetBaseId(nextbaseinfo.id);
			m_rightRoom.SetAppearData(horsedata);
		}else{
			m_rightzuoqiBox.SetActive(false);
		}
		m_leftzuoqiBox.SetText("nameLabel", horsebaseinfo.nick);
		GameObject leftchanghe = m_leftzuoqiBox.FindChild("changhe",false);
		leftchanghe.SetTextByArgs(horseinfo.addi_harm+getharmAddstring(),horseinfo.reduce_harm+getharmReducestring());
		HorseAppearData lefthorseData = new HorseAppearData();
		lefthorseData.SetBaseId(horsebaseinfo.id);
		m_leftRoom.SetAppearData(lefthorseData);

		int fruit_equip_id = horsebaseinfo.evolve_equip_id;
		updateitembox(fruit_equip_id,horsebaseinfo.evolve_equip_num);
		FindChild("yiziwu",false).SetText(Lang.GetString("2549"));
		SetAutoBtnText();

		float maxProba = horsebaseinfo.evolve_proba_param2 * 2f;
		int eatNum = horseinfo.evolve_failed_num;
		float progress = eatNum / maxProba;
		m_expbar.FindChild("progressBar",false).GetComponent<ClipSlider>().Value = progress;
		string progressString = Lang.GetString("750",eatNum,System.Convert.ToInt32(maxProba));
		m_expbar.FindChild("label",false).SetText(progressString);
		FindChild("jinhuabox",false).SetActive(true);
	}

	/// <summary>
	/// Rounds the owned count down to an even number, e.g. 5 gives 4. With at least 2, it sends
	/// either that whole amount or 2.
	/// </summary>
	void weishiReq(bool allflag){
		int starnum = (m_havenum / 2);
		int needdianshu = 2 * starnum;
		if (needdianshu >= 2) {
			if (allflag) {
				PluginMM.zuoqi.model.HorseEatReq(needdianshu);
			} else {
				PluginMM.zuoqi.model.HorseEatReq(2);
			}
			return;
		}
		// Fewer than 2 owned: confirm a purchase first. For the whole amount, e.g. need 10, eaten
		// 3, own 1 gives 6 to buy, and confirming requests the remaining 7.
		int price = PluginMM.equipControl.model.GetEquipPrice (m_itemid);
		var tips = "";
		if (allflag) {
			int diff = m_horsebaseinfo.eat_fruit_num - m_horseData.eat_fruit_num - m_havenum;
			tips = Lang.GetString("747",TipsUtils.GetConsumeTips(price * diff,true));
			CommonMessagePanel.ShowYesItemdropNo("",tips,m_itemid,()=>{
				PluginMM.zuoqi.model.HorseEatReq(m_horsebaseinfo.eat_fruit_num - m_horseData.eat_fruit_num);
			},null,"");
		} else {
			int diff2 = 2 - m_havenum;
			tips = Lang.GetString("748",TipsUtils.GetConsumeTips(price * diff2,true));
			CommonMessagePanel.ShowYesItemdropNo("",tips,m_itemid,()=>{
				PluginMM.zuoqi.model.HorseEatReq(2);
			},null,"2548");
		}
	}
	
	/// <summary>
	/// Sends one evolve request for auto mode. If items are short, it shows the shop tip when the
	/// shop is open, or checks gold against the missing items' price. Either the shop tip or a gold
	/// shortfall ends the run.
	/// </summary>
	void SendOneJinHuaReq(){
		bool ok = m_havenum >= m_horsebaseinfo.evolve_equip_num;
		if (ok) {
			PluginMM.zuoqi.model.HorseEnvoluteReq(1);
			return;
		}
		int market_price = PluginMM.equipControl.model.GetEquipPrice (m_itemid);
		bool isopen = PluginMM.shop.model.is_active_shopOpen();
		if (isopen) {
			PluginMM.shop.model.GoActiveShopTip(m_itemid);
			m_autoflag = false;
			SetAutoBtnText();
			return;
		}
		int needvalue = 0;
		// e.g. need 3, own 1, price 50 gives (3 - 1) * 50 = 100 gold; owning none charges all 3.
		if (m_havenum <= 0) {
			needvalue = m_horsebaseinfo.evolve_equip_num * market_price;
		} else {
			needvalue = (m_horsebaseinfo.evolve_equip_num - m_havenum) * market_price;
		}
		ok = PluginMM.role.model.role.gold >= needvalue;
		if (!ok) {
			BaseMM.notice.ShowTip(Lang.GetString("zuoqi_gold_lack"), false, false);
			m_autoflag = false;
			SetAutoBtnText();
			FindChild("jinhuabtn",false).SetText(Lang.GetString("753"));
			return;
		}
		// Only the first purchase in a run asks for confirmation; yes sends and keeps auto on, no
		// ends the run. Later steps send without asking.
		if (!ShowTip && m_autoflag) {
			var tips = Lang.GetString("zuoqi_jinhua_buy_tip",m_horsebaseinfo.evolve_equip_num * market_price);
			CommonMessagePanel.ShowYesItemdropNo("",tips,m_itemid,()=>{
				m_autoflag = true;
				SetAutoBtnText();
				PluginMM.zuoqi.model.HorseEnvoluteReq(1);
			},()=>{
				m_autoflag = false;
				SetAutoBtnText();
			},"");
			ShowTip = true;
			return;
		}
		PluginMM.zuoqi.model.HorseEnvoluteReq(1);
	}
	

	/// <summary>
	/// Yields one step before sending, so the next request goes out from the task rather than from
	/// inside the response handler.
	/// </summary>
	IEnumerator JinhuaTask(){ 
		yield return 100;
		SendOneJinHuaReq(); 
	}
	
	/// <summary>
	/// Handles each evolve response. When not in auto mode it only plays the effect on success. In
	/// auto mode, success ends the run with the effect; a failure continues only while the eaten
	/// count still meets the required count, otherwise the run ends.
	/// </summary>
	void AutoJinHua(bool sucessflag = false){
		if (!this.Visible) {
			return;
		}
		if (!m_autoflag) {
			if (sucessflag) {
				base.PlayEffect("ui_qianghua",this.gameObject,Vector2.zero,5f,-5);
			}
			return;
		}
		int havenum = m_horseData.eat_fruit_num;
		int neednum = m_horsebaseinfo.eat_fruit_num;
		if (sucessflag) {
			m_autoflag = false;
			base.PlayEffect("ui_qianghua",this.gameObject,Vector2.zero,5f,-5);
			return;
		}
		bool ok = havenum >= neednum;
		if (!ok) {
			m_autoflag = false;
			SetAutoBtnText();
			return;
		}
		base.StartTask("zuoqi-auto-jinhua",JinhuaTask());
	}

	/// <summary>
	/// Label 753 is shown when idle and 754 while auto runs; every change to m_autoflag calls this
	/// to keep the button in step.
	/// </summary>
	void SetAutoBtnText(){
		bool noauto = !m_autoflag;
		if (noauto) {
			FindChild("jinhuabtn",false).SetText(Lang.GetString("753"));
		} else {
			FindChild("jinhuabtn",false).SetText(Lang.GetString("754"));
		}
	}

	/// <summary>
	/// Dispatches clicks by child id. yiziwu and jinhuabtn each have their own one-second throttle
	/// key, so a fast second click is dropped.
	/// </summary>
	protected override void OnClick(string id)
	{	
		if (id == "yiziwu") {
			bool flag = TimeUtils.CheckFreq ("zuoqi_got_score",1000);
			if (!flag) {
				return;
			}
			if (m_weishiFlag) {
				weishiReq(false);
				return;
			}
			// A single manual evolve is refused while an auto run is going, so two request streams
			// never overlap.
			if (m_autoflag) {
				BaseMM.notice.ShowTip(Lang.GetString("zuoqi_auto_running"), false, true);
				return;
			}
			bool nostarnum = m_havenum < m_horsebaseinfo.evolve_equip_num;
			if (!nostarnum) {
				PluginMM.zuoqi.model.HorseEnvoluteReq(1);
				return;
			}
			bool isopen = PluginMM.shop.model.is_active_shopOpen();
			if (isopen) {
				PluginMM.shop.model.GoActiveShopTip(m_itemid);
				m_autoflag = false;
				SetAutoBtnText();
				return;
			}
			// Same cost rule as SendOneJinHuaReq, but the confirmation text differs: string 746
			// when none are owned, and a text that includes the owned count otherwise.
			int market_price = PluginMM.equipControl.model.GetEquipPrice(m_itemid);
			string tips = "";
			int needvalue;
			if (m_havenum <= 0) {
				needvalue = m_horsebaseinfo.evolve_equip_num * market_price;
				tips = Lang.GetString("746",TipsUtils.GetConsumeTips(needvalue,true));
			} else {
				needvalue = (m_horsebaseinfo.evolve_equip_num - m_havenum) * market_price;
				tips = Lang.GetString("zuoqi_jinhua_lack_tip",m_havenum,TipsUtils.GetConsumeTips(needvalue,true));
			}
			CommonMessagePanel.ShowYesItemdropNo("",tips,m_itemid,()=>{
				PluginMM.zuoqi.model.HorseEnvoluteReq(1);
			},null,"2549");
			return;
		}

		// Toggles auto mode; starting resets ShowTip so the purchase confirmation can appear again
		// and sends the first request right away.
		if (id == "jinhuabtn") {
			bool flag = TimeUtils.CheckFreq ("zuoqi_auto_jinhua",1000);
			if (!flag) {
				return;
			}
			if (m_weishiFlag) {
				weishiReq(true);
				return;
			}
			if (m_autoflag) {
				m_autoflag = false;
				SetAutoBtnText();
				ShowTip = false;
				return;
			}
			ShowTip = false;
			m_autoflag = true;
			SetAutoBtnText();
			SendOneJinHuaReq();
			return;
		}

		if (id == "itembox") {
			return;
		}
		// jinhua asks for riding true and weishi for false; updateView shows weishi while
		// ride_flag is set and jinhua otherwise.
		if (id == "jinhua") {
			PluginMM.zuoqi.model.RideHorseReq(true);
			return;
		}
		if (id == "weishi") {
			PluginMM.zuoqi.model.RideHorseReq(false);
			return;
		}
		bool ishelp = id == "help";
		if(ishelp){
			CommonHelpPanel.ShowHelp(Lang.GetString("1131"),TextAnchor.UpperLeft);
			return;
		}
		bool iszuoqibg = id == "zuoqibg";
		if(iszuoqibg){				
			PluginMM.zuoqi.ShowZuoqiReward(152);
			return;	
		}
		if (id == "toplistbtn") {
			PluginMM.toplist.ShowToplistCommonPanel(152);
			return;
		}
		// Score refresh works only after the top-level layout found enough items to set
		// m_can_udpatescore_flag.
		if(id == "btn_refresh"){
			if(!m_can_udpatescore_flag){
				BaseMM.notice.ShowTip(Lang.GetString("zuoqi_score_locked"), false, false);
				return;
			}
			PluginMM.zuoqi.model.SendScoreTop(1);
		}
	}
}

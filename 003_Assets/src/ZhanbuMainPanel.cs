/*
 * Drives a card-divination panel: on show it requests the divination result and polls until the
 * model's event reports it, then lays out either a fan of face-down cards or the one already drawn
 * card. Clicking a "Join" card sets `_play_join_card`, so OnUpdate slides the fanned cards toward
 * the origin each frame; only when all have arrived does the particle effect start. Clicking a
 * card while the result is still open waits for a nonzero `_zhanbuid`, flips that card and sets
 * `_has_finish`. The next click then swaps to the single-card result view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class ZhanbuMainPanel : MyPanel2 {
	private ZhanbuControl _control;
	public int cardpair;				//牌对数
	public float centerposheight;		//中心位置高
	public float verticalstep;			//牌纵向间隔
	public float horizentalstep;		//牌横向间隔
	public float interwidth;			//中间间隔
	public float rotaterate;			//旋转率
	/// <summary>
	/// Multiplied by `movesteprate` and the frame time to give the distance a card moves per
	/// update; `SetJoinCard` sets the rate to 1.01 and the end of a gather sets it to 5.
	/// </summary>
	float movestep;						//动态移动步长
	float movesteprate;					//移动率
	bool _has_attend;					//已占卜
	bool _play_join_card;				//播放领牌动画中
	bool _has_receive;					//协议已返回
	bool _has_finish;					//是否动画已完成 

	protected override void OnInit() {
		// The subscription is made here so the handler is already in place before OnShow sends the
		// request; `_showzhanbuinfo` only waits on the flag that the handler sets.
		_control.model.OnReceiveZhanbuInfo += OnShowZhanbuResult;
		_has_attend = false;
		_play_join_card = false;
		_has_receive = false;
		_has_finish = false;
	}

	protected override void OnShow() {
		_control.model.SendGetZhanbuInfo();
		StartTask("_4_zhanbu", _showzhanbuinfo());
	}
	//协议与动画同步显示
	void OnShowZhanbuResult() {
		_has_receive = true;
	}

	/// <summary>
	/// Each card moves along the straight line from its position to the origin. With x=-200, y=-100
	/// and a step of 10, rate is 2, so the card moves to (-190, -95). Once |x| is within one step,
	/// the card snaps to (0,0). The centre card, Card(2*cardpair), is not part of this loop.
	/// </summary>
	protected override void OnUpdate() {
		bool all_arrived = true;
		if (!_play_join_card)
			return;
		GameObject go = FindChild("BackGroud", false, true);
		RectTransform rt;
		for (int i = 0; i < 2*cardpair; ++i) {
			string name = "Card"+i;
			rt = mygui_ext.FindChild(go, name, false, true).GetComponent<RectTransform>();
			float now_time = Time.deltaTime*100;
			if (Mathf.Abs(rt.anchoredPosition.x) > movestep * movesteprate * now_time) {
				float rate = rt.anchoredPosition.x/rt.anchoredPosition.y;
				int flag_x = (rt.anchoredPosition.x > 0 ? 1 : -1);
				int flag_y = (rt.anchoredPosition.y > 0 ? 1 : -1);
				rt.anchoredPosition = new Vector2(flag_x * (Mathf.Abs(rt.anchoredPosition.x) - now_time*movestep*movesteprate), 
				                                  flag_y * (Mathf.Abs(rt.anchoredPosition.y) - now_time*movestep*movesteprate/rate));
				all_arrived = false;
			}
			else {
				rt.anchoredPosition = new Vector2(0f, 0f);
			}
		}
		// Ending the gather clears `_play_join_card`, which releases the wait in
		// `_playzhanbueffect1`.
		if (all_arrived) {
			_play_join_card = false;
			movesteprate = 5f;
		}
	}

	
	protected override void OnHide() {
	}

	
	public override bool OnPressBack() {
		return true;
	}

	protected override void OnClick(string id) {
		// Once a flip has finished, any click of any id first resets the view to the single drawn
		// card, and the other branches are skipped.
		if (_has_finish) {
			_has_finish = false;
			FindChild("CARDFOAMB03", false, true).SetActive(false);
			FindChild("ImageMask", false, true).SetActive(false);
			InitOneCard();
			return;
		}
		// A flip is only accepted while the model's `_isexpire` is set, which is the same
		// condition `_showzhanbuinfo` uses to show the fan instead of a finished result.
		if (id.StartsWith("Card") && !id.Contains("Join") && _control.model._isexpire) {	//翻牌动作
			_control.ClickZhanbu();
			this.StartTask("zhanbufanpai", _playzhanbufanpai(id));
			return;
		}
		if (id.StartsWith("Card") && id.Contains("Join") && !_play_join_card && !_has_attend) {
			SetJoinCard();
			this.StartTask("zhanbueffect1", _playzhanbueffect1());
			return;
		}
		if (id == "btn_back") {
			Hide();
		}else if(id=="little_header_icon"){
			Hide();
			int open_id=0;
			int func_Id=0;
			// The scan covers the whole table, so the last row whose id matches wins; if no row
			// matches, `open_id` stays 0.
			while(func_Id<DB.ZhanBuList.Count){
				if(_control.model._zhanbuid==DB.ZhanBuList[func_Id].id){
					open_id=DB.ZhanBuList[func_Id].open_func_id;
				}
				func_Id++;
			}
			PluginMM.dailytask.GotoFunction(open_id, 0, 0);
		}
	}

	IEnumerator _showzhanbuinfo() {
		// This polls until `OnShowZhanbuResult` sets `_has_receive`, so the layout always uses the
		// received `_isexpire` and `_zhanbuid`.
		while (!_has_receive)
			yield return 100;
		_has_attend = !_control.model._isexpire;
		if (!_has_attend) {
			InitAllCard();	//以静态排放
		}
		else {
			InitOneCard();   //直接加载出占卜信息
		}
		_play_join_card = false;
	}
	
	//摆放动态效果
	IEnumerator _playzhanbueffect1() {
		// This waits for OnUpdate to finish gathering the cards before it plays the effect.
		while (_play_join_card)
			yield return 100;
		GameObject go = this.FindChild("CARDFOAMB03", false, true);
		PlayEffect("zhanbueffect1", go, Vector2.zero, 0f, -5);
		StartTask("zhanbueffect", _playzhanbuanimation());
	}

	//粒子效果
	IEnumerator _playzhanbuanimation() {
		this.FindChild("ImageMask", false, true).SetActive(true);
		this.FindChild("CARDFOAMB03", false, true).SetActive(true);
		Animation gout = FindChild("CARDFOAMB03", false, true).GetComponent<Animation>();
		if (gout != null)
			gout.Play();
		for (int i = 1; i <= 5; ++i) {
			string temp = "zhanbu_effect"+i+".prefab";
			Animation an = this.FindChild(temp, false, true).GetComponent<Animation>();
			if (an != null)
				an.Play();
		}
		yield return 0;
	}

	//翻牌动态效果
	IEnumerator _playzhanbufanpai(string id) {
		// This polls until the model holds a nonzero result id, so the face shown always comes
		// from the received result.
		while (_control.model._zhanbuid == 0)
			yield return 100;
		string image_name = "BackGroud/"+id+"/ImageFront";
		string card_name = "BackGroud/"+id;
		GameObject image = this.FindChild(image_name, false, true);
		if (image != null) {
			int res_id = 0;
			int is_front_side = 0;
			string title = "";
			// The lookup scans every row, and the last match wins. If nothing matches, `res_id`
			// stays 0 and the title stays empty.
			for (int i = 0; i < DB.ZhanBuList.Count; ++i) {
				if (_control.model._zhanbuid != DB.ZhanBuList[i].id)
					continue;
				res_id = DB.ZhanBuList[i].res_id;
				is_front_side = DB.ZhanBuList[i].is_front_side;
				title = DB.ZhanBuList[i].title;
			}
			GameObject go = this.FindChild(card_name, false, true);
			mygui_ext.FindChild(go, "txt_zhanbu_card", false, true).SetActive(true);
			mygui_ext.SetText(mygui_ext.FindChild(go, "txt_zhanbu_card", false, true), title);
			string name;
			// The ids are zero-padded to two digits: 7 gives "img_zhanbu_card07" and 12 gives
			// "img_zhanbu_card12".
			if (res_id < 10)
				name = "img_zhanbu_card0"+res_id;
			else
				name = "img_zhanbu_card"+res_id;
			mygui_ext.SetRawImage(image, name);
			if (is_front_side==0)
				image.transform.Rotate(0f, 0f, 180f);
		}
		GameObject card = this.FindChild("BackGroud/"+id, false, true);
		PlayEffect("zhanbuguang1", card, Vector2.zero, 0f, -5);
		Animation an = this.FindChild("BackGroud/"+id+"/zhanbuguang", false, true).GetComponent<Animation>();
		if (an != null)
			an.Play();
		// This stops the five ambient effects, except the one whose index matches the clicked
		// card's id.
		for (int i = 1; i <= 5; ++i) {
			if ("Card"+i == id)
				continue;
			Animation effect = this.FindChild("zhanbu_effect"+i+".prefab", false, true).GetComponent<Animation>();
			if (effect != null)
				effect.Stop();
		}
		yield return 1000;
		
		// These flags are set only after the yield, so the click that resets to the single card
		// can only happen after the flip has played.
		_has_finish = true;
		_has_attend = true;
	}

	
	//设置翻牌开始
	public void SetJoinCard() {
		this._play_join_card = true;
		movesteprate = 1.01f;
	}

	
	/// <summary>
	/// Builds a one-item list for the drawn card and fills in its title and description from the
	/// last matching table row. When `_canzhanbu` is false, it shows the card image and hides the
	/// shortcut icon. Otherwise it hides the image and shows the icon only when `open_id` is
	/// nonzero.
	/// </summary>
	public void InitOneCard() {//初始化单张牌
		FindChild("CARDFOAMB03", false, true).SetActive(false);
		FindChild("ImageMask", false, true).SetActive(false);
		this.FindChild("txt_getcard", false, true).SetActive(false);
		GameObject go = FindChild("spr_card", false, true);
		GameObject ListObj = mygui_ext.FindChild(go, "getcardlist", false, true);
		List<ZhanBu> zhanbulist;
		ZhanBu zhanbu_one;
		string title = "";
		string desc = "";
		int res_id = 0;
		int is_front_side = 0;
		int open_id = 0;
		for (int i = 0; i < DB.ZhanBuList.Count; ++i) {		//加载卡牌
			if (_control.model._zhanbuid != DB.ZhanBuList[i].id)
				continue;
			is_front_side = DB.ZhanBuList[i].is_front_side;
			title = DB.ZhanBuList[i].title;
			desc = DB.ZhanBuList[i].desc;
			res_id = DB.ZhanBuList[i].res_id;
			open_id = DB.ZhanBuList[i].open_func_id;
		}
		mygui_ext.SetText(mygui_ext.FindChild(go, "txt_zhanbu_card01", false, true), title);
		mygui_ext.SetText(mygui_ext.FindChild(go, "txt_ZhanBuWord", false, true), desc);
		mygui_ext.FindChild(go, "txt_zhanbu_card01", false, true).SetActive(true);
		mygui_ext.FindChild(go, "txt_ZhanBuWord", false, true).SetActive(true);
		if (!_control.model._canzhanbu) {
			mygui_ext.FindChild(go, "img_zhanbu_card01", false, true).SetActive(true);
			mygui_ext.FindChild(go, "little_header_icon", false, true).SetActive(false);
		}
		else {
			mygui_ext.FindChild(go, "img_zhanbu_card01", false, true).SetActive(false);
			if (open_id != 0)
				mygui_ext.FindChild(go, "little_header_icon", false, true).SetActive(true);
		}
		zhanbulist = new List<ZhanBu>();
		zhanbu_one = new ZhanBu();
		zhanbu_one.res_id = res_id;
		zhanbu_one.is_front_side = is_front_side;
		zhanbulist.Add(zhanbu_one);
		ListObj.GetComponent<UnityEngine.UI.List>().UpdateItems<ZhanBu>(zhanbulist, SetCardItem, 0);
	}

	/// <summary>
	/// Creates 2*cardpair+1 items with `res_id` 0, so every texture is hidden, and then fans them
	/// out. For example, with cardpair=2, horizentalstep=50, interwidth=20, centerposheight=100,
	/// verticalstep=10 and rotaterate=5: Card0 goes to (-120,80) rotated 10, Card1 to (-70,90)
	/// rotated 5, Card3 to (70,90) rotated -5, Card2 to (120,80) rotated -10, and Card4 to (0,100).
	/// </summary>
	public void InitAllCard() {	//初始化所有牌
		FindChild("CARDFOAMB03", false, true).SetActive(false);
		FindChild("ImageMask", false, true).SetActive(false);
		this.FindChild("txt_getcard", false, true).SetActive(false);
		GameObject go = FindChild("spr_card", false, true);
		mygui_ext.FindChild(go, "txt_zhanbu_card01", false, true).SetActive(false);
		mygui_ext.FindChild(go, "txt_ZhanBuWord", false, true).SetActive(false);
		mygui_ext.FindChild(go, "img_zhanbu_card01", false, true).SetActive(false);
		mygui_ext.FindChild(go, "little_header_icon", false, true).SetActive(false);
		GameObject ListObj = mygui_ext.FindChild(go, "getcardlist", false, true);
		List<ZhanBu> zhanbulist = new List<ZhanBu>();
		ZhanBu zhanbu_one;
		int curr_num;		//每边越过的牌数
		float loc_x;
		float loc_y;
		string name;
		RectTransform rt;

		for (curr_num = 0; curr_num < 2*cardpair+1; ++curr_num) {
			zhanbu_one = new ZhanBu();
			zhanbu_one.is_front_side = 1;
			zhanbulist.Add(zhanbu_one);
		}
		// The list must be populated before the loops below, because they look up the Card0…
		// children it creates by name.
		ListObj.GetComponent<UnityEngine.UI.List>().UpdateItems<ZhanBu>(zhanbulist, SetCardItem, 0);

		for (curr_num = 0; curr_num < cardpair; ++curr_num) {	//左边
			loc_x=-(cardpair-curr_num)*horizentalstep-interwidth;
			loc_y=centerposheight-(cardpair-curr_num)*verticalstep;
			name = "Card"+curr_num;
			rt = mygui_ext.FindChild(ListObj, name, false, true).GetComponent<RectTransform>();
			rt.anchoredPosition = new Vector2(loc_x, loc_y);//初始化位置
			rt.Rotate(0f, 0f, rotaterate*(cardpair-curr_num));
		}
		for (curr_num = 0; curr_num < cardpair; ++curr_num) {	//右边
			loc_x=(curr_num+1)*horizentalstep+interwidth;
			loc_y=centerposheight-(curr_num+1)*verticalstep;
			// Right-side positions are filled from the outer end inward: curr_num 0 gives
			// Card(2*cardpair-1), the card next to the centre.
			name = "Card"+(2*cardpair-curr_num-1);
			rt = mygui_ext.FindChild(ListObj, name, false, true).GetComponent<RectTransform>();
			rt.anchoredPosition = new Vector2(loc_x, loc_y);
			rt.Rotate(0f, 0f, -rotaterate*(curr_num+1));
		}
		name = "Card"+(2*cardpair);
		mygui_ext.FindChild(ListObj, name, false, true).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, centerposheight);
	}

	

	
	/// <summary>
	/// Item callback used by both layouts. A `res_id` of 0 hides the face texture, and any other
	/// value loads the zero-padded image name. `is_front_side` chooses between the flipped rotation
	/// and the identity rotation.
	/// </summary>
	public void SetCardItem(GameObject go, ZhanBu item) {
		string name;

		mygui_ext.FindChild(go, "ImageBack", false, true).SetActive(true);
		if (item.res_id == 0) {
			mygui_ext.FindChild(go, "texture_card", false, true).SetActive(false);
		}
		else {
			if (item.res_id < 10)
				name = "img_zhanbu_card0"+item.res_id;
			else
				name = "img_zhanbu_card"+item.res_id;
			mygui_ext.SetRawImage(mygui_ext.FindChild(go, "texture_card", false, true), name);
			mygui_ext.FindChild(go, "texture_card", false, true).SetActive(true);
		}
		if (item.is_front_side == 0) {
			go.transform.localRotation = new Quaternion(0f, 0f, 180f, 0f);
		}
		else {
			go.transform.localRotation = Quaternion.identity;
		}
		
	}
}

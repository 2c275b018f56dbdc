/*
 * Opens the shop panels and builds the two batch-buy dialogs for consumables. OnAppInit must run
 * first, because it subscribes onEnterScene, which shows the mystery-shop opening panel once each
 * time the model flag is set. ShowBuyVitEnterPanel and ShowBuyNailiEnterPanel offer three choices:
 * use a small item, buy, or buy-only. Each buy path leads to ShowBuyVitBox or ShowBuyNailiBox.
 * Those open a number-input panel whose per-change callbacks reach BuyCallBackBase, which prices
 * the chosen quantity from the shared counters. The remaining methods route to shop panels, look
 * up prices or report a purchase-result code.
 */
using System;
using System.Text;
using UnityEngine;

class ShopControl : Control {
	/// <summary>
	/// Shop state shared with the scene callback; its showMysteryPanel flag decides whether
	/// onEnterScene shows anything.
	/// </summary>
	public ShopModel model;
	/// <summary>
	/// Each panel field is handed by reference to ShowPanel by the method that shows it.
	/// </summary>
	public ShopPanel m_shopanel;		//商店界面
	public MysteryShopOpenPanel m_mysteryOpenPanel;		//神秘商店开启界面
	public MysteryShopPanel m_mysteryPanel;			//神秘商店界面

	public override void OnAppInit() {
		PluginMM.scene.EnterSceneEvent += onEnterScene;
	}

	void onEnterScene() {				//进入场景时的回调函数
		// The flag is cleared only after showing, so the panel appears once per setting of
		// showMysteryPanel and only in those scenes.
		if (!PluginMM.scene.IsMainCityOrNewCommer || !model.showMysteryPanel) return;	//不是主城或新手村
		ShowMysterOpen();		//神秘商店开启界面
		model.showMysteryPanel = false;
	}

	//显示神秘商店开启界面
	public void ShowMysterOpen() {
		ShowPanel (ref m_mysteryOpenPanel);
	}

	//显示神秘商店界面
	public void ShowMyster() {
		ShowPanel (ref m_mysteryPanel);
	}
	
	//检查2种商店金币钻石购买
	public void CheckShowByMoney(int money_equip_id, int need_num){
		// When the amount from ShopUtils.GetItemMaxNum_Gold covers need_num, the purchase flow
		// opens directly; otherwise only a tip naming the item is shown.
		int have_num = ShopUtils.GetItemMaxNum_Gold(money_equip_id);
		
		if(need_num <= have_num)
		{
			ShopUtils.ShowByMoney(money_equip_id);
			return;
		}
		
		entity.EquipBase equip = DB.EquipBaseMap[money_equip_id];
		int vip_level = PluginMM.role.model.role.vip;
		
		string s;
		// A vip level below 12 picks one tip text, and 12 or more picks another.
		if(vip_level < 12){
			s = Lang.GetString("#{0}\n#{563350}", equip.title);
		}
		else
		{
			s = Lang.GetString("#{0}\n#{563316}#Y13", equip.title);
		}
		BaseMM.notice.ShowTip(s);
	}
	
	//显示体力商店
	public void ShowByActionPower(){
		ShopUtils.ShowByMoney(21010573);
	}
	
	/// <summary>
	/// 购买体力药 批量购买
	/// </summary>
	public void ShowBuyVitBox(int min_buy_vit = 1, bool is_only_buy_equip = false)
	{
		// A non-positive request opens nothing.
		if(min_buy_vit <= 0)
		{
			return;
		}
		
		int equip_id = 21010903;
		entity.EquipBase equip = DB.EquipBaseMap[equip_id];
		PackCounters.counter counter = PluginMM.counter.GetCounter(23);
		int vit_equip_num = PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false);
		
		string s;
		if(is_only_buy_equip)
		{
			s = Lang.GetString("#{563416}", equip.title);
		}
		else
		{
			s = Lang.GetString("#{563456}", equip.title, vit_equip_num);
		}
		
		// Rounds up so the bought items give at least min_buy_vit, e.g. min_buy_vit 25 with
		// function_value1 10 gives ceil(2.5) = 3.
		int min_buy_num = (int)System.Math.Ceiling(((double)min_buy_vit)/((double)equip.function_value1));//计算出需要的数量
		bool is_high_vip = PluginMM.role.model.role.vip >= 12;
		int buy_counter = 9999;
		
		//现有数字 + 将购买的数字 <= 许可数字时 才可购买
		uint now_counter = counter.now_storeup_count - counter.count;
		
		bool enough_chance;
		// Buy-only mode needs a nonzero remaining counter; the normal mode also opens when items
		// are already owned.
		if(is_only_buy_equip)
		{
			enough_chance = now_counter != 0;
		}
		else
		{
			enough_chance = vit_equip_num > 0 || now_counter != 0;
		}
		
		if(enough_chance == false)
		{
			BaseMM.notice.ShowTip(Lang.GetString(is_high_vip ? "#{563542}" : "#{563494}"));
			return;
		}
		
		// Caps the input maximum at 9999, or at remaining counter plus owned items when smaller,
		// e.g. 3 + 4 = 7. The long cast keeps the sum from overflowing before the compare.
		if((long)now_counter + vit_equip_num < buy_counter)
		{
			buy_counter = (int)(now_counter) + vit_equip_num;
		}
		
		CommonBuyInfo info = new CommonBuyInfo();
		// info travels as the panel's Data; BuyCallBackBase later uses MoneyDesc and GetItemDesc
		// as format strings, and it skips either one that is empty.
		info.MoneyDesc = Lang.GetString("#{563592}", now_counter) + Lang.GetString("#{563376}");
		info.itemid = equip_id;
		info.GetItemDesc = Lang.GetString(is_only_buy_equip ? "#{563644}" : "#{563684}");
		
		if(is_only_buy_equip == false)
		{
			// The normal mode allows up to buy_counter and sends SendBuyVit on confirm. Buy-only
			// mode allows up to the remaining counter and sends SendDirectBuyEquip. Each mode
			// refreshes its tip through its own callback.
			CommonNumberInputPanel.ShowPanel(true
			 , s
			 , "", min_buy_num, buy_counter, 1, Lang.GetString("#{304120}"), ""
			 , (int buy_num)=>
			 	{
						model.SendBuyVit(buy_num);
			 		}
			, null, null, BuyVitCallback, info, true);
		}
		else
		{
			CommonNumberInputPanel.ShowPanel(true
			 , s
			 , "", min_buy_num, (int) now_counter, 1, Lang.GetString("#{274120}"), ""
			 , (int buy_num)=>
			 	{
						model.SendDirectBuyEquip(equip_id, buy_num);
			 		}
			, null, null, BuyVitEquipCallback, info, true);
		}
	}
	
	/// <summary>
	/// 购买耐力药 批量购买
	/// </summary>
	public void ShowBuyNailiBox(int min_buy_naili = 1, bool is_only_buy_equip = false)
	{
		// Mirrors ShowBuyVitBox step for step, using item 21010904, counter 24 and the endurance
		// send method.
		if(min_buy_naili <= 0)
		{
			return;
		}
		
		int equip_id = 21010904;
		entity.EquipBase equip = DB.EquipBaseMap[equip_id];
		PackCounters.counter counter = PluginMM.counter.GetCounter(24);
		int naili_equip_num = PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false);
		
		string s;
		if(is_only_buy_equip)
		{
			s = Lang.GetString("#{563416}", equip.title);
		}
		else
		{
			s = Lang.GetString("#{563768}", equip.title, naili_equip_num);
		}
		
		int min_buy_num = (int)System.Math.Ceiling(((double)min_buy_naili)/((double)equip.function_value1));//计算出需要的数量
		bool is_high_vip = PluginMM.role.model.role.vip >= 12;
		int buy_counter = 9999;
		
		//现有数字 + 将购买的数字 <= 许可数字时 才可购买
		uint now_counter = counter.now_storeup_count - counter.count;
		
		bool enough_chance;
		if(is_only_buy_equip)
		{
			enough_chance = now_counter != 0;
		}
		else
		{
			enough_chance = naili_equip_num > 0 || now_counter != 0;
		}
		
		if(enough_chance == false)
		{
			BaseMM.notice.ShowTip(Lang.GetString(is_high_vip ? "#{563862}" : "#{563810}"));
			return;
		}
		
		if((long)now_counter + naili_equip_num < buy_counter)
		{
			buy_counter = (int)(now_counter) + naili_equip_num;
		}
		
		CommonBuyInfo info = new CommonBuyInfo();
		info.itemid = equip_id;
		info.MoneyDesc = Lang.GetString("#{563592}", now_counter) + Lang.GetString("#{563724}");
		info.GetItemDesc = Lang.GetString(is_only_buy_equip ? "#{563960}" : "#{563916}");
		
		if(is_only_buy_equip == false)
		{
			CommonNumberInputPanel.ShowPanel(true
			 , s
			 , "", min_buy_num, buy_counter, 1, Lang.GetString("#{304120}"), ""
			 , (int buy_num)=>
			 	{
						model.SendBuyEndurance(buy_num);
			 		}
			, null, null, BuyEnduranceCallback, info, true);
		}
		else
		{
			CommonNumberInputPanel.ShowPanel(true
			 , s
			 , "", min_buy_num, (int) now_counter, 1, Lang.GetString("#{274120}"), ""
			 , (int buy_num)=>
			 	{
						model.SendDirectBuyEquip(equip_id, buy_num);
			 		}
			,null, null, BuyEnduranceEquipCallback, info, true);
		}
	}

	public void BuyVitCallback(int value, CommonNumberInputPanel p)
	{
		// The price step comes from GetEquipPrice with a key and a fallback of 99999, and is added
		// per unit bought in BuyCallBackBase. Counter 23 is the same counter ShowBuyVitBox reads.
		int price_radix = PluginMM.equipControl.model.GetEquipPrice("#{564004}", 99999); 
		BuyCallBackBase(value, p, 23, price_radix);
	}

	public void BuyEnduranceCallback(int value, CommonNumberInputPanel p)
	{	
		int price_radix = PluginMM.equipControl.model.GetEquipPrice("#{564026}", 99999); 
		BuyCallBackBase(value, p, 24, price_radix);
	}

	public void BuyCallBackBase(int value, CommonNumberInputPanel p, int counter_id, int price_radix, bool is_only_buy_equip = false)
	{
		// Data must be the CommonBuyInfo that the Show*Box methods passed to the panel.
		CommonBuyInfo data = p.Data as CommonBuyInfo;
		
		int did = data.itemid;
		// In the normal mode, owned items cover part of the chosen quantity for free. In buy-only
		// mode, every unit is paid for.
		int owner_num = is_only_buy_equip ? 0 : PluginMM.packageControl.model.GetEquipNumberByID(did);//购买药水时忽略拥有的药水数量
		
		PackCounters.counter counter = PluginMM.counter.GetCounter(counter_id);
		int count = (int)counter.count;
		
		// If value does not exceed owner_num, this is zero or negative, the loop does not run and
		// the cost is 0.
		int buy_num_in_pkg = value - owner_num;
		int unit_currency = PluginMM.equipControl.model.GetEquipPrice(did); 
		int need_money = 0;

		// Each unit costs more than the last: unit price plus price_radix times the counter's used
		// count plus its position. With unit 10, radix 5, count 2 and 3 units to buy, the cost is
		// 20 + 25 + 30 = 75.
		for(int cnt=0; cnt<buy_num_in_pkg; ++cnt)
		{
			need_money += unit_currency + price_radix*(count + cnt);
		}

		StringBuilder sb = new StringBuilder();

		if(data.MoneyDesc != "")
		{
			sb.Append(string.Format(data.MoneyDesc,  TipsUtils.GetConsumeTips(need_money, true)));
		}

		if(data.GetItemDesc != "")
		{
			sb.Append("#{204864}");
			entity.EquipBase equip = DB.EquipBaseMap[did];
			// Shows the total effect for the whole chosen quantity, function_value1 times value,
			// including owned items.
			sb.Append(string.Format(data.GetItemDesc, equip.function_value1 * value));
		}

		p.updateTip(sb.ToString());
	}

	/// <summary>
	/// Same as BuyVitCallback but in buy-only mode, so owned items are not subtracted.
	/// </summary>
	public void BuyVitEquipCallback(int value, CommonNumberInputPanel p)
	{
		int price_radix = PluginMM.equipControl.model.GetEquipPrice("#{564004}", 99999); 
		BuyCallBackBase(value, p, 23, price_radix, true);
	}

	public void BuyEnduranceEquipCallback(int value, CommonNumberInputPanel p)
	{
		int price_radix = PluginMM.equipControl.model.GetEquipPrice("#{564026}", 99999); 
		BuyCallBackBase(value, p, 24, price_radix, true);
	}

	/// <summary>
	/// 购买体力药 批量购买
	/// </summary>
	public void ShowBuyVitEnterPanel(int min_buy_vit = 1)
	{
		string my_small_equip_title;
	
		// Item 21010901 is the small item that can be used directly, and 21010903 is the one
		// bought through ShowBuyVitBox.
		entity.EquipBase small_vit_equip = DB.EquipBaseMap[21010901];
		entity.EquipBase equip = DB.EquipBaseMap[21010903];

		int small_vit_equip_num = PluginMM.packageControl.model.GetEquipNumberByID(21010901);
		entity.ChItemPackage small_vit_item = PluginMM.packageControl.model.GetItemByEquipid(21010901);
		int vit_equip_num = PluginMM.packageControl.model.GetEquipNumberByID(21010903);

		my_small_equip_title = Lang.GetString("#{564060}", PluginMM.role.model.role.vit);

		string left_tip = Lang.GetString("#{564088}", small_vit_equip.title, small_vit_equip_num);
		string right_tip = Lang.GetString("#{564088}", equip.title, vit_equip_num);
		string buy_tip = Lang.GetString("#{563416}", equip.title);

		// The first action opens a use dialog capped at the small item's stack_num, and the next
		// two open ShowBuyVitBox in normal and buy-only mode. The last action enables the use
		// button only when at least one small item is owned.
		CommonMsgStyle2Panel panel = CommonMsgStyle2Panel.ShowCustom3
				(my_small_equip_title
					, left_tip, right_tip, buy_tip,
				 () =>
				{
					string t = Lang.GetString("#{563456}", small_vit_equip.title, small_vit_equip_num);
					CommonNumberInputPanel.ShowTenUse(t, 1, small_vit_item.stack_num, Lang.GetString("#{304120}"), (int value)=>
					{			
						PluginMM.packageControl.model.UseEquip(small_vit_item, value);
					}, UseSmallVitEquipCallBack);
				}, () =>
				{
					ShowBuyVitBox(min_buy_vit, false);
				},
				() =>
				{
					ShowBuyVitBox(min_buy_vit, true);
				},
				(panel2) =>
				{
					panel2.EnableBtns(small_vit_equip_num > 0, true, true);
				}
				);					 
	}

	public void UseSmallVitEquipCallBack(int value, CommonNumberInputPanel p)
	{
		entity.EquipBase equip = DB.EquipBaseMap[21010901];
		
		// Shows the total effect of using value small items, e.g. function_value1 20 times 3 uses
		// gives 60.
		p.updateTip(Lang.GetString("#{564136}", equip.function_value1*value));
	}
	
	/// <summary>
	/// 购买耐力药 批量购买
	/// </summary>
	public void ShowBuyNailiEnterPanel(int min_buy_naili = 1)
	{
		string my_small_equip_title;

		entity.EquipBase small_naili_equip = DB.EquipBaseMap[21010902];
		entity.EquipBase equip = DB.EquipBaseMap[21010904];

		int small_naili_equip_num = PluginMM.packageControl.model.GetEquipNumberByID(21010902);
		entity.ChItemPackage small_naili_item = PluginMM.packageControl.model.GetItemByEquipid(21010902);
		int naili_equip_num = PluginMM.packageControl.model.GetEquipNumberByID(21010904);

		my_small_equip_title = Lang.GetString("#{564176}", PluginMM.role.model.role.endurance);

		string left_tip = Lang.GetString("#{564088}", small_naili_equip.title, small_naili_equip_num);
		string right_tip = Lang.GetString("#{564088}", equip.title, naili_equip_num);
		string buy_tip = Lang.GetString("#{563416}", equip.title);

		CommonMsgStyle2Panel panel = CommonMsgStyle2Panel.ShowCustom3
				(my_small_equip_title
					, left_tip, right_tip, buy_tip,
				 () =>
				{
					string t = Lang.GetString("#{563768}", small_naili_equip.title, small_naili_equip_num);
					CommonNumberInputPanel.ShowTenUse(t, 1, small_naili_item.stack_num, Lang.GetString("#{304120}"), (int value)=>{			
						PluginMM.packageControl.model.UseEquip(small_naili_item, value);
					}, UseSmallNailiEquipCallBack);
				}, () =>
				{
					ShowBuyNailiBox(min_buy_naili, false);
				},
				() =>
				{
					ShowBuyNailiBox(min_buy_naili, true);
				},
				(panel2) =>
				{
					panel2.EnableBtns(small_naili_equip_num > 0, true, true);
				}
				);					 
	}

	public void UseSmallNailiEquipCallBack(int value, CommonNumberInputPanel p)
	{
		entity.EquipBase equip = DB.EquipBaseMap[21010902];
		
		// Same as UseSmallVitEquipCallBack for item 21010902.
		p.updateTip(Lang.GetString("#{564208}", equip.function_value1*value));
	}
	
	//显示商店界面
	public void ShowPanel(string shopmenu = "mall", int selectId = 0) {
		// The static selections must be set before ShowPanel opens the panel. "shop" first
		// defaults the mall type to 1, and a nonzero selectId then overrides it. A selectId of 0
		// leaves the other shops' selections as they were.
		if (shopmenu == "shop") {						//魔石商店
			MallLogic.SelectMalltype = 1;
		}
		if (selectId != 0) {
			if(shopmenu == "honorshop")	//荣誉商店
			{
				HonorShopLogic.SelectShopType = selectId;
			}else if(shopmenu == "dragonshop")
			{
				DragonShopLogic.SelectShopType = selectId;
			}else if(shopmenu == "limitedshop")
			{
				ActiveShopLogic.select_itemid = selectId; // 特色商店
			}else if(shopmenu == "shop")
			{
				MallLogic.SelectMalltype = selectId;
			}
		}
		ShopPanel.selectID = shopmenu;
		ShowPanel (ref m_shopanel);
	}
	
	
    public int GetSpecEquipPrice(int equip_id, int num = 1)
	{
		// Stays 9999999 when the lookup or price calculation throws; the error is only logged.
		int price = 9999999;
		try
		{
			entity.ShopEquip equip = PluginMM.shop.model.GetShopEquipByid(3/*商城商店*/, equip_id);
			
			entity.ChShopBuyCntObj obj = PluginMM.shop.model.GetItemShopinfoByid(3/*商城商店*/, equip.id);
			
			price = ShopUtils.getNeedMoney(equip, obj, num);
		}
		catch(System.Exception e)
		{
			Log.LogError("get equip:{0} price error:{1}", equip_id, e.Message);
		}
		
		return price;
	}

	public void ShowBuyDrgonCoin()
	{
		int price_dagon_coin_id = 21010119;
		entity.ShopEquip equip = PluginMM.shop.model.GetShopEquipByid(3/*商城商店*/, price_dagon_coin_id);
		
		entity.EquipBase base_equip = DB.EquipBaseMap[price_dagon_coin_id];

		entity.ChShopBuyCntObj obj = PluginMM.shop.model.GetItemShopinfoByid(3/*商城商店*/, equip.id);
		
		// A code of 1 or 2 shows its matching tip, and any other result shows nothing here.
		int can_buy = ShopUtils.showCommonBuy(equip, base_equip, obj, 0);
		
		if(can_buy == 1)
		{
			BaseMM.notice.ShowTip(Lang.GetString("#{564304}"));
		}
		else if(can_buy == 2)
		{
			BaseMM.notice.ShowTip(Lang.GetString("#{564358}"));
		}
	}
}

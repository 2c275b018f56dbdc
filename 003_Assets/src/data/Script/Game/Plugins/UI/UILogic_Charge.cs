/*
 * Drives a recharge panel that shows VIP progress, lists purchasable VoucherMall offers and turns
 * clicks into purchases or opens other panels. OnInit caches the child objects and OnShow redraws
 * through updateview. updateview refreshes the VIP box, filters the voucher model's shopitems,
 * sorts them by weight and hands them to the UI list, which calls updateitem for each row.
 * updateitem fills a row and attaches its VoucherMall to it. OnClick reads that record back from
 * the clicked sender to choose between charging through sdktool, showing a tip or opening another
 * voucher panel. charge_type decides whether recommended or common offers are listed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using entity;

/// <summary>
/// Panel logic whose list content depends on the voucher, reward_special, shop, vip and role
/// models, all read fresh on each redraw.
/// </summary>
public class ChargeLogic : mygui2.UILogic {

	UnityEngine.UI.List m_itemlist;
	GameObject m_vipbox;
	GameObject m_twbox;
	GameObject m_shopscroll;
	/// <summary>
	/// Values for charge_type; only RecommendType is tested, so any other value, CommonType
	/// included, lists the non-recommended offers.
	/// </summary>
	public static int CommonType = 0, RecommendType = 1;
	public int charge_type;
	
	/// <summary>
	/// Caches the VIP box, item list, shop scroll and alternate box; updateview uses all four
	/// without null checks, so each child must exist and the list child must carry a UI.List
	/// component.
	/// </summary>
	protected override void OnInit ()	{
		m_vipbox = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(371022), false, true);
		m_itemlist = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(562054), false, true).GetComponent<UnityEngine.UI.List>();
		m_shopscroll = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116082), false, true);
		m_twbox = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608586), false, true);
	}
	protected override void OnShow( ){
		// The shop request is sent first, then updateview draws from whatever the models hold at
		// that moment.
		PluginMM.shop.model.SendGetShizhuangSelf();
		updateview();
	}
	
	/// <summary>
	/// Row callback passed to m_itemlist.UpdateItems. It sets the fields shared by every offer and
	/// then adds extra handling for sort_id 1 and sort_id 4 rows.
	/// </summary>
	void updateitem(UnityEngine.GameObject item , VoucherMall info)
	{
		GameObject recommend_tag = null;
		GameObject bonus_tag = null;
		GameObject welfare = null;
		GameObject reward_tag = null;
		GameObject price_box = null;
		PackRewardSpecial.M2C_REWARD_SPECIAL_MONTH_CARD_INFO mcard_info = null;
		GameObject month_card_icon = null;

		mygui_ext.SetTextAndActive(mygui_ext.FindChild(item,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608600),false,true),info.intro);

		recommend_tag = mygui_ext.FindChild(item,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608622),false,true);
		// Only is_recommend == 1 shows the tag; any other value hides it.
		recommend_tag.SetActive(info.is_recommend == 1?true:false);

		mygui_ext.SetRawImage(mygui_ext.FindChild(item,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(265996),false,true),JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608634) + info.res_id);

		bonus_tag = mygui_ext.FindChild(item,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608648),false,true);
		// The tag appears only for a positive bonus_times, and its text is a fixed prefix followed
		// by the count.
		bonus_tag.SetActive(info.bonus_times > 0 ? true : false);
		mygui_ext.SetText(mygui_ext.FindChild(bonus_tag,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556),false,true),JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(228104) + info.bonus_times);

		reward_tag = mygui_ext.FindChild(item,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(334920),false,true);
		// Reward display priority: reward_gold is shown when both en_reward_times and reward_gold
		// are positive; otherwise get_immediately is shown if positive. For example,
		// en_reward_times 0 with get_immediately 60 shows "60", and if both checks fail the tag is
		// hidden.
		if( info.en_reward_times > 0 && info.reward_gold > 0)
		{
			reward_tag.SetActive(true);
			mygui_ext.SetText(mygui_ext.FindChild(reward_tag,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994),false,true),(info.reward_gold).ToString());
		}
		else if( info.get_immediately > 0 )
		{
			reward_tag.SetActive(true);
			mygui_ext.SetText(mygui_ext.FindChild(reward_tag,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994),false,true),info.get_immediately.ToString());
		}
		else
		{
			reward_tag.SetActive(false);
		}

		mygui_ext.SetTextAndActive(mygui_ext.FindChild(item,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608664),false,true),info.tips);
		// Attaches the offer to the row so that OnClick can recover it with GetData(_cur_sender).
		mygui_ext.SetData(item, info);

		price_box = mygui_ext.FindChild(item,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608682),false,true);
		// Default price text; the month-card, 700/800 and unbuyable branches below may overwrite
		// it.
		mygui_ext.SetText(price_box,PluginMM.sdktool.GetPrice(info));

		// Looked up with a false third argument and null-checked, then hidden by default so
		// recycled rows don't keep an old welfare box.
		welfare = mygui_ext.FindChild(item,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608700),false,false);
		if( welfare != null )
			welfare.SetActive(false);

		Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608722) ,
			    info.intro , info.tips, info.card_id,info.sort_id,info.id);
		// sort_id 1 rows always return inside this block, so the sort_id 4 handling below never
		// applies to them.
		if( info.sort_id == 1 )
		{
			if( info.card_id == 101 )
			{
				mcard_info = PluginMM.reward_special.model.month_card_info;
				// With no month-card info, or no welfare child, the row keeps only the generic
				// fields.
				if( mcard_info == null || welfare == null )
					return;

				welfare.SetActive(true);
				month_card_icon = mygui_ext.FindChild(welfare,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608810),false,true);
				mygui_ext.SetData(month_card_icon, info);
				month_card_icon.SetActive(true);

				ChRewardSpecial data = PluginMM.reward_special.model.GetChRewardSpecial(101);
				UnityEngine.GameObject hasbuy = mygui_ext.FindChild(welfare,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26554),false,true);
				int server_time_sec = TimeUtils.GetServerTimeSec();
				// Remaining days round up. For example, 90000 seconds left gives 1.04, which
				// becomes 2; an expired card gives 0 or less.
				int left_days = (int)Mathf.Ceil((data.period_expire - server_time_sec) / 86400f);

				int daily_gold = 0;
				// daily_gold is indexed by mcard_level and clamped to the last entry. With three
				// entries, level 1 uses index 1 and sprite suffix 2, while level 5 uses index 2
				// and suffix 5.
				if( mcard_info.mcard_level >= mcard_info.mcard_2_daily_golds.Count )
				{
					daily_gold = mcard_info.mcard_2_daily_golds[mcard_info.mcard_2_daily_golds.Count - 1];
					mygui_ext.SetSprite(month_card_icon,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(449536) + mcard_info.mcard_level);
				}
				else
				{
					daily_gold = mcard_info.mcard_2_daily_golds[mcard_info.mcard_level];
					mygui_ext.SetSprite(month_card_icon,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(449536) + (mcard_info.mcard_level + 1));
				}

				// Not owned or expired: the tips show get_gold plus today's day-of-month times
				// daily_gold, then daily_gold and the days left in the month. On the 10th of a
				// 30-day month, with get_gold 300 and daily_gold 100, the values are 1300, 100 and
				// 20.
				if( mcard_info.mcard_level <= 0 || left_days <= 0 )
				{
					DateTime time = TimeUtils.GetServerTimeAsDateTime();
					int day = time.Day;
					int last_day = System.DateTime.DaysInMonth(time.Year, time.Month) - day;
					TimeUtils.GetServerTimeAsDateTime();

					hasbuy.SetActive(false);
					mygui_ext.FindChild(welfare,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608924),false,true).SetActive(false);
					mygui_ext.SetTextAndActive(mygui_ext.FindChild(item,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608664),false,true),
						Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608974), info.get_gold + day * daily_gold, daily_gold, last_day));
				}
				else
				{
					// Active card: remaining days and the daily amount are shown, and the renewal
					// child and relabelled price appear only within five days (432000 seconds) of
					// expiry.
					hasbuy.SetActive(true);
					mygui_ext.SetText(hasbuy,Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608844),left_days));
					mygui_ext.SetTextAndActive(mygui_ext.FindChild(item,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608664),false,true),Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608880),daily_gold));

					if( data.period_expire - server_time_sec > (60*60*24*5) )
					{
						mygui_ext.FindChild(welfare,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608924),false,true).SetActive(false);
					}
					else
					{
						mygui_ext.FindChild(welfare,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608924),false,true).SetActive(true);
						mygui_ext.SetText(price_box,Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608942),PluginMM.sdktool.GetPrice(info)));
					}
				}
				return;
			}

			// Offers 700 and 800 swap the price for a fixed label; OnClick sends these ids to
			// other panels rather than charging.
			if( info.id == 700 )
			{
				mygui_ext.SetTextAndActive(mygui_ext.FindChild(item,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608664),false,true),Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609018),info.get_gold));
				mygui_ext.SetText(price_box,Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609052)));
			}
			else if( info.id == 800 )
			{
				mygui_ext.SetTextAndActive(mygui_ext.FindChild(item,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608664),false,true),Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609086)));
				mygui_ext.SetText(price_box,Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609052)));
			}
			else if( !PluginMM.reward_special.model.isEnBuy(info.card_id, null) )
			{
				// When reward_special reports the card as not buyable, the tips are cleared and
				// the price is replaced with the same fixed label.
				mygui_ext.SetTextAndActive(mygui_ext.FindChild(item,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608664),false,true),"");
				mygui_ext.SetText(price_box,Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609052)));
			}
			return ;
		}

		// Apart from sort_id 1, only sort_id 4 rows need more than the generic fields.
		if( info.sort_id != 4 )
			return;

		// sort_id 4 reads its card state from the shop model, not from reward_special, and keeps
		// its icon hidden.
		welfare.SetActive(true);
		ShopModel shop = PluginMM.shop.model;
		month_card_icon = mygui_ext.FindChild(welfare,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608810),false,true);
		month_card_icon.SetActive(false);
		mygui_ext.SetData(month_card_icon, info);
		GameObject days = mygui_ext.FindChild(welfare,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26554),false,true);

		int now_sec = TimeUtils.GetServerTimeSec();
		// Same upward rounding as left_days, applied to the shop model's monthcard_expiretime.
		int expire_days = (int)Mathf.Ceil((shop.monthcard_expiretime - now_sec) / 86400f);
		// The sprite suffix is monthcard_num + 1 capped at 12; for example, 3 gives 4 and 15 gives
		// 12.
		if(shop.monthcard_num >= 12)
		{
			mygui_ext.SetSprite(month_card_icon,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(449536)+12);
		}
		else
		{
			mygui_ext.SetSprite(month_card_icon,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(449536)+(shop.monthcard_num + 1));
		}
		mygui_ext.FindChild(welfare,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608924),false,true).SetActive(false);

		// While the card is held, the days left replace the price with the fixed label; otherwise
		// the days child is hidden and the price from GetPrice remains.
		if( shop.haveMonthCard )
		{
			days.SetActive(true);
			mygui_ext.SetText(days,Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608844),expire_days));
			mygui_ext.SetText(price_box,Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609052)));
		}
		else
		{
			days.SetActive(false);
		}
	}
	
	/// <summary>
	/// Shows the VIP level, and for levels below 12 shows how much more must be paid to reach the
	/// next level along with a progress bar.
	/// </summary>
	void updatevip(){
		int viplevel = PluginMM.vip.VipLevel;
		(mygui_ext.FindChild(m_vipbox, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609110), false, true).GetComponent<UnityEngine.UI.ArtText>()).text = viplevel.ToString();

		GameObject vipdetailbox = mygui_ext.FindChild(m_vipbox, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286706), false, true);
		UnityEngine.UI.ClipSlider vipClipSlider = mygui_ext.FindChild(vipdetailbox,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(242424),false,true).GetComponent<UnityEngine.UI.ClipSlider>();

		// Level 12 or above counts as the top tier, so the bar is filled and both upgrade texts
		// are hidden.
		if(viplevel >= 12)
		{
			// 最高级状态
			vipClipSlider.Value = 1f;
			mygui_ext.FindChild(vipdetailbox,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286722),false,true).SetActive(false);
			mygui_ext.FindChild(vipdetailbox,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344),false,true).SetActive(false);
		}
		else
		{
			GameObject upgrade = mygui_ext.FindChild(vipdetailbox,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(286722),false,true);
			GameObject canupgradebox = mygui_ext.FindChild(vipdetailbox,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344),false,true);
			upgrade.SetActive(true);
			canupgradebox.SetActive(true);

			// Shortfall equals the next level's threshold minus pay_gold_total. For example, at
			// level 3 with a level-4 threshold of 1000 and 650 paid, the arguments are 350 and 4.
			mygui_ext.SetTextByArgs(canupgradebox, (PluginMM.vip.GetVipVoucherGold(viplevel + 1) - PluginMM.role.model.role.pay_gold_total), viplevel + 1);

			int current_charge = PluginMM.role.model.role.pay_gold_total;
			int next_level_money_to_charge = PluginMM.vip.GetVipVoucherGold(viplevel + 1);
			mygui_ext.SetText(upgrade, current_charge + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(200122) + next_level_money_to_charge);

			// The float cast avoids integer division, so 650 / 1000 gives 0.65 rather than 0.
			float progress = (float)current_charge / next_level_money_to_charge;
			vipClipSlider.Value = progress;
		}		
	}

	/// <summary>
	/// Comparison for List.Sort that orders by ascending order_by_weight.
	/// </summary>
	private int sortitem(VoucherMall itema , VoucherMall itemb)
	{
		return itema.order_by_weight - itemb.order_by_weight;
	}
	
	void updateview()
	{
		// Nothing is redrawn while the panel is hidden; OnShow calls back here once it becomes
		// visible.
		if(base.Visible == false)
		{
			return;
		}

		updatevip();
		GameObject firstcharge = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609134), false, true);

		//初始化界面元素 
		if(BaseApp.IsLyTw3th)
		{
			m_shopscroll.SetActive(false);
			m_twbox.SetActive(true);
			firstcharge.SetActive(false);
			return;
		}

		m_shopscroll.SetActive(true);
		m_twbox.SetActive(false);
		firstcharge.SetActive(true);

		// Picks the first-charge label text by build region, platform and Google Play billing
		// support.
		if(BaseApp.IsEurope && !BaseApp.isEurope2 && BaseApp.IsAndroid)
		{
			if(PluginMM.voucher.model.isSupportGooglePlayBill())
				mygui_ext.SetText(mygui_ext.FindChild(firstcharge,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344),false,true),Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609162)));
			else
				mygui_ext.SetText(mygui_ext.FindChild(firstcharge,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344),false,true),Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609186)));
		}
		else if(BuilderConfig.area_id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226536))
		{
			mygui_ext.SetText(mygui_ext.FindChild(firstcharge,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344),false,true),Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609216)));
		}
		else
		{
			mygui_ext.SetText(mygui_ext.FindChild(firstcharge,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344),false,true),Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609162)));
		}

		// The list is cleared and rebuilt in full on every call.
		m_itemlist.RemoveAllItems(false);
		List<entity.VoucherMall> itemlist = new List<entity.VoucherMall>();
		bool show_other = true;
		// First pass: any sort_id 2 offer with en_reward_times > 0 turns off show_other for the
		// whole list.
		for (int item_id = 0; item_id < PluginMM.voucher.model.shopitems.Count; item_id++)
		{
			entity.VoucherMall itemdata = PluginMM.voucher.model.shopitems[item_id];
			if (itemdata.sort_id == 2 && itemdata.en_reward_times > 0)
				show_other = false;
		}

		// Second pass keeps an offer only if it passes every check below, in order.
		for (int item_id = 0; item_id < PluginMM.voucher.model.shopitems.Count; item_id++)
		{
			entity.VoucherMall item = PluginMM.voucher.model.shopitems[item_id];

			// Offers 3, 700, 800 and sort_id 4 offers are each gated by their own condition and
			// skipped when that condition fails.
			if (item.id == 3 && PluginMM.ope_act_comm.IsFetchFinishedFund())
			{
				Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609246));
				continue;
			}
			if (item.id == 700 && !PluginMM.func_open.IsFuncOpen(286))
				continue;
			if (item.id == 800 && !PluginMM.func_open.IsFuncOpen(309))
				continue;
			if (item.sort_id == 4 && !PluginMM.func_open.IsFuncOpen(224))
			{
				Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609246));
				continue;
			}

			// Recommended mode keeps only is_recommend_2 == 1; the other mode keeps everything
			// else.
			if (charge_type == RecommendType) {
				if (item.is_recommend_2 != 1)
					continue;
			} else {
				if (item.is_recommend_2 == 1)
					continue;
			}

			// sort_id 0 offers marked is_other also need show_other to be true and os_name to
			// match a fixed value.
			if (item.sort_id == 0 && item.is_other == 1)
			{
				if (!show_other || BuilderConfig.os_name != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(255152))
					continue;
			}

			// Offers with no purchases left (en_buy_times ≤ 0) are dropped.
			if (item.en_buy_times <= 0)
				continue;

			itemlist.Add (item);
		}

		itemlist.Sort (new Comparison< entity.VoucherMall > (sortitem));
		// updateitem is called for each kept offer in sorted order.
		m_itemlist.UpdateItems<entity.VoucherMall>(itemlist, updateitem, 0);
	}

	/// <summary>
	/// Ids with the buy prefix go through the purchase rules; one other fixed id calls the SDK; the
	/// month-card icon id opens card details. Any other id is ignored.
	/// </summary>
	protected override void OnClick(string id)
	{
		if (id.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(203972)))
		{
			// Throttles purchase clicks with a 1000 frequency window under a shared key, so rapid
			// repeats return silently.
			if (!TimeUtils.CheckFreq(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609274), 1000))
				return;

			// The record attached by updateitem's SetData on the clicked row.
			VoucherMall info = mygui_ext.GetData(_cur_sender) as VoucherMall;
			// Card 101 can be charged only when five days (432000 seconds) or less remain before
			// period_expire; otherwise a tip is shown.
			if( info.card_id == 101)
			{
				ChRewardSpecial data = PluginMM.reward_special.model.GetChRewardSpecial(101);
				long time = TimeUtils.GetServerTimeSec();
				if( data.period_expire - time <= (60*60*24*5) )
					PluginMM.sdktool.Charge(info, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317482));
				else
					BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609308)), false, false);
				return;
			}
			else if( info.id == 700 )
			{
				PluginMM.voucher.ShowPanel(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(279230));
				return;
			}
			else if( info.id == 800 )
			{
				PluginMM.voucher.ShowPanel(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317174));
				return;
			}

			// An unbuyable sort_id 1 card opens a panel instead of charging; card_id 1 gets its
			// own panel.
			if( info.sort_id == 1 && !PluginMM.reward_special.model.isEnBuy(info.card_id, null) )
			{
				if( info.card_id == 1 )
					PluginMM.voucher.ShowPanel(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609338));
				else
					PluginMM.voucher.ShowPanel(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(279196));
				return;
			}

			// A sort_id 4 card that is already held opens a panel rather than starting a second
			// purchase.
			if( info.sort_id == 4 && PluginMM.shop.model.haveMonthCard )
			{
				PluginMM.voucher.ShowPanel(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(562312));
				return;
			}

			PluginMM.sdktool.Charge(info, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317482));
			return;
		}

		if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(609360))
		{
			// Passes the role's unique_key, appended to a fixed prefix, to an SDK function.
			App.sdk.CallSDKFunc(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(544968), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250946), 0, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(545004) + PluginMM.role.model.role.unique_key, 20);
			return;
		}

		// This key is the one updateitem uses to find month_card_icon, which carries its own
		// SetData record.
		if (id != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(608810))
			return;

		VoucherMall card_info = mygui_ext.GetData(_cur_sender) as VoucherMall;
		// For sort_id 4, details open only if monthcard_num is nonzero; other cards require
		// month_card_info with a positive mcard_level. In both cases a tip is shown otherwise.
		if (card_info.sort_id == 4)
		{
			if (PluginMM.shop.model.monthcard_num != 0)
				PluginMM.voucher.showshizhuangpanel(card_info);
			else
				BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(449424)), false, false);
		}
		else
		{
			PackRewardSpecial.M2C_REWARD_SPECIAL_MONTH_CARD_INFO mcard_info = PluginMM.reward_special.model.month_card_info;
			if (mcard_info != null && mcard_info.mcard_level > 0)
				PluginMM.voucher.ShowMonthRecordPanel();
			else
				BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(449424)), false, false);
		}
	}
		
}

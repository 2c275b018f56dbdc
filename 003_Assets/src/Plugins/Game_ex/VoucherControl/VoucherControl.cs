/*
 * Keeps the top-menu entries and red-dot flags for gift packs, first charge and the special gift
 * in step with server data, and opens the related panels. OnAppInit subscribes handlers to
 * reward-update, level-up and model events, so each handler recomputes menu state whenever those
 * events fire. The handlers compare server time and gift data from the model with the DB gift
 * tables. Panel fields are kept on the control and passed by ref to the inherited ShowPanel.
 */
using System.Collections.Generic;
using UnityEngine;
using entity;
using PackGift;
using mygui2;

public class VoucherControl : Control
{
    public VoucherModel model;
    public MonthRecordPanel m_monthrecordpanel;
    public ShiZhuangMonthPanel m_shizhuangmonthpanel;

    VoucherPanel m_panel;
    FirstChargePanel _first_charge_panel;
    SpecialGiftPanel _special_gift_panel;

    public override void OnAppInit()
    {
        // Both events call the same handler, so first-charge menu state is recomputed after reward
        // changes and after each level-up.
        PluginMM.reward_special.model.RewardUpdateEvent += HandleRewardUpdateEvent;
        PluginMM.role.model.RoleLevelUpEvent += HandleRewardUpdateEvent;
        model.OnReceiveVoucherGiftGroupInfo += HandleOnReceiveVoucherGiftGroupInfo;
        model.OnReceiveOldPlayAward += HandleOnReceiveOldPlayAward;

        m_panel = new VoucherPanel();
    }

#region 福利界面 “新玩家”“老玩家” 礼包(特惠礼包 3元礼包) //=========
    /// <summary>
    /// Handles the sort_id 1 (old player) entry first, then sort_id 2 (new player). A return inside
    /// the old-player block also skips the new-player check below.
    /// </summary>
    void HandleOnReceiveOldPlayAward()
	{
		int currentTime = TimeUtils.GetServerTimeSec();
		PackGift.B2C_GIFT_INFO tempData = model._gift_info.Find((x) => { return x.sort_id == 1; });

		if (tempData != null)
		{
			bool check = CheckAllHasGet( tempData );
			// isOver is true while the pack is still active: end_time has not passed and
			// CheckAllHasGet is false. For example, end_time 1000 at server time 999 with
			// unclaimed progress keeps the menu open.
			bool isOver = (tempData.end_time >= currentTime && !check);

			if (isOver)
			{
				PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.oldplayer, true);
				string flagId = MainUIUtils.GetMenu2FlagId(TopMenuType2.oldplayer);

				List<PackGift.ActGiftInfo> oldPlayerList = tempData.gift_info; // 老玩家礼盒
				if (oldPlayerList.Count != 1)
				{
					return;
				}

				PackGift.ActGiftInfo giftinfo = oldPlayerList[0];
				GiftBase giftbase = DB.GiftBaseList.Find((x) => { return x.id == giftinfo.gift_id; });
				if (giftbase == null)
				{
					Debug.LogError("" + giftinfo.gift_id + "");
					return;
				}

				// The flag is removed unless award_type is 2 and reward_time is above 0. Only that
				// combination adds the red dot.
				bool canOldPlayAward = (giftbase.award_type != 2 || giftinfo.reward_time == null || giftinfo.reward_time <= 0) ? true : false;
				if (canOldPlayAward)
				{
					UILogic.RemoveFlag(flagId);
				}
				else
				{
					UILogic.AddFlag(flagId, FlagType.None, null, false, -17, -17);
				}
			}
			else
			{
				PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.oldplayer, false);
			}
		}

		// Same rules as the old-player block, applied to the sort_id 2 entry.
		PackGift.B2C_GIFT_INFO newPlayerData = model._gift_info.Find((x) => { return x.sort_id == 2; });
        if (newPlayerData == null)
        {
            return;
        }

        bool newCheck = CheckAllHasGet(newPlayerData);
        if (!newCheck && newPlayerData.end_time >= currentTime)
        {
            PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.newplayer, true);
            string flagId = MainUIUtils.GetMenu2FlagId(TopMenuType2.newplayer);

            if (newPlayerData.gift_info.Count != 1)
            {
                return;
            }

            PackGift.ActGiftInfo giftinfo = newPlayerData.gift_info[0];
            GiftBase giftbase = DB.GiftBaseList.Find((x) => { return x.id == giftinfo.gift_id; });
            if (giftbase == null)
            {
                Debug.LogError("" + giftinfo.gift_id + "");
                return;
            }

            bool hasGet = (giftbase.award_type != 2 || giftinfo.reward_time == null || giftinfo.reward_time <= 0) ? true : false;
            if (hasGet)
            {
                UILogic.RemoveFlag(flagId);
            }
            else
            {
                UILogic.AddFlag(flagId, FlagType.None, null, false, -17, -17);
            }
        }
        else
        {
            PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.newplayer, false);
        }
	}

	// 全部领取, 则("老玩家", "新玩家" 的下标去掉)
    public bool CheckAllHasGet(PackGift.B2C_GIFT_INFO data)
    {
        List<PackGift.ActGiftInfo> infos = data.gift_info;
        if(infos.Count == 1)
        {
            PackGift.ActGiftInfo giftdata = infos[0];
            GiftProgress progress = DB.GiftProgressList.Find((x) => { return x.id == data.progress_id; });
            if (progress != null)
            {
                if (data.can_change)
                {
                    return false;
                }
                if (giftdata.reward_time == null || giftdata.reward_time <= 0)
                {
                    return false;
                }

                foreach (System.Collections.DictionaryEntry item in progress.equips)
                {
                    ProgressEquip curEquip = new ProgressEquip();
                    // Progress keys are parsed as ints, so a non-numeric key throws here.
                    curEquip.index = int.Parse(item.Key.ToString());

                    bool hasGet = false;
                    if (data.progress_award != null)
                    {
                        for (int i = 0; i < data.progress_award.Count; i++)
                        {
                            if (data.progress_award[i] == curEquip.index)
                            {
                                hasGet = true;
                            }
                        }
                    }

                    if (curEquip.index <= data.voucher_amount && !hasGet)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        return false;
    }

    /// <summary>
    /// The special gift menu is only updated before end_time and when gift_info holds exactly one
    /// entry. Otherwise it keeps its previous state.
    /// </summary>
    void HandleOnReceiveVoucherGiftGroupInfo()
	{
		// 3元礼包红点
		if (model._special_gift_info == null)
		{
			return;
		}

		bool time_era = (TimeUtils.GetServerTimeSec() >= model._special_gift_info.end_time) ? true : !(model._special_gift_info.gift_info.Count == 1);
        if (time_era)
        {
            return;
        }

        int? free_reward_status = model._special_gift_info.gift_info[0].free_reward_status;
        // A null status becomes 0, so it counts as available and opens the menu.
        int status = free_reward_status.GetValueOrDefault();

        if (status == 0 || status == 1)
        {
            PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.specialgift, true);
        }
        else
        {
            PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.specialgift, false);
        }
	}
#endregion //====================================================

#region 首充礼包 白金会员  ////==========
	/// <summary>
	/// Function 84 gates both charge menus. Reward 601's status then decides which one shows.
	/// </summary>
	void HandleRewardUpdateEvent()
	{
		bool bValid = PluginMM.func_open.IsFuncOpen(84);

		if (!bValid)
		{
			PluginMM.mainui.top_menu.SetLogicOpen(TopMenuType.ShouChong, false);
			PluginMM.mainui.top_menu.SetLogicOpen(TopMenuType.ChongZhi, false);
			return;
		}

		ChRewardSpecial rs = PluginMM.reward_special.model.GetChRewardSpecial(601);
		Assert.AssertTrue(rs != null, null);

		switch (rs.status)
		{
			// Statuses 0 and 1 show the first-charge entry. Status 2 swaps it for the recharge
			// entry. Any other status leaves both menus as they are.
			case 0:
			case 1:
				PluginMM.mainui.top_menu.SetLogicOpen(TopMenuType.ShouChong, true);
				break;
			case 2:
				PluginMM.mainui.top_menu.SetLogicOpen(TopMenuType.ShouChong, false);
				PluginMM.mainui.top_menu.SetLogicOpen(TopMenuType.ChongZhi, true);
				break;
			default:
				break;
		}
	}
#endregion ///=========================////

#region 礼包 首充，白金会员 充值 不清不掉显  ///=====
    /// <summary>
    /// Hides both charge menus on restart. They reopen only when the next reward or level-up event
    /// runs HandleRewardUpdateEvent.
    /// </summary>
    public override void OnRestart()
    {
        PluginMM.mainui.top_menu.SetLogicOpen(TopMenuType.ShouChong, false);
        PluginMM.mainui.top_menu.SetLogicOpen(TopMenuType.ChongZhi, false);
    }
#endregion

#region 充值元宝提示不足 ///======
    //金额足够返回true,不够返回false.
    public bool IsMoneyEnough(int needmoney)
    {
        bool flag = false;

        Character character = PluginMM.role.model.role;

        int mymoney = 0;
        // Spendable money is gold minus game_gold. For example, gold 500 and game_gold 200 give
        // 300, so a need of 300 returns true. A need of 301 returns false and shows a dialog whose
        // confirm action opens the charge page.
        mymoney = character.gold - character.game_gold;

        if (mymoney >= needmoney)
        {
            flag = true;
        }
        else
        {
            CommonMessagePanel.ShowYesNo(Lang.GetString("notice"), Lang.GetString("not_money"), () => ShowCharge(), null, "", 0);
        }
        return flag;
    }
#endregion ///===================////

#region 福 利 面 板 打 开 ///////=========
    public void ShowPanel(string pageid = "")
    {
        // A non-empty pageid is stored on the static VoucherPanel.selectID before showing. An
        // empty one leaves the previous selection in place.
        if (pageid != "")
        {
            VoucherPanel.selectID = pageid;
        }
        ShowPanel<VoucherPanel>(ref m_panel, true);
    }
    #endregion ///===================////

#region 充 值 ///========
    public void ShowCharge()
    {
        // Opens the voucher panel on its "charge" page.
        ShowPanel("charge");
    }
#endregion  ///=========///

#region 新手首充 ///========
    public void ShowFirstCharge()
    {
        ShowPanel<FirstChargePanel>(ref _first_charge_panel, true);
    }
#endregion ///==========///

#region 3元礼包 ///=======
	public void ShowSpecialGift()
	{
		ShowPanel<SpecialGiftPanel>(ref _special_gift_panel, true);
	}
#endregion ///===========///

#region 其他礼包 ////========
	public void ShowGiftPanel(int sort_id)
    {
        // Delegates to the static CommonGiftPanel, so no panel field is kept for these packs.
        CommonGiftPanel.ShowPanel(sort_id);
    }
    #endregion ///===========///

#region 雀神签到 ///=========
    public void ShowMonthRecordPanel()
    {
        ShowPanel<MonthRecordPanel>(ref m_monthrecordpanel, true);
    }
#endregion ///=========////


#region 时装签到 ///=========
    public void showshizhuangpanel(VoucherMall mallinfo)
    {
        // The panel is created here if needed so that info can be set before ShowPanel displays
        // it.
        if (m_shizhuangmonthpanel == null)
        {
            m_shizhuangmonthpanel = new ShiZhuangMonthPanel();
        }
        m_shizhuangmonthpanel.info = mallinfo;
        ShowPanel<ShiZhuangMonthPanel>(ref m_shizhuangmonthpanel, true);
    }
#endregion ///=========////
}

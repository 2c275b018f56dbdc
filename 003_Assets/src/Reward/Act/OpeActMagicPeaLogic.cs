/*
 * Drives a magic pea panel with a purchase button and seven daily reward bars. Model update events
 * from the voucher and reward controls, and showing the panel, all funnel into UpdateUI. UpdateUI
 * redraws the button state and every bar, and starts a looping highlight on the first claimable
 * bar. Clicks either start a charge for the mall item stored on the buy button, or check a bar's
 * day number against the fetch state before sending a fetch request.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using entity;

class OpeActMagicPeaLogic : mygui2.UILogic
{
	RewardSpecialControl _reward_special_ctrl;
    VoucherControl _voucher_ctrl;

    /// <summary>
    /// Subscribes to both models' update events. OnTerm must remove exactly these handlers so a
    /// closed panel stops receiving updates.
    /// </summary>
    protected override void OnInit()
    {
        _voucher_ctrl.model.OnVouncherUpdate += OnVouncherUpdate;
        _reward_special_ctrl.model.MagicPeaUpdateEvent += MagicPeaUpdateEvent;
    }

    protected override void OnTerm()
    {
        _voucher_ctrl.model.OnVouncherUpdate -= OnVouncherUpdate;
        _reward_special_ctrl.model.MagicPeaUpdateEvent -= MagicPeaUpdateEvent;
    }

    protected override void OnShow()
    {
        UpdateUI(true);
    }

    protected override void OnHide()
    {
    }
    
    protected override void OnClick(string id)
    {
        int ext_voucher_gems = 0;
        //2魔法豆
        if (id == "btn_buy")
        {
            // The VoucherMall was attached to the button by UpdateUI's SetData, so the charge uses
            // the item shown at the last redraw.
            VoucherMall vm = mygui_ext.GetData(_cur_sender) as VoucherMall;

            object[] param = new object[4];
            param[0] = "";
            param[1] = vm.id;
            param[2] = "";
            param[3] = PluginMM.role.model.role.unique_key;

            string customParams = string.Concat(param);
            PluginMM.sdktool.Charge(vm, "");
            return;
        }

		//3领奖
		if(id.IndexOf("GetMagicPea_") >= 0)
		{
			// The bar id carries its day number, e.g. "GetMagicPea_3" gives 3.
			ext_voucher_gems = System.Convert.ToInt32(id.Replace("GetMagicPea_", ""));
			if (!_reward_special_ctrl.model.magic_pea_data.is_buy_mpea)
			{
				BaseMM.notice.ShowTip(Lang.GetString(Lang.OpeAct_MagicPea_Notice_Not_Buy), false, false);
				return;
			}

			if (_reward_special_ctrl.model.magic_pea_data.mpea_fetched_num >= ext_voucher_gems)
			{
				BaseMM.notice.ShowTip(Lang.GetString(Lang.OpeAct_MagicPea_Notice_Award_Has_Fetched), false, false);
				return;
			}

			// Together with the previous check, only the next unfetched day passes. For day 3 that
			// means mpea_fetched_num must be exactly 2.
			if (_reward_special_ctrl.model.magic_pea_data.mpea_fetched_num + 1 < ext_voucher_gems)
			{
				BaseMM.notice.ShowTip(Lang.GetString(Lang.OpeAct_MagicPea_Notice_Not_Reach, ext_voucher_gems), false, false);
				return;
			}

			// is_buy_mpea is already known true here, so this reduces to whether the last fetch
			// time falls before today, allowing one fetch per day.
			bool is_tody_not_fetch = !_reward_special_ctrl.model.magic_pea_data.is_buy_mpea || TimeUtils.isBeforeToday(_reward_special_ctrl.model.magic_pea_data.mpea_fetched_time);
			if (is_tody_not_fetch)
			{
				PluginMM.reward_special.model.SendFetchMagicPeaReward(ext_voucher_gems);
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString(Lang.OpeAct_MagicPea_Notice_Not_Reach, ext_voucher_gems), false, false);
			}
			return;
		}
    }

    protected override void OnChange(string id)
    {
    }

	void MagicPeaUpdateEvent()
    {
        UpdateUI(false);
    }

	void MagicPeaFetchedEvent(int day, int get_gold)
	{
        // Plays the confirmation effect only while the panel is shown.
        if (Visible)
        {
            StartTask("MagicPeaFetchedEffect", PlayEffectFetchOK(day, get_gold));
        }
	}

    IEnumerator PlayEffectFetchOK(int day, int get_gold)
    {
        GameObject go_item = FindChild("daybar_" + day, false, true);
        // Clears the effect on the bar when the task is left, so a stopped or finished task leaves
        // no effect behind.
        Task.SetLeave(delegate() {
            ClearEffect(go_item);
        });
		PlayEffect("effect_magicpea_ok", go_item, Vector2.zero, 0f, -5);

        yield return 1000;

		BaseMM.notice.ShowTip(Lang.GetString(Lang.OpeAct_MagicPea_Notice_Have_Get_Reward, get_gold), false, false);
		UpdateUI(false);
    }

	void OnVouncherUpdate()
	{
		UpdateUI(false);
	}

	/// <summary>
	/// Returns early while hidden; the next OnShow redraws everything. is_show is true only from
	/// OnShow, and only then does the bar list scroll.
	/// </summary>
	void UpdateUI(bool is_show = false)
	{
		if (!Visible)
		{
			return;
		}

		// Stops the previous highlight before a new one may start, so repeated updates never stack
		// effects.
		StopTask("MagicPeaEffect");

		GameObject go_neibu = FindChild("panel_magicpea", false, true);
		//1.mall
		GameObject go_vip_mall = mygui_ext.FindChild(go_neibu, "vip_mall", false, true);
        GameObject go_pic = mygui_ext.FindChild(go_neibu, "pic", false, true);

		//3.button
		GameObject btn_buy = mygui_ext.FindChild(go_neibu, "btn_buy", false, true);
		GameObject go_price_icon = mygui_ext.FindChild(btn_buy, "gem_icon", false, true);

        bool is_tw = BaseApp.IsLyTw3th;

		//2.1超V送好礼
		int mall_id = 600;
		VoucherMall vm;
        if (_voucher_ctrl.model.shopitems_dic.ContainsKey(mall_id))
        {
            vm = _voucher_ctrl.model.shopitems_dic[mall_id];
        }
        else
        {
            // If item 600 is not in the shop dictionary yet, an empty VoucherMall is used for the
            // price and button data.
            vm = new VoucherMall();
        }

		VoucherMallBase vmb = DB.VoucherMallBaseMap[mall_id];

        mygui_ext.SetText(go_vip_mall, Lang.GetString(Lang.OpeAct_MagicPea_Notice_Func_Ban));
        object[] tips = new object[1];
        tips[0] = vmb.income_intro_params;
        mygui_ext.SetText(go_pic, Lang.GetString(Lang.OpeAct_VIP_VoucherExchange, tips));

		//2.2魔法豆
		bool en_buy_mpea = PluginMM.reward_special.IsEnBuyMagicPea();
		UnityEngine.ugui_ext.SetGray(btn_buy.GetComponent<Image>(), !en_buy_mpea);
		btn_buy.GetComponent<Button>().interactable = en_buy_mpea;
		mygui_ext.SetText(btn_buy, PluginMM.sdktool.GetPrice(vm));
		mygui_ext.SetData(btn_buy, vm);
		go_price_icon.SetActive(en_buy_mpea);
		mygui_ext.FindChild(btn_buy, "yigoumai", false, true).SetActive(!en_buy_mpea);

        // This branch replaces the texts set above and changes the button label while buying is
        // enabled.
        if (is_tw)
        {
            // Remaining gold is clamped at zero, e.g. get_gold 500 and sum_gold 600 gives 0.
            int left_gold = vm.get_gold - _reward_special_ctrl.model.magic_pea_data.sum_gold;
            if (left_gold < 0)
            {
                left_gold = 0;
            }
            var vip_mall_txt = en_buy_mpea ? Lang.GetString(Lang.OpeAct_MagicPea_Show_Vipmall, left_gold) : Lang.GetString(Lang.OpeAct_MagicPea_Dont_Show_Vipmall);
            mygui_ext.SetText(go_vip_mall, vip_mall_txt);
            tips[0] = vmb.income_intro_params;
            mygui_ext.SetText(go_pic, Lang.GetString(Lang.OpeAct_MagicPea_IntroVIPPrerogative, tips));
            if (en_buy_mpea)
            {
                mygui_ext.SetText(btn_buy, Lang.GetString(Lang.OpeAct_MagicPea_Btn_Unlock));
            }
        }

		//4.prgs
        GameObject go_prg = FindChild("daybars", false, true);
        GameObject go_content = mygui_ext.FindChild(go_prg, "content", false, true);

		//5.effect controlor
		bool en_effect = false;
		GameObject go_effect_will_play = null;

        for (int i = 1; i <= 7; i++)
		{
			GameObject go_bar = mygui_ext.FindChild(go_content, "GetMagicPea_" + i, false, true);
            // Bar i reads magic_pea_rewards[i - 1], so the table needs at least seven entries.
            mygui_ext.SetText(mygui_ext.FindChild(go_bar, "get_gold", false, true), "" + vmb.magic_pea_rewards[i - 1]);

            object[] step_tip = new object[1];
            step_tip[0] = i;
            string cur_step_gold_txt = Lang.GetString(Lang.OpeAct_MagicPea_CurFetchNeedGems, step_tip);
            // The default sprite is set on every redraw, so a bar is marked fetched only when the
            // check below passes.
            mygui_ext.SetSprite(go_bar, "mpti_5");

            // en_effect limits the "can fetch" state and the highlight to the first claimable bar.
            // Later claimable bars fall through to the fetched check or keep the default text.
            if (!en_effect && _reward_special_ctrl.IsEnFetchMagicPea(i))
			{
				cur_step_gold_txt = Lang.GetString(Lang.OpeAct_MagicPea_Can_Fetch);
				en_effect = true;
				go_effect_will_play = go_bar;
			}
			else if (_reward_special_ctrl.model.magic_pea_data.mpea_fetched_num >= i)
			{
				cur_step_gold_txt = Lang.GetString(Lang.OpeAct_MagicPea_Notice_Award_Has_Fetched);
				// Until a claimable bar is found, the scroll target follows the highest fetched
				// bar. If no bar is claimable or fetched, it stays null and no scroll happens.
				if (!en_effect)
				{
					go_effect_will_play = go_bar;
				}
				mygui_ext.SetSprite(go_bar, "mpti_6");
			}

            mygui_ext.SetText(mygui_ext.FindChild(go_bar, "label", false, true), cur_step_gold_txt);
		}

		if (go_effect_will_play != null && is_show)
		{
			go_prg.GetComponent<ScrollRect>().MoveToTarget(go_effect_will_play, true, false);
		}

		if (en_effect)
		{
			StartTask("MagicPeaEffect", PlayEffectMagicPeaEnFetch(go_effect_will_play));
		}
	}

    IEnumerator PlayEffectMagicPeaEnFetch(GameObject go_item)
    {
        Task.SetLeave(delegate() {
            ClearEffect(go_item);
        });
		PlayEffect("effect_magicpea_can_fetch", go_item, Vector2.zero, 0f, -5);
        // Keeps the highlight alive for 30 minutes, assuming the yielded number is milliseconds as
        // with the 1000 above, unless UpdateUI stops the task sooner.
        yield return 1000 * 60 * 30;
    }
}

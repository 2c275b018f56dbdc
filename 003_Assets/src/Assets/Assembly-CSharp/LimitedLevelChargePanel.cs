/*
 * Shows a panel for a limited-time level charge activity of menu type lev_xjlb, with its title,
 * description, reward list, price or purchase limit, a countdown, and a 3D preview rendered
 * through a GuiAppearRoom. OnShow requests fresh activity data and subscribes UpdateUI to two
 * model events; OnHide removes those subscriptions. UpdateUI rebuilds every part of the panel from
 * the current activity and hides the panel when the activity is gone. It also starts or stops the
 * countdown task and passes the parsed fix_ext_value numbers to Update3DAppear. OnClick either
 * claims an unfetched reward or starts a voucher charge, then hides the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;
using mygui2;
using PackOpeActivity;
using UnityEngine;
using UnityEngine.UI;

public class LimitedLevelChargePanel : MyPanel2
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ShowGiftPanel()
	{
		var panel = new LimitedLevelChargePanel();
		panel.Show();
	}


	/// <summary>
	/// Created in OnInit and destroyed in OnTerm; Update3DAppear uses it in between.
	/// </summary>
	private GuiAppearRoom _room;
	private List _item_list;



	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		base.OnInit();

		_item_list = FindChild<List>("reward_list", false, true);

		_room = CustomRoom.CreateRoom<GuiAppearRoom>("limited_level_charge");
		_room.SetImage(FindChild<RawImage>("raw_effect_1", false, true));
		_room.SetTouchArea(FindChild("raw_effect_container", false, true));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnTerm()
	{
		// The null guard and the reset to null keep a second OnTerm from calling Destroy again.
		if (_room == null) return;
		_room.Destroy();
		_room = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		// The two requests are only sent here; their replies arrive later through the events
		// subscribed below.
		PluginMM.ope_act_comm.model.SendGetOpeActMenus();
		PluginMM.ope_act_comm.model.SendGetOpeActivityAll();
		PluginMM.ope_act_comm.model.OpeActivityBaseGetEvent += UpdateUI;
		PluginMM.ope_act_comm.model.ChOpeActivityUpEvent += UpdateUI;
		// Called once right away so the panel fills from cached data before any reply event fires.
		UpdateUI();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
		// Removes exactly the two handlers added in OnShow, so repeated show and hide cycles do
		// not stack subscriptions.
		PluginMM.ope_act_comm.model.OpeActivityBaseGetEvent -= UpdateUI;
		PluginMM.ope_act_comm.model.ChOpeActivityUpEvent -= UpdateUI;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{
		// Returns early while hidden, since both events and the countdown can reach this method.
		if (!Visible) return;

		var act = PluginMM.opeActivity.GetEnJoinActItemByMenuType(TopMenuType2.lev_xjlb);
		if (act == null)
		{
			BaseMM.notice.ShowTip(Lang.GetString("活动已结束，期待下次"), false, false);
			Hide();
			return;
		}

		var to_time = act.c__voucher_etime;

		string purchase_desc = "";
		// Only the out value is used here; it names the bill to request and the price to look up
		// below.
		LimitedChargeGiftPanel.GetVoucherShopItemid(act.ext_value4, out purchase_desc);
		PluginMM.voucher.model.GetOneBillInfo(purchase_desc);

		SetText("txt_title", act.title);
		SetText("txt_desc1", act.intro);

		if (PluginMM.opeActivity.HasRewardUnFetch(TopMenuType2.lev_xjlb))
		{
			SetActive("btn_check_charge", true);
			if (BaseApp.IsLyTw3th)
			{
				SetActive("img_sale1", true);
				var count = 0;
				var vouchers = PluginMM.ope_act_comm.model.voucher_process_dic;
				if (vouchers != null)
				{
					// The remaining count is ext_value1 minus voucher_total for this activity id;
					// for example 3 minus 1 shows 2, and with no record the full ext_value1 is
					// shown.
					if (vouchers.ContainsKey(act.id)) count = vouchers[act.id].voucher_total;
				}

				var str1 = String.Format("平台限购{0}次", act.ext_value1 - count);
				SetText("txt_show_price", Lang.GetString("{0}", str1));
			}
			else
			{
				SetActive("img_sale1", false);
				SetText("txt_show_price", PluginMM.voucher.model.GetGooglePrice(purchase_desc, act.ext_value2));
			}

			// The countdown runs only while a reward is unfetched; the other branch stops the task
			// under the same name.
			base.StartTask("time_task", _UpdateTime(to_time));
		}
		else
		{
			SetActive("img_sale1", false);
			SetActive("btn_check_charge", false);
			StopTask("time_task");
			SetText("txt_show_price", Lang.GetString("维护"));
		}

		// The reward list is refreshed in both branches, before any fix_ext_value check can
		// return.
		_item_list.UpdateItems<EquipItem>(act.c__reward_equips, OnInitReward, 0);

		var fix_ext = act.fix_ext_value;
		if (fix_ext == null)
		{
			Log.LogError("Config Error [LimitedLevelChargePanel] fix_ext_value is null");
			SetActive("raw_effect_1", false);
			return;
		}

		// A missing key or a parse failure leaves these at 0, and a 0 in either of the first two
		// hides the preview. If gift_id parses but item_id fails, coin_num keeps its value and
		// item_num stays 0.
		int coin_num = 0;
		int item_num = 0;
		int reward_num1 = 0;
		try
		{
			coin_num = ConvertUtils.ToInt(fix_ext["gift_id"].ToString());
			item_num = ConvertUtils.ToInt(fix_ext["item_id"].ToString());
			if (fix_ext.ContainsKey("id"))
			{
				reward_num1 = ConvertUtils.ToInt(fix_ext["id"].ToString());
			}
		}
		catch (Exception e)
		{
			Log.LogError("Config Error [LimitedLevelChargePanel]\n" + e.Message);
		}

		if (coin_num == 0 || item_num == 0)
		{
			SetActive("raw_effect_1", false);
			return;
		}

		SetActive("raw_effect_1", true);
		// gift_id chooses the preview kind, item_id is the model id, and the optional id is the
		// particle id.
		Update3DAppear(coin_num, item_num, reward_num1);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update3DAppear(int type, int value, int partical_id)
	{
		// Type values 1 to 6 pick pet, item, nvshen, dragon, given item and role previews. Any
		// other value returns without new appear data, although ViewType has already been set.
		int profession;
		PetAppearData pet_data;
		ItemAppearData item_data;
		EquipBase equip_base;
		EquipBase given_equip;
		NvshenAppearData nvshen_data;
		ItemAppearData given_data;
		DragonAppearData dragon_data;
		RoleAppearData _role_data;
		int box_id;
		_room.ViewType = AppearViewType.All;
		profession = PluginMM.role.model.role.prof;
		switch (type)
		{
			case 6:
				_role_data = new RoleAppearData();
				value = EquipUtils.GetProfEquipIdFromBox(value, profession);
				_role_data.avatar_id = value;
				_role_data.prof = (byte) profession;
				_role_data.gender = (byte) PluginMM.role.model.role.gender;
				_role_data.partical_expire = Int32.MaxValue;
				_role_data.weapon_expire = Int32.MaxValue;
				// Professions 1 and 2 get their own weapon id; every other profession gets the
				// third.
				_role_data.weaponid =
					(profession == 1) ? 10011006 :
						(profession == 2) ? 10012006 :
						10013006;
				_room.SetAppearData(_role_data);
				_room.SetCameraAdjust(0, 0, 1.49f);
				_room.RotateY = 0;
				break;
			case 5:
				dragon_data = new DragonAppearData();
				dragon_data.SetDragonStarID(value);
				dragon_data.partical_id = 0;
				_room.SetAppearData(dragon_data);
				_room.SetCameraAdjust(2.75f, 0, 0);
				_room.RotateY = 330f;
				break;
			case 4:
				given_data = new ItemAppearData();
				box_id = value;
				value = EquipUtils.GetProfEquipIdFromBox(value, profession);
				given_equip = DB.EquipBaseMap[value];
				given_data.res_id = given_equip.show_partical_id;
				given_data.partical_id = 0;
				_room.SetAppearData(given_data);
				// Only these four box ids get a camera or rotation change; for any other box the
				// room keeps its earlier settings.
				if (box_id == 21010584 || box_id == 21010594)
				{
					_room.SetCameraAdjust(-1.03f, 0, 0);
					_room.SetTargetRotate(18.30f, 230f, 6f);
				}
				else if (box_id == 21010581 || box_id == 21010591)
				{
					_room.SetCameraAdjust(2.78f, -1.6f, -6.35f);
					_room.SetTargetRotate(0, 180, 15.8f);
				}
				break;
			case 3:
				nvshen_data = new NvshenAppearData();
				nvshen_data.SetBaseId(value);
				nvshen_data.partical_id = partical_id;
				_room.SetAppearData(nvshen_data);
				_room.SetCameraAdjust(0, 1.48f, 0);
				_room.RotateY = 0;
				break;
			case 2:
				item_data = new ItemAppearData();
				// Only this one id is treated as a box and resolved by profession; every other
				// value is used directly as an equipment id.
				if (value == 21010096)
					value = EquipUtils.GetProfEquipIdFromBox(value, profession);
				equip_base = DB.EquipBaseMap[value];
				item_data.res_id = ConvertUtils.ToInt(equip_base.res_id);
				item_data.partical_id = partical_id;
				// Sort 1015 replaces the resource with a per-profession id and removes the
				// particle.
				if (equip_base.equip_sort_id == 1015)
				{
					item_data.partical_id = 0;
					if (profession == 1)
						item_data.res_id = 34071990;
					else if (profession == 2)
						item_data.res_id = 34072000;
					else
						item_data.res_id = 34072010;
				}

				_room.SetAppearData(item_data);
				// The specific ids are checked before sort 1014; the last branch resets camera and
				// rotation so nothing is left from an earlier preview.
				if (equip_base.id == 21010976 || equip_base.id == 21010978 || equip_base.id == 21010977)
				{
					_room.SetCameraAdjust(2.63f, -12.51f, 0);
					_room.RotateY = 0;
				}
				else if (equip_base.id == 21010848)
				{
					_room.SetCameraAdjust(2.63f, -12.51f, 0);
					_room.RotateY = 339.02f;
				}
				else if (equip_base.id == 89000024)
				{
					_room.SetCameraAdjust(3f, -18f, 0);
					_room.RotateY = 0;
				}
				else if (equip_base.equip_sort_id == 1014)
				{
					_room.SetCameraAdjust(-1f, -2f, 0);
					_room.RotateY = 180f;
				}
				else
				{
					_room.SetCameraAdjust(0, 0, 0);
					_room.RotateY = 0;
				}
				break;
			case 1:
				pet_data = new PetAppearData();
				pet_data.SetBaseId(value);
				pet_data.partical_id = partical_id;
				_room.SetAppearData(pet_data);
				_room.SetCameraAdjust(0, 0, 0);
				_room.RotateY = 0;
				break;
			default:
				return;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator _UpdateTime(int e_time)
	{
		int left_time;
		while (true)
		{
			bool time_over;
			int cur_time = TimeUtils.GetServerTimeSec();
			// For example, e_time 1000 at server time 940 leaves 60 seconds to format; at 0 or
			// below the loop ends the panel.
			left_time = e_time - cur_time;
			time_over = left_time <= 0;
			if (time_over)
			{
				SetText("txt_time3", "已结束");
				BaseMM.notice.ShowTip(Lang.GetString("活动已结束，期待下次"), false, false);
				Hide();
				break;
			}

			string str_time = TimeUtils.Format_Time_By_Seconds(left_time, true);
			SetText("txt_time3", str_time);
			// The value 500 goes to the panel's task runner, which sets the wait between
			// refreshes.
			yield return 500;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnInitReward(GameObject item, EquipItem equip_info)
	{
		// Each row shows the equipment id and stack count from its EquipItem.
		equip_ext.SetEquipBoxUI(item, equip_info.equip_id, equip_info.stack_num, 0, 2, true, false,
			true, -1);
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		string shopItemid;
		if (id != "btn_check_charge") return;

		// The same unfetched-reward check as UpdateUI decides between claiming and charging.
		bool not_has_get = PluginMM.opeActivity.HasRewardUnFetch(TopMenuType2.lev_xjlb);
		if (not_has_get)
		{
			var limittedAct = PluginMM.opeActivity.GetEnJoinActItemByMenuType(TopMenuType2.lev_xjlb);
			bool enabled = PluginMM.packageControl.model.checkBagSize(true);
			if (!enabled)
			{
				// SendJoin is sent only when checkBagSize(true) returns false.
				PluginMM.ope_act_comm.model.SendJoin(limittedAct.activity_id, limittedAct.id, 1);
			}
		}
		else
		{
			var limittedAct = PluginMM.opeActivity.GetEnJoinActItemByMenuType(TopMenuType2.lev_xjlb);
			if (limittedAct == null)
			{
				BaseMM.notice.ShowTip(Lang.GetString("活动已结束，期待下次"), false, false);
			}
			else
			{
				string purchase_desc = "";
				shopItemid = LimitedChargeGiftPanel.GetVoucherShopItemid(limittedAct.ext_value4, out purchase_desc);
				int payPriceForArea = LimitedChargeGiftPanel.GetPayPriceForArea(limittedAct, shopItemid);
				// The charge payload joins the tag, the activity id and the role's unique key with
				// vertical bars.
				PluginMM.sdktool.Charge(limittedAct.title, payPriceForArea,
					"VOUCHER_CHARGE|" + limittedAct.id + "|" + PluginMM.role.model.role.unique_key, shopItemid);
			}
		}

		// Reached after every branch for this button, including a failed bag check or an ended
		// activity.
		base.Hide();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override bool ProcessDefaultClick(string id)
	{
		bool result;
		switch (id)
		{
			case "UI_btn_close":
			{
				// The close button first asks for confirmation; only the confirm callback hides
				// the panel.
				Action action = OnGiveUpConfirmed;
				CommonMessagePanel.ShowCustom2("", Lang.GetString("您确认要放弃吗？"), Lang.GetString("继续感受"), Lang.GetString("残忍放弃"),
					null, action, null, true);
				// Returning true stops the base class from also handling the close.
				result = true;
				break;
			}
			default:
				result = base.ProcessDefaultClick(id);
				break;
		}

		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnGiveUpConfirmed()
	{
		base.PlayHide();
	}
}

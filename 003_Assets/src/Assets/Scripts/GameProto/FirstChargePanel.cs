/*
 * Shows the panel for special reward 601. It lists the reward equipment for the player's
 * profession, shows a 3D weapon in a room scene, and sets the claim button sprite from the
 * reward's status. OnInit builds the room and caches the reward model. OnShow subscribes to reward
 * updates and rebuilds the UI, and OnHide unsubscribes. OnTerm destroys the weapon appearance and
 * the room. Dragging on the room image spins the weapon, and the claim button charges, fetches or
 * hides depending on status.
 */
using mygui2;
using entity;
using obj;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public partial class FirstChargePanel : MyPanel2 {
	protected override void OnInit() {
		base.OnInit ();
		_item_list = FindChild<List> ("wq_list");
		_model = PluginMM.reward_special.model;
		_weapon_room = CustomRoom.CreateRoom<GuiSceneRoom>("sp_reward_1");
		_weapon_room.SetImage(FindChild<RawImage> ("role_add"));
		_weapon_room.LoadScene("room/RewardChargePanelRole.prefab");
	}
	protected override void OnTerm() {
		if (_weapon_appear != null) {
			_weapon_appear.Destroy();
			_weapon_appear = null;
		}
		if (_weapon_room != null) {
			_weapon_room.Destroy();
			_weapon_room = null;
		}
	}
	protected override void OnShow() {
		PluginMM.reward_special.model.RewardUpdateEvent+=HandleRewardChangeEvent;
		UpdateUI ();
	}
	void UpdateUI() {
		RewardSpecialBase reward = DB.RewardSpecialBaseMap [601];
		Assert.AssertTrue (reward != null);
		List<EquipItem> item_list = new List<EquipItem> ();
		int weapon_id = 0;
		// Only the table entry whose key matches the role's profession is used. weapon_id becomes
		// the first equip in it with equip_sort_id 1001, and stays 0 if none is found.
		foreach (DictionaryEntry o in reward.prof2reward_equips) {
			int prof = ConvertUtils.ToInt (o.Key.ToString ());
			if (prof == PluginMM.role.model.role.prof) {
				item_list = EquipUtils.EquipsHtArr2EquipItems (o.Value as Hashtable, item_list);
				foreach (DictionaryEntry o2 in (Hashtable)o.Value) {
					int equip_id = ConvertUtils.ToInt (o2.Key.ToString ());
					if (DB.EquipBaseMap [equip_id].equip_sort_id == 1001) {
						weapon_id = equip_id;
						break;
					}
				}
				break;
			}
		}
		// Sorting happens before reward.reward_equips goes through the converter, so only the
		// profession items are ordered by _SortReward.
		item_list.Sort (_SortReward);
		item_list = EquipUtils.EquipsHtArr2EquipItems (reward.reward_equips, item_list);
		_item_list.UpdateItems (item_list, OnInitReward);
		EquipBase equip = DB.EquipBaseMap [weapon_id];
		Assert.AssertTrue (equip != null, "weapon equip not found, id:" + weapon_id.ToString ());
		Init3DWeapon (equip);
		HandleRewardChangeEvent ();
	}
		
	/// <summary>
	/// Orders by descending equip_id, with ServerConfig.FragEquipID placed first. For example, a=5
	/// and b=9 give diff -4, which returns 1, so 9 sorts ahead of 5.
	/// </summary>
	private static int _SortReward(object a, object b) {
		int diff = ((EquipItem)a).equip_id - ((EquipItem)b).equip_id;
		if (((EquipItem)a).equip_id == ServerConfig.FragEquipID) {
			diff = 1;
		}
		if (((EquipItem)b).equip_id == ServerConfig.FragEquipID) {
			diff = -1;
		}
		if (diff > 0) {
			return -1;
		}
		if (diff < 0) {
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Profession 1 uses weapon_root_2, profession 2 uses weapon_root_3, and any other value uses
	/// weapon_root_1.
	/// </summary>
	void Init3DWeapon(EquipBase equip){
		string root_name = "weapon_root_1";
		int prof = PluginMM.role.model.role.prof;
		switch (prof) {
		case 1:
			root_name = "weapon_root_2";
			break;
		case 2:
			root_name = "weapon_root_3";
			break;
		case 3:
			root_name = "weapon_root_1";
			break;
		}
		StartTask ("wait_weapon_root", _WaitWeaponRoot (root_name, equip));
	}

	/// <summary>
	/// Polls for the root object, because it may not exist yet after LoadScene. This waits
	/// indefinitely if the root never appears.
	/// </summary>
	IEnumerator _WaitWeaponRoot(string root_name, EquipBase equip) {
		GameObject weapon_root = _weapon_room.FindObject (root_name);
		while (weapon_root == null) {
			yield return 30;
			weapon_root = _weapon_room.FindObject (root_name);
		}
		GameObject model = _weapon_room.FindObject ("sp_gun_01");
		if (model != null) {
			model.transform.localPosition = new Vector3 (21.65f, -8.4f, 22.42f);
		}
		ItemAppearData data = new ItemAppearData();
		data.res_id = DBUtils.GetEquipResId(equip.id);
		int prof = PluginMM.role.model.role.prof;
		// The resource id taken from the equipment is overwritten here, so the shown model depends
		// only on profession.
		int res_id = 3407381;
		if (prof == 1) {
			res_id = 3407382;
		} else if (prof == 2) {
			res_id = 3407380;
		}
		data.res_id = res_id;
		data.model_quality=ObjModelQuality.High;
		// UpdateUI runs on every show, so any earlier appearance is destroyed before it is
		// replaced.
		if (_weapon_appear != null) {
			_weapon_appear.Destroy ();
		}
		_weapon_appear = ObjUtils.CreateAppear(data);
		_weapon_appear.Init(weapon_root);
		_weapon_appear.SetData(data, null);
	}

	private void OnInitReward(GameObject item, EquipItem equip_info) {
		equip_ext.SetEquipBoxUI (item, equip_info.equip_id, equip_info.stack_num);
		PlayEffect ("ui_effect", item, Vector2.zero, 0f, -5);
	}
	protected override void OnHide ()
	{
		PluginMM.reward_special.model.RewardUpdateEvent-=HandleRewardChangeEvent;
	}
	/// <summary>
	/// Also called directly from UpdateUI. Status 2 hides the panel, and statuses 1 and 0 choose
	/// the button sprite. Any exception is logged and hides the panel.
	/// </summary>
	void HandleRewardChangeEvent() {
		Log.LogInfo ("[FirstChargePanel.HandleRewardChangeEvent] Visible:{0}", Visible.ToString());
		if (Visible == false) {
			return;
		}
		//检查是否领取，如果领取隐藏它
		ChRewardSpecial reward = _model.GetChRewardSpecial (601);
		Log.LogInfo ("[FirstChargePanel.HandleRewardChangeEvent] status:{0}", reward.status);
		try {
			Assert.AssertTrue(reward != null,"reward must be not null!");
			switch (reward.status) {
			case 2://不可见
				{
					Hide();
				}
				break;
			case 1://可见
				{
					mygui_ext.SetSprite(FindChild("can_not_get"), "button_wqqd");
				}
				break;
			case 0:
				{
					mygui_ext.SetSprite(FindChild("can_not_get"), "button_yiling");
				}
				break;
			}
		} catch (Exception e) {
			Log.LogError (e.Message);
			Hide ();
		}
	}

	protected override void OnDrag (string id)
	{
		// The horizontal drag rate times -180 degrees is added to the model's z rotation. For
		// example, delta.x 0.5 turns it by -90 degrees.
		if (id == "role_add" && _weapon_appear != null) {
			DragEventData drag = _cur_event_data.drag_data;
			Vector2 delta = drag.GetDeltaDragRate ();
			float angle = -delta.x * 180f;
			GameObject obj = _weapon_appear.GetPartAppear ("wq_gun_01");
			if (obj != null) {
				GameObject model = obj.FindChild ("sp_gun_01");
				Vector3 angles = model.transform.localEulerAngles;
				angles.z = angles.z + angle;
				model.transform.localEulerAngles = angles;
			}
		}
	}


	protected override void OnClick (string id)
	{
		switch (id) {
		case "wq_button_ch":
			{
				ChRewardSpecial reward = _model.GetChRewardSpecial (601);
				Assert.AssertTrue(reward != null);
				int status = reward.status;
				// Status 0 opens the charge screen. Status 1 sends the fetch request, whose update
				// event comes back through HandleRewardChangeEvent. Status 2 hides the panel.
				switch (status) {
				case 0:
					{
						PluginMM.voucher.ShowCharge();
					}
					break;
				case 1:
					{
						//领取奖励 领取奖励回发一个Update
						_model.SendFetchReward (601);
					}
					break;
				case 2:
					{
						Hide();
					}
					break;
				}
			}
			break;
		case ID.Close:
			{
				Hide();
			}
			break;
		default:
			break;		
		}
	}


	RewardSpecialModel _model;

	List _item_list;
	/// <summary>
	/// Created in OnInit and destroyed in OnTerm.
	/// </summary>
	GuiSceneRoom _weapon_room;
	/// <summary>
	/// Replaced on each weapon load and destroyed in OnTerm.
	/// </summary>
	ObjAppear _weapon_appear;
}
